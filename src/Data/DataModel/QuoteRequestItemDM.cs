/*
 * Reads quote request line items for one organization within a date range, using a stored
 * procedure mapped onto QuoteRequestItem.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class QuoteRequestItemDM : BaseDM
{
    public QuoteRequestItemDM(CDBDataContext context) : base(context)
    {
    }
        
    /// <summary>
    /// The exec binds the organization, start date and end date by position, so their order must
    /// stay aligned with the procedure's parameters.
    /// </summary>
    public List<QuoteRequestItem> GetAllByOrgIdRequestDateRange(int pOrgId,DateTime pStartDate,DateTime pEndDate)
    {
        var spParameterOrg = new SqlParameter("@OrganizationId", pOrgId);
        var spParameterStartDate = new SqlParameter("@StartDate", pStartDate);
        var spParameterEndDate = new SqlParameter("@EndDate", pEndDate);
        return dbCDB.dsQuoteRequestItem.FromSqlRaw(
            $"exec pr_SELECT_QuoteRequestItemAllByOrgIdDateRange @OrganizationId, @StartDate, @EndDate", spParameterOrg, spParameterStartDate,spParameterEndDate).ToList();
    }
}
