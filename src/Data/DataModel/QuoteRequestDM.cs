/*
 * Reads quote requests for one organization within a date range through a stored procedure whose
 * rows map onto QuoteRequest.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class QuoteRequestDM : BaseDM
{
    public QuoteRequestDM(CDBDataContext context) : base(context)
    {
    }
        
    /// <summary>
    /// Dates are passed through unchanged; any time part is sent as-is, and the procedure alone
    /// decides how the bounds apply.
    /// </summary>
    public List<QuoteRequest> GetAllByOrgIdRequestDateRange(int pOrgId,DateTime pStartDate,DateTime pEndDate)
    {
        var spParameterOrg = new SqlParameter("@OrganizationId", pOrgId);
        var spParameterStartDate = new SqlParameter("@StartDate", pStartDate);
        var spParameterEndDate = new SqlParameter("@EndDate", pEndDate);
        return dbCDB.dsQuoteRequest.FromSqlRaw(
            $"exec pr_SELECT_QuoteRequestAllByOrgIdDateRange @OrganizationId, @StartDate, @EndDate", spParameterOrg, spParameterStartDate,spParameterEndDate).ToList();
    }
}
