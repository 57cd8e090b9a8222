/*
 * Declares the asynchronous accounting operations: lists scoped to an organization id, create,
 * update and delete calls for accounts, ledgers, balances and expense and income categories, and
 * yearly or date-ranged reports. Each mutating call takes a model and hands back the same model
 * type. Expense and income entries can only be listed and updated through this contract.
 */
using BrideRen.Models;

namespace BrideRen.Services
{
    public interface IAccountingService
    {
        Task<IEnumerable<FinancialAccount>> GetAccountList(int OrganizationId);
        Task<IEnumerable<FinancialAccountLedger>> GetAccountLedgerList(int OrganizationId);
        Task<IEnumerable<Expense>> GetExpenseList(int OrganizationId);
        Task<IEnumerable<Income>> GetIncomeList(int OrganizationId);
        Task<IEnumerable<ExpenseCategory>> GetExpenseCategoryList(int OrganizationId);
        Task<IEnumerable<IncomeCategory>> GetIncomeCategoryList(int OrganizationId);
        Task<FinancialAccount> CreateFinancialAccount(FinancialAccount item);
        Task<FinancialAccount> UpdateFinancialAccount(FinancialAccount item);
        Task<FinancialAccount> DeleteFinancialAccount(FinancialAccount item);
        Task<FinancialAccountLedger> CreateFinancialAccountLedger(FinancialAccountLedger item);
        Task<FinancialAccountLedger> UpdateFinancialAccountLedger(FinancialAccountLedger item);
        Task<FinancialAccountLedger> DeleteFinancialAccountLedger(FinancialAccountLedger item);
        Task<ExpenseCategory> CreateExpenseCategory(ExpenseCategory item);
        Task<ExpenseCategory> UpdateExpenseCategory(ExpenseCategory item);
        Task<ExpenseCategory> DeleteExpenseCategory(ExpenseCategory item);
        Task<IncomeCategory> CreateIncomeCategory(IncomeCategory item);
        Task<IncomeCategory> UpdateIncomeCategory(IncomeCategory item);
        Task<IncomeCategory> DeleteIncomeCategory(IncomeCategory item);
        Task<Expense> UpdateExpense(Expense item);
        Task<Income> UpdateIncome(Income item);
        /// <summary>
        /// The three yearly reports take the organization and the year as separate integers.
        /// </summary>
        Task<IEnumerable<IncomeReport>> GetIncomeReport(int OrganizationId, int Year);
        Task<IEnumerable<ExpenseReport>> GetExpenseReport(int OrganizationId, int Year);
        Task<IEnumerable<IncomeExpenseReport>> GetIncomeExpenseReport(int OrganizationId, int Year);
        /// <summary>
        /// Unlike the other queries, the statement is keyed by an account's GlobalId string and
        /// takes only an end date, with no organization id or start date.
        /// </summary>
        Task<IEnumerable<FinancialAccountStatement>> GetFinancialAccountStatementList(string AccountGlobalId, DateTime pEndDateTime);
        Task<IEnumerable<FinancialAccountBalance>> GetAccountBalanceList(int OrganizationId);
        Task<FinancialAccountBalance> CreateFinancialAccountBalance(FinancialAccountBalance item);
        Task<FinancialAccountBalance> UpdateFinancialAccountBalance(FinancialAccountBalance item);
        Task<FinancialAccountBalance> DeleteFinancialAccountBalance(FinancialAccountBalance item);
        /// <summary>
        /// The ledger report is the one query bounded by both a start and an end date.
        /// </summary>
        Task<IEnumerable<FinancialAccountLedgerReport>> GetFinanicalAccountLedgerReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
    }
}
