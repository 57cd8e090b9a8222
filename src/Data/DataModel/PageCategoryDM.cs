/*
 * Manages page categories: reads go through stored procedures into the dsPageCategory set, while
 * Add, Update and Remove work on tracked tblPageCategory rows and save straight away. Callers
 * identify a category by the GlobalId string that Add creates and returns. Update and Remove use
 * that GlobalId to find the row. Remove only flags the row as deleted and keeps it in the table.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class PageCategoryDM : BaseDM
    {
        public PageCategoryDM(CDBDataContext context) : base(context)
        {
            // inherit from parent
        }

        public List<PageCategory> GetAllByOrgId(int pOrgId)
        {
            var lOrgId = new SqlParameter("@OrganizationId", pOrgId);

            var lPageCategorys = dbCDB.dsPageCategory.FromSqlRaw("exec pr_SELECT_PageCategoryAllByOrgId @OrganizationId", lOrgId).ToList();

            return lPageCategorys;
        }

        public PageCategory? GetByGlobalId(string pGlobalId)
        {
            var lGid = new SqlParameter("@GlobalId", pGlobalId);

            var lPageCategorys = dbCDB.dsPageCategory.FromSqlRaw("exec pr_SELECT_PageCategoryDetailByGlobalId @GlobalId", lGid).ToList();

            // Returns null when no row matches the GlobalId and throws if more than one does.
            var x = lPageCategorys.SingleOrDefault();
            return x;
        }

        public string Add(PageCategory pPageCategory)
        {
            // GlobalId is a new GUID in uppercase hex with hyphens. CreatedBy and UpdatedBy both
            // come from the caller's UpdatedBy. Each date calls DateHelper separately, so
            // CreatedDate and UpdatedDate can differ slightly.
            tblPageCategory lPageCategory = new tblPageCategory()
            {
                PageCategory = StringHelper.GetValue(pPageCategory.PageCategoryName),
                IsDeleted = false,
                OrganizationId = pPageCategory.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pPageCategory.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pPageCategory.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblPageCategory.Add(lPageCategory);
            dbCDB.SaveChanges();

            // GlobalId is assigned in code before saving, so the value returned here is the one
            // Update and Remove will later look up.
            return lPageCategory.GlobalId;
        }

        public void Update(PageCategory pPageCategory)
        {
            // An unmatched GlobalId makes Update a silent no-op. OrganizationId and IsDeleted are
            // never touched here.
            tblPageCategory? lPageCategory = dbCDB.tblPageCategory.SingleOrDefault(x => x.GlobalId == pPageCategory.GlobalId);
            if( lPageCategory != null )
            {
                lPageCategory.PageCategory = StringHelper.GetValue(pPageCategory.PageCategoryName);
                lPageCategory.UpdatedDate = DateHelper.GetLocalTime("PST");
                lPageCategory.UpdatedBy = pPageCategory.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(PageCategory pPageCategory)
        {
            tblPageCategory? lPageCategory = dbCDB.tblPageCategory.SingleOrDefault(x => x.GlobalId == pPageCategory.GlobalId);
            if( lPageCategory != null )
            {
                // This is a soft delete: the row remains, and only the flag and the audit fields
                // change.
                lPageCategory.IsDeleted = true;
                lPageCategory.UpdatedDate = DateHelper.GetLocalTime("PST");
                lPageCategory.UpdatedBy = pPageCategory.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
    }
}
