/*
 * Reads and writes supplier rows for an organization through the shared database context. Queries
 * run stored procedures with a SqlParameter and materialize the rows into the dsSupplier query
 * set. Add, Update and Remove change tblSupplier entities located by GlobalId and commit each
 * change at once with SaveChanges. Remove only sets IsDeleted, so this class never takes a row out
 * of the table.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class SupplierDM : BaseDM
    {
        public SupplierDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<Supplier> GetAllByOrgId(int pOrgId)
        {
            // The parameter name matches the @OrganizationId placeholder, so the value is sent as
            // a parameter instead of being spliced into the SQL text.
            SqlParameter paramOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsSupplier.FromSqlRaw(@"exec pr_SELECT_SupplierAllByOrgId @OrganizationId", paramOrganizationId).ToList();
        }

        /// <summary>
        /// Same pattern as GetAllByOrgId; which rows count as duplicates is decided inside the
        /// stored procedure.
        /// </summary>
        public List<Supplier> GetDuplicateByOrgId(int pOrgId)
        {
            SqlParameter paramOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsSupplier.FromSqlRaw(@"exec pr_SELECT_SupplierDuplicateByOrgId @OrganizationId", paramOrganizationId).ToList();
        }


        public Supplier? GetByGlobalId(string pGlobalId)
        {
            SqlParameter paramGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // EF Core cannot compose further LINQ over an EXEC call, so the rows are materialized
            // with ToList before SingleOrDefault runs in memory. Zero rows give null, and more
            // than one row throws InvalidOperationException.
            return dbCDB.dsSupplier.FromSqlRaw(@"exec pr_SELECT_SupplierDetailByGlobalId @GlobalId", paramGlobalId).ToList().SingleOrDefault();
        }

        /// <summary>
        /// Returns the generated GlobalId. CreatedBy is copied from pSupplier.UpdatedBy, and each
        /// audit date comes from its own DateHelper.GetLocalTime call.
        /// </summary>
        public string Add(Supplier pSupplier)
        {
            OrganizationDM dmOrganization = new OrganizationDM(dbCDB);

            // GlobalId is a new GUID in hyphenated form, upper-cased; Update, Remove and
            // GetByGlobalId later look the supplier up by it.
            tblSupplier x = new tblSupplier
            {
                Name = StringHelper.GetValue(pSupplier.Name),
                Note = StringHelper.GetValue(pSupplier.Note),
                ContactFirstName = StringHelper.GetValue(pSupplier.ContactFirstName),
                ContactLastName = StringHelper.GetValue(pSupplier.ContactLastName),
                ContactName = StringHelper.GetValue(pSupplier.ContactName),
                ContactCompany = StringHelper.GetValue(pSupplier.ContactCompany),
                ContactEmail = StringHelper.GetValue(pSupplier.ContactEmail),
                ContactPhone = StringHelper.GetValue(pSupplier.ContactPhone),
                ContactMobile = StringHelper.GetValue(pSupplier.ContactMobile),
                ContactFax = StringHelper.GetValue(pSupplier.ContactFax),
                ContactWebsite = StringHelper.GetValue(pSupplier.ContactWebsite),
                PhysicalAddress = StringHelper.GetValue(pSupplier.PhysicalAddress),
                Description = StringHelper.GetValue(pSupplier.Description),
                Account = StringHelper.GetValue(pSupplier.Account),
                SupplierGroupId = IntegerHelper.GetValue(pSupplier.SupplierGroupId),
                IsDeleted = false,
                OrganizationId = pSupplier.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pSupplier.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pSupplier.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };
            // Only a null SupplierCode triggers generation from the organization's next code,
            // converted to text. Any other value, including an empty string, is stored as given.
            if (pSupplier.SupplierCode == null)
            {
                x.SupplierCode = dmOrganization.GetNextSupplierCode(Convert.ToInt32(pSupplier.OrganizationId)).ToString();
            }
            else
            {
                x.SupplierCode = pSupplier.SupplierCode;
            }

            dbCDB.tblSupplier.Add(x);
            // The id is returned only after SaveChanges succeeds; a failing save throws instead.
            dbCDB.SaveChanges();

            return x.GlobalId;
        }

        /// <summary>
        /// Overwrites every editable field from pSupplier, so callers must send the full supplier,
        /// not only the changed fields. SupplierCode, OrganizationId, IsDeleted and the Created
        /// audit fields keep their stored values.
        /// </summary>
        public void Update(Supplier pSupplier)
        {
            // SingleOrDefault throws if two rows share the GlobalId. No matching row makes the
            // call a silent no-op, and soft-deleted suppliers still match.
            var x = dbCDB.tblSupplier.SingleOrDefault(a => a.GlobalId == pSupplier.GlobalId);
            if (x != null)
            {
                x.Name = StringHelper.GetValue(pSupplier.Name);
                x.Note = StringHelper.GetValue(pSupplier.Note);
                x.ContactFirstName = StringHelper.GetValue(pSupplier.ContactFirstName);
                x.ContactLastName = StringHelper.GetValue(pSupplier.ContactLastName);
                x.ContactName = StringHelper.GetValue(pSupplier.ContactName);
                x.ContactCompany = StringHelper.GetValue(pSupplier.ContactCompany);
                x.ContactEmail = StringHelper.GetValue(pSupplier.ContactEmail);
                x.ContactPhone = StringHelper.GetValue(pSupplier.ContactPhone);
                x.ContactMobile = StringHelper.GetValue(pSupplier.ContactMobile);
                x.ContactFax = StringHelper.GetValue(pSupplier.ContactFax);
                x.ContactWebsite = StringHelper.GetValue(pSupplier.ContactWebsite);
                x.PhysicalAddress = StringHelper.GetValue(pSupplier.PhysicalAddress);
                x.Description = StringHelper.GetValue(pSupplier.Description);
                x.Account = StringHelper.GetValue(pSupplier.Account);
                x.SupplierGroupId = IntegerHelper.GetValue(pSupplier.SupplierGroupId);
                x.UpdatedDate = DateHelper.GetLocalTime("PST");
                x.UpdatedBy = pSupplier.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Soft delete: the row keeps its data with IsDeleted set and a fresh update stamp;
        /// repeating the call only re-stamps it.
        /// </summary>
        public void Remove(Supplier pSupplier)
        {
            var x = dbCDB.tblSupplier.SingleOrDefault(a => a.GlobalId == pSupplier.GlobalId);
            if (x != null)
            {
                x.IsDeleted = true;

                x.UpdatedDate = DateHelper.GetLocalTime("PST");
                x.UpdatedBy = pSupplier.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
    }
}
