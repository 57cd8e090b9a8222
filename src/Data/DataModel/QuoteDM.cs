/*
 * Reads quotes through stored procedures mapped onto dsQuote, selected either by organization and
 * date range or by a customer's GlobalId. Each call materialises the full result with ToList, and
 * no matching rows give an empty list.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class QuoteDM : BaseDM
{
    public QuoteDM(CDBDataContext context) : base(context)
    {
    }
        
    /// <summary>
    /// Both DateTime bounds go to the procedure unchanged, so whether the range includes its end
    /// points and which date column it tests are decided there.
    /// </summary>
    public List<Quote> GetAllByOrgIdRequestDateRange(int pOrgId,DateTime pStartDate,DateTime pEndDate)
    {
        var spParameterOrg = new SqlParameter("@OrganizationId", pOrgId);
        var spParameterStartDate = new SqlParameter("@StartDate", pStartDate);
        var spParameterEndDate = new SqlParameter("@EndDate", pEndDate);
        return dbCDB.dsQuote.FromSqlRaw(
            $"exec pr_SELECT_QuoteAllByOrgIdDateRange @OrganizationId, @StartDate, @EndDate", spParameterOrg, spParameterStartDate,spParameterEndDate).ToList();
    }
    
    /// <summary>
    /// Selects by the customer's GlobalId string, not by a numeric customer id.
    /// </summary>
    public List<Quote> GetAllByCustomerGlobalId(string pCustomerGlobalId)
    {
        var spParameter = new SqlParameter("@CustomerGlobalId", pCustomerGlobalId);
        return dbCDB.dsQuote.FromSqlRaw(
            $"exec pr_SELECT_QuoteAllByCustomerGlobalId @CustomerGlobalId", spParameter).ToList();
    }
}
