/*
 * Stores balance entries for financial accounts, each tied to a FinancialAccountId and an
 * organization. Reads run stored procedures through FromSqlRaw on dsFinancialAccountBalance. Add
 * inserts a tblFinancialAccountBalance with a newly generated GlobalId, while Update and Remove
 * load the tracked row by GlobalId, change it and save. Remove only sets IsDeleted and leaves the
 * row in place, and Update and Remove both do nothing when no row matches.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FinancialAccountBalanceDM : BaseDM
    {
        public FinancialAccountBalanceDM(CDBDataContext context) : base(context)
        {
        }

        public List<Models.FinancialAccountBalance> GetAllByOrgId(Int32 pOrgId)
        {
            var p0 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsFinancialAccountBalance.FromSqlRaw("exec pr_SELECT_FinancialAccountBalanceAllByOrgId @OrganizationId", p0).ToList();
        }

        public Models.FinancialAccountBalance GetByGlobalId(String pGlobalId)
        {
            var p0 = new SqlParameter("@GlobalId", pGlobalId);

            // SingleOrDefault runs on the list ToList has already built: no row gives null, and
            // two or more throw an InvalidOperationException.
            return dbCDB.dsFinancialAccountBalance.FromSqlRaw("exec pr_SELECT_FinancialAccountBalanceDetailByGlobalId @GlobalId", p0).ToList().SingleOrDefault();
        }

        public String Add(Models.FinancialAccountBalance pBalance)
        {
            // Amount, date, note and description are copied unchanged from the caller. The new
            // GlobalId is upper-case Guid text and is the return value, and CreatedBy repeats
            // pBalance.UpdatedBy.
            var tBalance = new tblFinancialAccountBalance()
            {
                BalanceAmount = pBalance.BalanceAmount,
                BalanceDate = pBalance.BalanceDate,
                BalanceNote = pBalance.BalanceNote,
                BalanceDescription = pBalance.BalanceDescription,
                FinancialAccountId = pBalance.FinancialAccountId,
                IsDeleted = false,
                OrganizationId = pBalance.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pBalance.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pBalance.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblFinancialAccountBalance.Add(tBalance);
            dbCDB.SaveChanges();

            return tBalance.GlobalId;
        }

        public void Update(Models.FinancialAccountBalance pBalance)
        {
            var tBalance = dbCDB.tblFinancialAccountBalance.SingleOrDefault(a => a.GlobalId == pBalance.GlobalId);
            if (tBalance != null)
            {
                // Only the amount, date, note and description are replaced; FinancialAccountId and
                // OrganizationId keep their stored values, so a balance cannot be moved to another
                // account here.
                tBalance.BalanceAmount = pBalance.BalanceAmount;
                tBalance.BalanceDate = pBalance.BalanceDate;
                tBalance.BalanceNote = pBalance.BalanceNote;
                tBalance.BalanceDescription = pBalance.BalanceDescription;
                tBalance.UpdatedDate = DateHelper.GetLocalTime("PST");
                tBalance.UpdatedBy = pBalance.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Remove(Models.FinancialAccountBalance pBalance)
        {
            var tBalance = dbCDB.tblFinancialAccountBalance.SingleOrDefault(a => a.GlobalId == pBalance.GlobalId);
            if (tBalance != null)
            {
                // The row is kept and only flagged, with the acting user and time recorded.
                tBalance.IsDeleted = true;
                tBalance.UpdatedDate = DateHelper.GetLocalTime("PST");
                tBalance.UpdatedBy = pBalance.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
