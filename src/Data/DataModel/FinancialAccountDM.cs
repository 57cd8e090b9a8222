/*
 * Keeps the named financial accounts of an organization. Lookups run stored procedures through
 * FromSqlRaw on dsFinancialAccount, while Add, Update and Remove work on tracked
 * tblFinancialAccount rows and save each change at once. Rows are found by GlobalId, Remove only
 * sets IsDeleted, and Update and Remove return without effect when nothing matches.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FinancialAccountDM : BaseDM
    {
        public FinancialAccountDM(CDBDataContext context) : base(context)
        {
        }

        public List<Models.FinancialAccount> GetAllByOrgId(Int32 pOrgId)
        {
            var p0 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsFinancialAccount.FromSqlRaw("exec pr_SELECT_FinancialAccountAllByOrgId @OrganizationId", p0).ToList();
        }

        public Models.FinancialAccount GetByGlobalId(String pGlobalId)
        {
            var p0 = new SqlParameter("@GlobalId", pGlobalId);

            // ToList is needed before SingleOrDefault because EF Core cannot compose an exec call;
            // no row gives null, and several rows throw.
            return dbCDB.dsFinancialAccount.FromSqlRaw("exec pr_SELECT_FinancialAccountDetailByGlobalId @GlobalId", p0).ToList().SingleOrDefault();
        }

        public String Add(Models.FinancialAccount pAccount)
        {
            // The name passes through StringHelper.GetValue before it is stored, and Update does
            // the same, so both paths store it in the same way.
            var tAccount = new tblFinancialAccount()
            {
                FinancialAccount = StringHelper.GetValue(pAccount.FinancialAccountName),
                IsDeleted = false,
                OrganizationId = pAccount.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pAccount.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pAccount.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblFinancialAccount.Add(tAccount);
            dbCDB.SaveChanges();

            return tAccount.GlobalId;
        }

        public void Update(Models.FinancialAccount pAccount)
        {
            var tAccount = dbCDB.tblFinancialAccount.SingleOrDefault(a => a.GlobalId == pAccount.GlobalId);
            if (tAccount != null)
            {
                // The name and the update stamps are the only fields changed; OrganizationId stays
                // fixed.
                tAccount.FinancialAccount = StringHelper.GetValue(pAccount.FinancialAccountName);
                tAccount.UpdatedDate = DateHelper.GetLocalTime("PST");
                tAccount.UpdatedBy = pAccount.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Remove(Models.FinancialAccount pAccount)
        {
            // Unlike FileTypeDM, there is no OrganizationId check here, so any matching row can be
            // marked deleted.
            var tAccount = dbCDB.tblFinancialAccount.SingleOrDefault(a => a.GlobalId == pAccount.GlobalId);
            if (tAccount != null)
            {
                tAccount.IsDeleted = true;
                tAccount.UpdatedDate = DateHelper.GetLocalTime("PST");
                tAccount.UpdatedBy = pAccount.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
