/*
 * Reads organizations through stored procedures and hands out sequential numbers from
 * per-organization seed columns in tblOrganization. Each GetNext method loads the organization
 * row, converts its seed to int, returns that value and stores the value plus one, committing at
 * once with SaveChanges. A missing organization gives -1, or an empty string for the SKU.
 * GetOrgIdForGlobalId maps a GlobalId string back to the numeric organization id.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrganizationDM : BaseDM
    {
        public OrganizationDM(CDBDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Runs the procedure with no parameters and returns every row it yields.
        /// </summary>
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
        public string GetNextSku(int pId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mOrg != null)
            {
                // For example, a SkuSeed of 1000 returns "1000" and leaves 1001 stored. If the
                // stored seed exceeds the int range, Convert.ToInt32 throws OverflowException and
                // nothing is saved.
                int mSkuSeed = Convert.ToInt32(mOrg.SkuSeed);
                mOrg.SkuSeed = Convert.ToInt64(mSkuSeed + 1);
                // The increment is committed before the caller sees the number, so a number the
                // caller never uses is still consumed and leaves a gap.
                dbCDB.SaveChanges();

                return mSkuSeed.ToString();
            }
            return "";
        }
        public int GetNextOrderNumber(int pId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mOrg != null)
            {
                int mOrderNumberSeed = Convert.ToInt32(mOrg.OrderNumberSeed);
                mOrg.OrderNumberSeed = Convert.ToInt64(mOrderNumberSeed + 1);
                dbCDB.SaveChanges();

                return mOrderNumberSeed;
            }
            // -1 means no organization has this id, and no seed was changed.
            return -1;
        }
        public int GetNextReturnOrderNumber(int pId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mOrg != null)
            {
                int mReturnOrderNumberSeed = Convert.ToInt32(mOrg.ReturnOrderNumberSeed);
                mOrg.ReturnOrderNumberSeed = Convert.ToInt64(mReturnOrderNumberSeed + 1);
                dbCDB.SaveChanges();

                return mReturnOrderNumberSeed;
            }
            return -1;
        }
        public int GetNextPurchaseOrderNumber(int pId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pId);

            if (mOrg != null)
            {
                int mPurchaseOrderNumberSeed = Convert.ToInt32(mOrg.PurchaseOrderNumberSeed);
                mOrg.PurchaseOrderNumberSeed = Convert.ToInt64(mPurchaseOrderNumberSeed + 1);
                dbCDB.SaveChanges();

                return mPurchaseOrderNumberSeed;
            }
            return -1;
        }
        public int GetNextCustomerCode(int pOrgId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mOrg != null)
            {
                // This follows the same read, return and increment pattern as GetNextSku but
                // returns an int. For example, a CustomerCodeSeed of 57 returns 57 and stores 58.
                int mCustomerCodeSeed = Convert.ToInt32(mOrg.CustomerCodeSeed);
                mOrg.CustomerCodeSeed = Convert.ToInt64(mCustomerCodeSeed + 1);
                dbCDB.SaveChanges();

                return mCustomerCodeSeed;
            }
            return -1;
        }
        public int GetNextEmployeeCode(int pOrgId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mOrg != null)
            {
                int mEmployeeCodeSeed = Convert.ToInt32(mOrg.EmployeeCodeSeed);
                mOrg.EmployeeCodeSeed = Convert.ToInt64(mEmployeeCodeSeed + 1);
                dbCDB.SaveChanges();

                return mEmployeeCodeSeed;
            }
            return -1;
        }
        public int GetNextSupplierCode(int pOrgId)
        {

            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.OrganizationId == pOrgId);

            if (mOrg != null)
            {
                int mSupplierCodeSeed = Convert.ToInt32(mOrg.SupplierCodeSeed);
                mOrg.SupplierCodeSeed = Convert.ToInt64(mSupplierCodeSeed + 1);
                dbCDB.SaveChanges();

                return mSupplierCodeSeed;
            }
            return -1;
        }
        public int GetOrgIdForGlobalId(string pGlobalId)
        {

            // For an unknown GlobalId, SingleOrDefault gives null and the member access on the
            // next line throws NullReferenceException. Two rows with the same GlobalId make
            // SingleOrDefault itself throw.
            var mOrg = dbCDB.tblOrganization.SingleOrDefault(a => a.GlobalId == pGlobalId);

            int mOrgId = Convert.ToInt32(mOrg.OrganizationId);

            return mOrgId;
        }
    }
}
