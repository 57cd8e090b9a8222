using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    /// <summary>
    /// Organisation lookups, plus per-organisation counters that hand out the next number in each
    /// numbering series.
    /// </summary>
    public class OrganizationDM : BaseDM
    {
        public OrganizationDM(CDBDataContext context) : base(context)
        {
        }

        public List<Organization> GetAllByAdmin()
        {

            var mDS = dbCDB.dsOrganization.FromSqlRaw("exec pr_SELECT_OrganizationAllByAdmin").ToList();

            return mDS;
        }
        public Organization GetByOrgId(int pOrgId)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrganization.FromSqlRaw("exec pr_SELECT_OrganizationDetailByOrgId @OrganizationId", pOrgIdPrm).ToList().SingleOrDefault();

            return mDS;
        }
        /// <summary>
        /// Returns the current seed as the SKU and stores seed plus one; returns an empty string
        /// when the organisation is missing.
        /// </summary>
        public string GetNextSku(int pId)
        {

            // The read and the increment are not atomic, so concurrent callers can receive the
            // same number.
            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mSeed != null)
            {
                // Convert.ToInt32 throws OverflowException once the stored long seed exceeds
                // int.MaxValue; a null seed converts to 0, so the first value is "0" and 1 is
                // stored.
                int? mSkuSeed = Convert.ToInt32(mSeed.SkuSeed);
                mSeed.SkuSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return mSkuSeed.ToString();
            }
            return "";
        }
        /// <summary>
        /// Same pattern as GetNextSku: for a seed of 1000 it returns 1000 and stores 1001. Returns
        /// -1 when the organisation is not found.
        /// </summary>
        public int GetNextOrderNumber(int pId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.OrderNumberSeed);
                mSeed.OrderNumberSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        public int GetNextReturnOrderNumber(int pId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.ReturnOrderNumberSeed);
                mSeed.ReturnOrderNumberSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        public int GetNextPurchaseOrderNumber(int pId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.PurchaseOrderNumberSeed);
                mSeed.PurchaseOrderNumberSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        public int GetNextCustomerCode(int pOrgId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.CustomerCodeSeed);
                mSeed.CustomerCodeSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        public int GetNextEmployeeCode(int pOrgId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.EmployeeCodeSeed);
                mSeed.EmployeeCodeSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        public int GetNextSupplierCode(int pOrgId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mSeed != null)
            {
                int? mSkuSeed = Convert.ToInt32(mSeed.SupplierCodeSeed);
                mSeed.SupplierCodeSeed = Convert.ToInt64(mSkuSeed + 1);
                dbCDB.SaveChanges();

                return Convert.ToInt32(mSkuSeed);
            }
            return -1;
        }
        /// <summary>
        /// Throws NullReferenceException when no organisation has this global id, and
        /// InvalidOperationException when more than one does.
        /// </summary>
        public int GetOrgIdForGlobalId(string pGlobalId)
        {

            var mSeed = dbCDB.tblOrganization.SingleOrDefault(a => a.GlobalId == pGlobalId);

            int? mOrgId = Convert.ToInt32(mSeed.OrganizationId);

            return Convert.ToInt32(mOrgId);
        }
    }
}
