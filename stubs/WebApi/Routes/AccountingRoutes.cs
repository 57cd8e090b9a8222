using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>AccountingService: accounts, balances, ledger, income, expense and their reports.</summary>
    public static void MapAccounting(WebApplication app)
    {
        app.MapGet("/api/financialaccount", (int id, CDBDataContext db) => new FinancialAccountDM(db).GetAllByOrgId(id));
        app.MapPost("/api/financialaccount", (FinancialAccount item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/financialaccount", (FinancialAccount item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/financialaccount", ([FromBody] FinancialAccount item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/financialaccountledger", (int id, CDBDataContext db) => new FinancialAccountLedgerDM(db).GetAllByOrgId(id));
        app.MapPost("/api/FinancialAccountLedger", (FinancialAccountLedger item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountLedgerDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/FinancialAccountLedger", (FinancialAccountLedger item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountLedgerDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        // No data model removes a ledger entry: the entry sent is answered back.
        app.MapDelete("/api/FinancialAccountLedger", ([FromBody] FinancialAccountLedger item) => item);

        app.MapGet("/api/FinancialAccountbalance", (int id, CDBDataContext db) => new FinancialAccountBalanceDM(db).GetAllByOrgId(id));
        app.MapPost("/api/FinancialAccountBalance", (FinancialAccountBalance item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountBalanceDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/FinancialAccountBalance", (FinancialAccountBalance item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountBalanceDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/FinancialAccountBalance", ([FromBody] FinancialAccountBalance item, CDBDataContext db) =>
        {
            var dm = new FinancialAccountBalanceDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/financialaccountstatement", (string id, DateTime enddatetime, CDBDataContext db) =>
            new FinancialAccountStatementDM(db).GetByAccountGlobalId(id, enddatetime));

        app.MapGet("/api/expensecategory", (int id, CDBDataContext db) => new ExpenseCategoryDM(db).GetAllByOrgId(id));
        app.MapPost("/api/ExpenseCategory", (ExpenseCategory item, CDBDataContext db) =>
        {
            var dm = new ExpenseCategoryDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/ExpenseCategory", (ExpenseCategory item, CDBDataContext db) =>
        {
            var dm = new ExpenseCategoryDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/ExpenseCategory", ([FromBody] ExpenseCategory item, CDBDataContext db) =>
        {
            var dm = new ExpenseCategoryDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/incomecategory", (int id, CDBDataContext db) => new IncomeCategoryDM(db).GetAllByOrgId(id));
        app.MapPost("/api/IncomeCategory", (IncomeCategory item, CDBDataContext db) =>
        {
            var dm = new IncomeCategoryDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/IncomeCategory", (IncomeCategory item, CDBDataContext db) =>
        {
            var dm = new IncomeCategoryDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/IncomeCategory", ([FromBody] IncomeCategory item, CDBDataContext db) =>
        {
            var dm = new IncomeCategoryDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/expense", (int id, CDBDataContext db) => new ExpenseDM(db).GetAllByOrgId(id));
        app.MapPut("/api/Expense", (Expense item, CDBDataContext db) =>
        {
            var dm = new ExpenseDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapGet("/api/income", (int id, CDBDataContext db) => new IncomeDM(db).GetAllByOrgId(id));
        app.MapPut("/api/Income", (Income item, CDBDataContext db) =>
        {
            var dm = new IncomeDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/incomereport", (int id, int year, CDBDataContext db) => new ReportDM(db).GetIncomeReport(id, year));
        app.MapGet("/api/expensereport", (int id, int year, CDBDataContext db) => new ReportDM(db).GetExpenseReport(id, year));
        app.MapGet("/api/incomeexpensereport", (int id, int year, CDBDataContext db) => new ReportDM(db).GetIncomeExpenseReport(id, year));
        app.MapGet("/api/financialaccountledgerreport", (int id, DateTime startdatetime, DateTime enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetFinancialAccountLedgeReport(id, startdatetime, enddatetime));
    }
}
