/*
 * Manages supplier groups the same way the supplier data model manages suppliers. Stored
 * procedures feed reads into dsSupplierGroup, while Add, Update and Remove edit tblSupplierGroup
 * rows located by GlobalId and save each change at once. A group carries only a name, its
 * organization and audit fields.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class SupplierGroupDM : BaseDM
    {
        public SupplierGroupDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<SupplierGroup> GetAllByOrgId(int pOrgId)
        {
            SqlParameter paramOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsSupplierGroup.FromSqlRaw(@"exec pr_SELECT_SupplierGroupAllByOrgId @OrganizationId", paramOrganizationId).ToList();
        }

        public SupplierGroup? GetByGlobalId(string pGlobalId)
        {
            SqlParameter paramGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // The rows are materialized before SingleOrDefault because the EXEC call cannot be
            // composed further. No match returns null, and several matches throw.
            return dbCDB.dsSupplierGroup.FromSqlRaw(@"exec pr_SELECT_SupplierGroupDetailByGlobalId @GlobalId", paramGlobalId).ToList().SingleOrDefault();
        }

        public string Add(SupplierGroup pSupplierGroup)
        {
            // The model's SupplierGroupName is stored in the table's SupplierGroup column. The new
            // row gets an upper-cased GUID string as its GlobalId, which is returned after
            // SaveChanges.
            tblSupplierGroup x = new tblSupplierGroup
            {
                SupplierGroup = StringHelper.GetValue(pSupplierGroup.SupplierGroupName),
                IsDeleted = false,
                OrganizationId = pSupplierGroup.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pSupplierGroup.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pSupplierGroup.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };

            dbCDB.tblSupplierGroup.Add(x);
            dbCDB.SaveChanges();

            return x.GlobalId;
        }

        public void Update(SupplierGroup pSupplierGroup)
        {
            // Only the name and the update stamp change. A GlobalId with no row is ignored, and a
            // duplicated GlobalId makes SingleOrDefault throw.
            var x = dbCDB.tblSupplierGroup.SingleOrDefault(a => a.GlobalId == pSupplierGroup.GlobalId);
            if (x != null)
            {
                x.SupplierGroup = StringHelper.GetValue(pSupplierGroup.SupplierGroupName);
                x.UpdatedDate = DateHelper.GetLocalTime("PST");
                x.UpdatedBy = pSupplierGroup.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(SupplierGroup pSupplierGroup)
        {
            // Soft delete that keeps the row and sets IsDeleted; supplier rows that reference the
            // group through SupplierGroupId are not touched here.
            var x = dbCDB.tblSupplierGroup.SingleOrDefault(a => a.GlobalId == pSupplierGroup.GlobalId);
            if (x != null)
            {
                x.IsDeleted = true;

                x.UpdatedDate = DateHelper.GetLocalTime("PST");
                x.UpdatedBy = pSupplierGroup.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
    }
}
