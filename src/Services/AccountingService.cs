/*
 * Wraps a remote web API's accounting endpoints. Lists, reports and statements come from GET
 * requests with query parameters, while single records are created with POST, changed with PUT and
 * removed with DELETE. Every URL starts from WebApiBaseUri, and every call runs on the HttpClient
 * and cdb-token header that BaseService sets up. Write calls check the status before reading the
 * body, so a failing response throws instead of returning data; list calls use GetFromJsonAsync,
 * which also throws on a non-success status. No state is kept between calls, so the methods can be
 * called in any order.
 */
using BrideRen.Models;
using System.Net.Http.Json;

namespace BrideRen.Services;

/// <summary>
/// Holds no fields of its own; all configuration comes from BaseService.
/// </summary>
public class AccountingService : BaseService, IAccountingService
{
    public AccountingService(HttpClient httpClient) : base(httpClient) { }

    public async Task<IEnumerable<FinancialAccount>?> GetAccountList(int OrganizationId)
    {
        // The organization id goes in as the id parameter and type is fixed to all. The array is
        // deserialized with System.Text.Json web defaults and returned as is, or null if the body
        // is the JSON literal null.
        return await httpClient.GetFromJsonAsync<FinancialAccount[]>(WebApiBaseUri + "/api/financialaccount?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<IEnumerable<FinancialAccountLedger>?> GetAccountLedgerList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<FinancialAccountLedger[]>(WebApiBaseUri + "/api/financialaccountledger?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<IEnumerable<Expense>?> GetExpenseList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<Expense[]>(WebApiBaseUri + "/api/expense?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<IEnumerable<Income>?> GetIncomeList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<Income[]>(WebApiBaseUri + "/api/income?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<IEnumerable<ExpenseCategory>?> GetExpenseCategoryList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<ExpenseCategory[]>(WebApiBaseUri + "/api/expensecategory?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<IEnumerable<IncomeCategory>?> GetIncomeCategoryList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<IncomeCategory[]>(WebApiBaseUri + "/api/incomecategory?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<FinancialAccount?> CreateFinancialAccount(FinancialAccount item)
    {
        // PostAsJsonAsync serializes the item with System.Text.Json web defaults, which use
        // camelCase names. The response is disposed when the method exits, after its body has been
        // read.
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/financialaccount", item);
        // Throws HttpRequestException on any non-2xx status, so a rejected item surfaces as an
        // exception rather than a null result.
        response.EnsureSuccessStatusCode();
        // Returns the record deserialized from the response body, a new object separate from item.
        return await response.Content.ReadFromJsonAsync<FinancialAccount>();
    }

    public async Task<FinancialAccount?> UpdateFinancialAccount(FinancialAccount item)
    {
        // Same flow as create, but with PUT to the same path; no id goes in the URL, so the record
        // is identified only by the item's content.
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/financialaccount", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccount>();
    }

    public async Task<FinancialAccount?> DeleteFinancialAccount(FinancialAccount item)
    {
        // HttpClient.DeleteAsync cannot send a body, so the DELETE request is built by hand with
        // the item as JSON content. This body is serialized with Newtonsoft.Json, which keeps C#
        // property names as written by default, while the POST and PUT calls use System.Text.Json
        // with camelCase names; settings or attributes for one serializer do not affect the other.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri + "/api/financialaccount"),
            Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json")
        };
        // The request and its content are disposed when the method returns.
        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        // An empty response body makes this throw a JsonException rather than return null.
        return await response.Content.ReadFromJsonAsync<FinancialAccount>();
    }

    public async Task<FinancialAccountLedger?> CreateFinancialAccountLedger(FinancialAccountLedger item)
    {
        // Ledger records use the same create, update and delete pattern as financial accounts,
        // with their own path.
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/FinancialAccountLedger", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountLedger>();
    }

    public async Task<FinancialAccountLedger?> UpdateFinancialAccountLedger(FinancialAccountLedger item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/FinancialAccountLedger", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountLedger>();
    }

    public async Task<FinancialAccountLedger?> DeleteFinancialAccountLedger(FinancialAccountLedger item)
    {
        // Built by hand for the same reason as the account delete: DELETE with a body, serialized
        // with Newtonsoft.Json.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri + "/api/FinancialAccountLedger"),
            Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json")
        };
        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountLedger>();
    }

    public async Task<ExpenseCategory?> CreateExpenseCategory(ExpenseCategory item)
    {
        // Expense and income category writes repeat the account pattern; only the path and the
        // model type change.
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/ExpenseCategory", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<ExpenseCategory>();
    }

    public async Task<ExpenseCategory?> UpdateExpenseCategory(ExpenseCategory item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/ExpenseCategory", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<ExpenseCategory>();
    }

    public async Task<ExpenseCategory?> DeleteExpenseCategory(ExpenseCategory item)
    {
        // Hand-built DELETE with a Newtonsoft.Json body, as for accounts.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri + "/api/ExpenseCategory"),
            Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json")
        };
        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<ExpenseCategory>();
    }

    public async Task<IncomeCategory?> CreateIncomeCategory(IncomeCategory item)
    {
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/IncomeCategory", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IncomeCategory>();
    }

    public async Task<IncomeCategory?> UpdateIncomeCategory(IncomeCategory item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/IncomeCategory", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IncomeCategory>();
    }

    public async Task<IncomeCategory?> DeleteIncomeCategory(IncomeCategory item)
    {
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri + "/api/IncomeCategory"),
            Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json")
        };
        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IncomeCategory>();
    }

    /// <summary>
    /// For expenses and incomes, this class offers only list and update calls.
    /// </summary>
    public async Task<Expense?> UpdateExpense(Expense item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Expense", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Expense>();
    }

    public async Task<Income?> UpdateIncome(Income item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Income", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Income>();
    }

    /// <summary>
    /// Report queries add the year next to id and type=all. The year is sent as its integer text
    /// with no range check.
    /// </summary>
    public async Task<IEnumerable<IncomeReport>?> GetIncomeReport(int OrganizationId, int Year)
    {
        return await httpClient.GetFromJsonAsync<IncomeReport[]>(WebApiBaseUri + "/api/incomereport?id=" + OrganizationId.ToString() + "&type=all&year=" + Year.ToString());
    }

    public async Task<IEnumerable<ExpenseReport>?> GetExpenseReport(int OrganizationId, int Year)
    {
        return await httpClient.GetFromJsonAsync<ExpenseReport[]>(WebApiBaseUri + "/api/expensereport?id=" + OrganizationId.ToString() + "&type=all&year=" + Year.ToString());
    }

    public async Task<IEnumerable<IncomeExpenseReport>?> GetIncomeExpenseReport(int OrganizationId, int Year)
    {
        return await httpClient.GetFromJsonAsync<IncomeExpenseReport[]>(WebApiBaseUri + "/api/incomeexpensereport?id=" + OrganizationId.ToString() + "&type=all&year=" + Year.ToString());
    }

    /// <summary>
    /// Looks up one account by its global id string rather than by organization id, with type=date
    /// and an end time. The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss with no time
    /// zone and no fractional seconds, so the DateTime's Kind is dropped and sub-second parts are
    /// cut off.
    /// </summary>
    public async Task<IEnumerable<FinancialAccountStatement>?> GetFinancialAccountStatementList(string AccountGlobalId, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<FinancialAccountStatement[]>(WebApiBaseUri + "/api/financialaccountstatement?id=" + AccountGlobalId + "&type=date&enddatetime=" + pEndDateTime.ToString("s"));
    }

    /// <summary>
    /// Balances follow the same list, create, update and delete pattern as the other record types.
    /// </summary>
    public async Task<IEnumerable<FinancialAccountBalance>?> GetAccountBalanceList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<FinancialAccountBalance[]>(WebApiBaseUri + "/api/FinancialAccountbalance?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<FinancialAccountBalance?> CreateFinancialAccountBalance(FinancialAccountBalance item)
    {
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/FinancialAccountBalance", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountBalance>();
    }

    public async Task<FinancialAccountBalance?> UpdateFinancialAccountBalance(FinancialAccountBalance item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/FinancialAccountBalance", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountBalance>();
    }

    public async Task<FinancialAccountBalance?> DeleteFinancialAccountBalance(FinancialAccountBalance item)
    {
        // Hand-built DELETE with a Newtonsoft.Json body, as for accounts.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri + "/api/FinancialAccountBalance"),
            Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json")
        };
        using var response = await httpClient.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<FinancialAccountBalance>();
    }

    public async Task<IEnumerable<FinancialAccountLedgerReport>?> GetFinanicalAccountLedgerReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        // Both bounds use the "s" format described for the statement query. Start and end are not
        // compared here, so the server receives whatever range is given.
        return await httpClient.GetFromJsonAsync<FinancialAccountLedgerReport[]>(WebApiBaseUri + "/api/financialaccountledgerreport?id=" + OrganizationId.ToString() + "&type=all&startdatetime=" + pStartDateTime.ToString("s") + "&enddatetime=" + pEndDateTime.ToString("s"));
    }
}
