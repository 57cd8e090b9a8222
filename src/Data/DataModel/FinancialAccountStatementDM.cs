/*
 * Fetches the statement rows for one financial account by calling a stored procedure with the
 * account's GlobalId and an end date, and maps the result into FinancialAccountStatement models.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FinancialAccountStatementDM : BaseDM
    {
        public FinancialAccountStatementDM(CDBDataContext context) : base(context)
        {
        }

        public List<FinancialAccountStatement> GetByAccountGlobalId(string pAccountGlobalId, DateTime pEndDate)
        {
            SqlParameter fparam1 = new SqlParameter("@AccountGlobalId", pAccountGlobalId);
            SqlParameter fparam2 = new SqlParameter("@EndDate", pEndDate);
            // Both parameters are passed by name in the order the exec text lists them, and the
            // list is empty when the procedure returns no rows.
            List<FinancialAccountStatement> finAccountStatements = dbCDB.dsFinancialAccountStatement.FromSqlRaw("exec pr_SELECT_FinancialAccountStatementByAccountGlobalId @AccountGlobalId, @EndDate", fparam1, fparam2).ToList();

            return finAccountStatements;
        }
    }
}
