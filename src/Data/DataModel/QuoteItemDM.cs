/*
 * Reads quote line items for one organization within a date range, calling a stored procedure and
 * mapping its rows onto QuoteItem.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class QuoteItemDM : BaseDM
{
    public QuoteItemDM(CDBDataContext context) : base(context)
    {
    }
        
    /// <summary>
    /// The three parameters are passed to the procedure positionally in this order, so the start
    /// date must come before the end date.
    /// </summary>
    public List<QuoteItem> GetAllByOrgIdRequestDateRange(int pOrgId,DateTime pStartDate,DateTime pEndDate)
    {
        var spParameterOrg = new SqlParameter("@OrganizationId", pOrgId);
        var spParameterStartDate = new SqlParameter("@StartDate", pStartDate);
        var spParameterEndDate = new SqlParameter("@EndDate", pEndDate);
        return dbCDB.dsQuoteItem.FromSqlRaw(
            $"exec pr_SELECT_QuoteItemAllByOrgIdDateRange @OrganizationId, @StartDate, @EndDate", spParameterOrg, spParameterStartDate,spParameterEndDate).ToList();
    }
}
