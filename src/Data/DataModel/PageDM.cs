/*
 * Handles content pages, which hold a title, body, description, publish flag and a PageCategoryId
 * linking them to a category. Lookups run stored procedures into the dsPage set. Add, Update and
 * Remove change tracked tblPage rows and save at once. Add creates the GlobalId that Update and
 * Remove later match on. Remove marks the row deleted rather than removing it.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class PageDM : BaseDM
    {
        public PageDM(CDBDataContext context) : base(context)
        {
            // inherit from parent
        }

        public Page? GetByGlobalId(string pGlobalId)
        {
            var lGid = new SqlParameter("@GlobalId", pGlobalId);

            var lPages = dbCDB.dsPage.FromSqlRaw("exec pr_SELECT_PageDetailByGlobalId @GlobalId", lGid).ToList();

            // Throws if the procedure returns more than one page for the GlobalId, and gives null
            // for none.
            var x = lPages.SingleOrDefault();
            return x;
        }

        public List<Page> GetAllByOrgId(int pOrgId)
        {
            var lOrgId = new SqlParameter("@OrganizationId", pOrgId);

            var lPages = dbCDB.dsPage.FromSqlRaw("exec pr_SELECT_PageAllByOrgId @OrganizationId", lOrgId).ToList();

            return lPages;
        }

        public string Add(Page pPage)
        {
            // New pages start with IsDeleted false and an uppercase GUID as GlobalId. Created and
            // updated audit fields both use the caller's UpdatedBy. The two timestamps come from
            // separate DateHelper calls.
            tblPage lPage = new tblPage()
            {
                Title = StringHelper.GetValue(pPage.Title),
                IsPublished = pPage.IsPublished,
                Body = StringHelper.GetValue(pPage.Body),
                Description = StringHelper.GetValue(pPage.Description),
                PageCategoryId = IntegerHelper.GetValue(pPage.PageCategoryId),
                IsDeleted = false,
                OrganizationId = pPage.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pPage.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pPage.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblPage.Add(lPage);
            dbCDB.SaveChanges();

            // The GlobalId is returned so the caller can address this page in Update or Remove.
            return lPage.GlobalId;
        }

        public void Update(Page pPage)
        {
            // With no matching GlobalId, nothing is written. OrganizationId and IsDeleted keep
            // their stored values.
            tblPage? lPage = dbCDB.tblPage.SingleOrDefault(x => x.GlobalId == pPage.GlobalId);
            if( lPage != null )
            {
                lPage.Title = StringHelper.GetValue(pPage.Title);
                lPage.IsPublished = pPage.IsPublished;
                lPage.Body = StringHelper.GetValue(pPage.Body);
                lPage.Description = StringHelper.GetValue(pPage.Description);
                // The category id passes through IntegerHelper just as in Add, so both paths store
                // it the same way.
                lPage.PageCategoryId = IntegerHelper.GetValue(pPage.PageCategoryId);
                lPage.UpdatedDate = DateHelper.GetLocalTime("PST");
                lPage.UpdatedBy = pPage.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(Page pPage)
        {
            tblPage? lPage = dbCDB.tblPage.SingleOrDefault(x => x.GlobalId == pPage.GlobalId);
            if( lPage != null )
            {
                // Soft delete: the row is kept, and only IsDeleted and the audit fields change.
                lPage.IsDeleted = true;
                lPage.UpdatedDate = DateHelper.GetLocalTime("PST");
                lPage.UpdatedBy = pPage.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
    }
}
