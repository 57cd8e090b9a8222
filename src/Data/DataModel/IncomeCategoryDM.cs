/*
 * Manages income categories per organization. Lists and single lookups come from stored
 * procedures, while Add, Update and Remove work on tracked tblIncomeCategory rows. Callers know
 * each row by the uppercase GUID string that Add generates and returns, and Update and Remove find
 * rows again by that GlobalId.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class IncomeCategoryDM : BaseDM
    {
        public IncomeCategoryDM(CDBDataContext context) : base(context)
        {
        }

        public List<IncomeCategory> GetAllByOrgId(int pOrgId)
        {
            SqlParameter fparam1 = new SqlParameter("@OrganizationId", pOrgId);
            List<IncomeCategory> incomeCategories = dbCDB.dsIncomeCategory.FromSqlRaw("exec pr_SELECT_IncomeCategoryAllByOrgId @OrganizationId", fparam1).ToList();

            return incomeCategories;
        }

        public IncomeCategory? GetByGlobalId(string pGlobalId)
        {
            SqlParameter fparam1 = new SqlParameter("@GlobalId", pGlobalId);
            // ToList runs the procedure before SingleOrDefault, which returns null when no row
            // matches and throws when several do.
            IncomeCategory? incomeCategory = dbCDB.dsIncomeCategory.FromSqlRaw("exec pr_SELECT_IncomeCategoryDetailByGlobalId @GlobalId", fparam1).ToList().SingleOrDefault();

            return incomeCategory;
        }

        public string Add(IncomeCategory item)
        {
            // CreatedBy and UpdatedBy both take item.UpdatedBy, so a new row starts with the same
            // creation and update audit values apart from two separate clock reads.
            tblIncomeCategory cat = new tblIncomeCategory
            {
                Category = StringHelper.GetValue(item.Category),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };
            dbCDB.tblIncomeCategory.Add(cat);
            dbCDB.SaveChanges();
            return cat.GlobalId;
        }

        public void Update(IncomeCategory item)
        {
            // Only the category text and audit fields change, and nothing is saved when no row has
            // this GlobalId.
            tblIncomeCategory? cat = dbCDB.tblIncomeCategory.SingleOrDefault(a => a.GlobalId.Equals(item.GlobalId));
            if (cat != null)
            {
                cat.Category = StringHelper.GetValue(item.Category);
                cat.UpdatedDate = DateHelper.GetLocalTime("PST");
                cat.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Remove(IncomeCategory item)
        {
            // Remove is a soft delete. The row stays in the table with IsDeleted set to true and
            // refreshed audit fields, and an unmatched GlobalId changes nothing.
            tblIncomeCategory? res = dbCDB.tblIncomeCategory.SingleOrDefault(a => a.GlobalId.Equals(item.GlobalId));
            if (res != null)
            {
                res.IsDeleted = true;
                res.UpdatedDate = DateHelper.GetLocalTime("PST");
                res.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
