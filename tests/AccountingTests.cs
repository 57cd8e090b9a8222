/*
 * Checks accounts, balances, paired ledger entries, income and expense filing, and the statement
 * and year reports. Two tests drive AccountingService over HTTP from Stack.Http(); the other five
 * call the data models directly on contexts from Stack.Db() and read stored rows back. Income and
 * expense rows are inserted with raw SQL through Order and Purchase into tblOrder and
 * tblPurchaseOrder, and the tests expect the income and expense lists to show them. Every test
 * first takes its own organization id from Stack.NewOrgId and scopes its rows and queries to it.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using BrideRen.Data;
using BrideRen.WebApi;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace BrideRen.Tests;

/// <summary>Job 13: accounting.</summary>
public class AccountingTests
{
    /// <summary>Fails the given SaveChanges of its context, as a constraint or a timeout would.</summary>
    private sealed class FailingSave(int failing) : SaveChangesInterceptor
    {
        /// <summary>
        /// Counts the SavingChanges calls this instance sees; the call whose count equals failing
        /// throws before EF Core writes anything. With failing = 2, the first save goes through and
        /// the second one throws.
        /// </summary>
        private int saves;
        /// <summary>
        /// The increment comes before the comparison, so the count is 1-based: failing = 1 would
        /// fail the very first save.
        /// </summary>
        public override InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result) =>
            ++saves == failing ? throw new InvalidOperationException("save failed") : result;
    }

    private static string NewGlobalId() => Guid.NewGuid().ToString().ToUpper();

    /// <summary>
    /// Inserts one order row and returns its new GlobalId, which callers use to find or link the
    /// row; income sets IsIncome, and deleted sets IsDeleted for soft-delete checks.
    /// </summary>
    private static string Order(int org, bool income, string processed, decimal total, bool deleted = false)
    {
        string id = NewGlobalId();
        // OrderNumber is a fixed 7; the tests tell rows apart only by GlobalId. The processed text
        // is ISO-style, so DateTime.Parse reads it the same in any culture, including the en-GB
        // one set later.
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, GlobalId, IsIncome, OrderNumber, OrderProcessedDate, OrderTotal, IsDeleted) VALUES (@p0, @p1, @p2, 7, @p3, @p4, @p5)",
            org, id, income, DateTime.Parse(processed), total, deleted);
        return id;
    }

    private static string Purchase(int org, bool expense, string dated, decimal total, bool deleted = false)
    {
        string id = NewGlobalId();
        // Same pattern for purchase orders, with expense setting IsExpense, a fixed
        // PurchaseOrderNumber 3 and PurchaseOrderStatusId 1.
        Stack.Sql("INSERT INTO tblPurchaseOrder (OrganizationId, GlobalId, IsExpense, PurchaseOrderNumber, PurchaseOrderDate, OrderTotal, PurchaseOrderStatusId, IsDeleted) VALUES (@p0, @p1, @p2, 3, @p3, @p4, 1, @p5)",
            org, id, expense, DateTime.Parse(dated), total, deleted);
        return id;
    }

    [Fact]
    public async Task AccountingServiceKeepsAccountsBalancesAndPairedLedgerEntries()
    {
        int org = Stack.NewOrgId();
        var accounting = new AccountingService(Stack.Http());
        // The name is sent with spaces around it; the returned account must come back trimmed to
        // "Cash".
        var cash = await accounting.CreateFinancialAccount(new FinancialAccount { FinancialAccountName = " Cash ", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Cash", cash.FinancialAccountName);
        var bank = await accounting.CreateFinancialAccount(new FinancialAccount { FinancialAccountName = "Bank", OrganizationId = org });
        bank.FinancialAccountName = "Checking";
        Assert.Equal("Checking", (await accounting.UpdateFinancialAccount(bank)).FinancialAccountName);

        // The created balance must come back with the account's name joined in, not only its id.
        var balance = await accounting.CreateFinancialAccountBalance(new FinancialAccountBalance { FinancialAccountId = cash.FinancialAccountId, OrganizationId = org, BalanceAmount = 500m, BalanceDate = new DateTime(2026, 1, 1) });
        Assert.Equal("Cash", balance.FinancialAccountName);
        balance.BalanceAmount = 450m;
        Assert.Equal(450m, (await accounting.UpdateFinancialAccountBalance(balance)).BalanceAmount);
        Assert.Equal(450m, Assert.Single(await accounting.GetAccountBalanceList(org)).BalanceAmount);
        // One entry per account, in the order Cash then Checking: 450 for cash, and null for the
        // bank account, which has no balance row.
        Assert.Equal(new decimal?[] { 450m, null }, (await accounting.GetAccountList(org)).Select(a => a.BalanceAmount));

        // On input, LinkedLedgerId holds the other account's id. The create must store a debit of
        // -120 on cash and a credit of +120 on the bank account. After it, each entry's
        // LinkedLedgerId must hold the other entry's id, as the asserts below check.
        var entry = await accounting.CreateFinancialAccountLedger(new FinancialAccountLedger { OrganizationId = org, FinancialAccountId = cash.FinancialAccountId, LinkedLedgerId = bank.FinancialAccountId, EntryDate = new DateTime(2026, 2, 3), EntryAmount = 120m, EntryDescription = "Deposit", ReferenceNumber = "D-1" });
        Assert.Equal(-120m, entry.EntryAmount);
        entry.EntryNote = " counted ";
        Assert.Equal("counted", (await accounting.UpdateFinancialAccountLedger(entry)).EntryNote);
        // The single create gives two ledger rows for the organization; the credit is whichever
        // one is not the returned entry.
        var ledger = (await accounting.GetAccountLedgerList(org)).ToList();
        Assert.Equal(2, ledger.Count);
        var credit = ledger.Single(l => l.GlobalId != entry.GlobalId);
        Assert.Equal((bank.FinancialAccountId, 120m, "Checking"), (credit.FinancialAccountId.Value, credit.EntryAmount.Value, credit.FinancialAccountName));
        Assert.Equal(entry.FinancialAccountLedgerId, credit.LinkedLedgerId);
        Assert.Equal(credit.FinancialAccountLedgerId, entry.LinkedLedgerId);

        // From here the test runs under en-GB, whose short dates put the day first. The dates
        // below, such as 3 February, would read as other days month first.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-GB");
        // The bank statement up to 1 March holds only the +120 credit, so its running balance is
        // 120.
        Assert.Equal(120m, Assert.Single(await accounting.GetFinancialAccountStatementList(bank.GlobalId, new DateTime(2026, 3, 1))).Balance);
        // Asking up to 3 February itself must still include that day's entry, so the cut-off day
        // counts in full.
        Assert.Equal(-120m, Assert.Single(await accounting.GetFinancialAccountStatementList(cash.GlobalId, new DateTime(2026, 2, 3))).Balance);
        // The February report must list both halves of the pair, cash first, each with its account
        // name.
        var report = await accounting.GetFinanicalAccountLedgerReport(org, new DateTime(2026, 2, 1), new DateTime(2026, 2, 28));
        Assert.Equal(new[] { "Cash", "Checking" }, report.Select(r => r.FinancialAccountName));
        Assert.Equal(entry.GlobalId, (await accounting.DeleteFinancialAccountLedger(entry)).GlobalId);

        Assert.Equal(balance.GlobalId, (await accounting.DeleteFinancialAccountBalance(balance)).GlobalId);
        Assert.Empty(await accounting.GetAccountBalanceList(org));
        // After the bank account is deleted, only Cash is listed.
        Assert.Equal(bank.GlobalId, (await accounting.DeleteFinancialAccount(bank)).GlobalId);
        Assert.Equal(new[] { "Cash" }, (await accounting.GetAccountList(org)).Select(a => a.FinancialAccountName));
    }

    [Fact]
    public async Task AccountingServiceFilesIncomeAndExpenseUnderCategoriesAndReportsThem()
    {
        int org = Stack.NewOrgId();
        var accounting = new AccountingService(Stack.Http());
        var cash = await accounting.CreateFinancialAccount(new FinancialAccount { FinancialAccountName = "Cash", OrganizationId = org });
        // Category names are trimmed on create, as account names are.
        var sales = await accounting.CreateIncomeCategory(new IncomeCategory { Category = " Sales ", OrganizationId = org });
        Assert.Equal("Sales", sales.Category);
        sales.Category = "Retail";
        Assert.Equal("Retail", (await accounting.UpdateIncomeCategory(sales)).Category);
        var rent = await accounting.CreateExpenseCategory(new ExpenseCategory { Category = "Rent", OrganizationId = org });
        rent.Category = "Office rent";
        Assert.Equal("Office rent", (await accounting.UpdateExpenseCategory(rent)).Category);
        // One income order of 80 on 10 March and one expense purchase of 30 on 20 March; they are
        // the only rows of this organization, so the lists below hold one row each.
        Order(org, true, "2026-03-10", 80m);
        Purchase(org, true, "2026-03-20", 30m);

        var income = Assert.Single(await accounting.GetIncomeList(org));
        // The order has no customer, so the joined customer name stays null.
        Assert.Null(income.CustomerName);
        income.IncomeCategoryId = sales.IncomeCategoryId;
        income.IncomeToFinancialAccountId = cash.FinancialAccountId;
        income.IncomeReferenceNumber = "R-7";
        // The update must return the income with the category, account and reference joined back:
        // ("Retail", "Cash", "R-7").
        var storedIncome = await accounting.UpdateIncome(income);
        Assert.Equal(("Retail", "Cash", "R-7"), (storedIncome.Category, storedIncome.IncomeToFinancialAccountName, storedIncome.IncomeReferenceNumber));

        var expense = Assert.Single(await accounting.GetExpenseList(org));
        expense.ExpenseCategoryId = rent.ExpenseCategoryId;
        expense.PaymentFinancialAccountId = cash.FinancialAccountId;
        expense.PaidDate = new DateTime(2026, 3, 21);
        // Setting the category, paying account and paid date must come back with the category and
        // account names resolved.
        var storedExpense = await accounting.UpdateExpense(expense);
        Assert.Equal(("Office rent", "Cash", new DateTime(2026, 3, 21)), (storedExpense.Category, storedExpense.PaymentFinancialAccountName, storedExpense.PaidDate.Value));

        // Each category now has exactly one filed record.
        Assert.Equal(1, Assert.Single(await accounting.GetIncomeCategoryList(org)).IncomeCount);
        Assert.Equal(1, Assert.Single(await accounting.GetExpenseCategoryList(org)).ExpenseCount);
        Assert.Equal("Retail", Assert.Single(await accounting.GetIncomeReport(org, 2026)).Category);
        Assert.Equal(30m, Assert.Single(await accounting.GetExpenseReport(org, 2026)).OrderTotal);
        var march = (await accounting.GetIncomeExpenseReport(org, 2026)).Single(m => m.ReportMonth == 3);
        // March nets 80 income - 30 expense = 50.
        Assert.Equal((80m, 30m, 50m), (march.IncomeTotal.Value, march.ExpenseTotal.Value, march.NetTotal.Value));

        Assert.Equal(sales.GlobalId, (await accounting.DeleteIncomeCategory(sales)).GlobalId);
        Assert.Equal(rent.GlobalId, (await accounting.DeleteExpenseCategory(rent)).GlobalId);
        // Deleted categories drop out of both lists.
        Assert.Empty(await accounting.GetIncomeCategoryList(org));
        Assert.Empty(await accounting.GetExpenseCategoryList(org));
    }

    [Fact]
    public void StatementAndLedgerReportTakeWholeDaysAndLeaveOutDeletedEntries()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        var accounts = new FinancialAccountDM(db);
        var cash = accounts.GetByGlobalId(accounts.Add(new FinancialAccount { FinancialAccountName = "Cash", OrganizationId = org }));
        var bank = accounts.GetByGlobalId(accounts.Add(new FinancialAccount { FinancialAccountName = "Bank", OrganizationId = org }));
        var ledger = new FinancialAccountLedgerDM(db);
        // Builds an entry from one account toward another; the other account's id goes in
        // LinkedLedgerId, as the service test above does.
        FinancialAccountLedger Entry(long from, long to, DateTime date, decimal amount) =>
            new() { OrganizationId = org, FinancialAccountId = from, LinkedLedgerId = to, EntryDate = date, EntryAmount = amount };
        // Bank to cash 100 on 1 April, so cash gets +100 and bank -100.
        ledger.Add(Entry(bank.FinancialAccountId, cash.FinancialAccountId, new DateTime(2026, 4, 1), 100m));
        // Cash to bank 40 at 15:30 on 2 April: a time within the statement's last day.
        ledger.Add(Entry(cash.FinancialAccountId, bank.FinancialAccountId, new DateTime(2026, 4, 2, 15, 30, 0), 40m));
        // The 5 entry on 2 April is soft-deleted below, so it must not appear in any total.
        string gone = ledger.Add(Entry(cash.FinancialAccountId, bank.FinancialAccountId, new DateTime(2026, 4, 2, 16, 0, 0), 5m));
        // The 25 entry on 3 April falls after the cash statement date; it counts only in the bank
        // statement to 30 April.
        ledger.Add(Entry(cash.FinancialAccountId, bank.FinancialAccountId, new DateTime(2026, 4, 3), 25m));
        var options = new DbContextOptionsBuilder<CDBDataContext>();
        StandIn.UseMariaDb(options, Stack.Connection);
        using (var failing = new CDBDataContext(options.AddInterceptors(new FailingSave(2)).Options))
            Assert.Throws<InvalidOperationException>(() => new FinancialAccountLedgerDM(failing).Add(Entry(cash.FinancialAccountId, bank.FinancialAccountId, new DateTime(2026, 4, 2), 9m)));
        // Soft-deletes both rows of the 5 pair: d is the row with the gone GlobalId, and l matches
        // d itself and the row d links to.
        Stack.Sql("UPDATE tblFinancialAccountLedger l JOIN tblFinancialAccountLedger d ON d.GlobalId = @p0 SET l.IsDeleted = 1 WHERE l.FinancialAccountLedgerId IN (d.FinancialAccountLedgerId, d.LinkedLedgerId)", gone);

        // Cash statement up to 2 April: +100 on 1 April, then -40 at 15:30 on 2 April. The deleted
        // 5, the failed 9 and the 3 April 25 stay out. The running balance goes 100, then 100 - 40
        // = 60.
        var statement = new FinancialAccountStatementDM(db).GetByAccountGlobalId(cash.GlobalId, new DateTime(2026, 4, 2));
        Assert.Equal(new decimal?[] { 100m, -40m }, statement.Select(s => s.EntryAmount));
        Assert.Equal(new decimal?[] { 100m, 60m }, statement.Select(s => s.Balance));
        // Bank to 30 April: -100 + 40 + 25 = -35. Counting the deleted 5 would give -30, and a
        // leftover failed 9 would give -26.
        Assert.Equal(-35m, new FinancialAccountStatementDM(db).GetByAccountGlobalId(bank.GlobalId, new DateTime(2026, 4, 30)).Last().Balance);

        // Four good adds make 8 rows; the deleted pair's 2 drop out, leaving 6. A leftover first
        // half of the failed add would make 7.
        Assert.Equal(6, ledger.GetAllByOrgId(org).Count);
        // A soft-deleted entry is still found by its GlobalId.
        Assert.NotNull(ledger.GetByGlobalId(gone));
        var report = new ReportDM(db).GetFinancialAccountLedgeReport(org, new DateTime(2026, 4, 2), new DateTime(2026, 4, 2));
        // A report from 2 April to 2 April takes the whole day: both halves of the 40 pair, debit
        // first.
        Assert.Equal(new decimal?[] { -40m, 40m }, report.Select(r => r.EntryAmount));
        Assert.Empty(new ReportDM(db).GetFinancialAccountLedgeReport(Stack.NewOrgId(), new DateTime(2026, 4, 1), new DateTime(2026, 4, 30)));
    }

    [Fact]
    public void AccountsAndCategoriesLeaveOutRemovedRowsAndCountOnlyLiveRecords()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        // A second context, so the read of the account's balance below comes from the database
        // rather than from entities tracked by db.
        using var fresh = Stack.Db();
        var accounts = new FinancialAccountDM(db);
        string cash = accounts.Add(new FinancialAccount { FinancialAccountName = "Cash", OrganizationId = org });
        long cashId = db.tblFinancialAccount.Single(a => a.GlobalId == cash).FinancialAccountId;
        var balances = new FinancialAccountBalanceDM(db);
        // Balances are added out of date order (1, 3 and 2 May), so the latest by BalanceDate (30)
        // differs from the last one added (20).
        balances.Add(new FinancialAccountBalance { FinancialAccountId = cashId, OrganizationId = org, BalanceAmount = 10m, BalanceDate = new DateTime(2026, 5, 1) });
        string latest = balances.Add(new FinancialAccountBalance { FinancialAccountId = cashId, OrganizationId = org, BalanceAmount = 30m, BalanceDate = new DateTime(2026, 5, 3) });
        balances.Add(new FinancialAccountBalance { FinancialAccountId = cashId, OrganizationId = org, BalanceAmount = 20m, BalanceDate = new DateTime(2026, 5, 2) });
        // The account shows the balance with the latest date, 30.
        Assert.Equal(30m, new FinancialAccountDM(fresh).GetByGlobalId(cash).BalanceAmount);
        balances.Remove(new FinancialAccountBalance { GlobalId = latest });
        // With the 3 May balance removed, the next latest, 20 from 2 May, takes its place.
        Assert.Equal(20m, Assert.Single(accounts.GetAllByOrgId(org)).BalanceAmount);
        Assert.Equal(2, balances.GetAllByOrgId(org).Count);
        accounts.Remove(new FinancialAccount { GlobalId = cash });
        Assert.Empty(accounts.GetAllByOrgId(org));
        // The removed account leaves the list but is still found by GlobalId.
        Assert.NotNull(accounts.GetByGlobalId(cash));

        var incomeCategories = new IncomeCategoryDM(db);
        string sales = incomeCategories.Add(new IncomeCategory { Category = "Sales", OrganizationId = org });
        var expenseCategories = new ExpenseCategoryDM(db);
        string rent = expenseCategories.Add(new ExpenseCategory { Category = "Rent", OrganizationId = org });
        // Three rows per table, all linked to the same category: a live income or expense, a live
        // one not flagged as income or expense, and a deleted flagged one. Only the first must
        // count.
        foreach (var (income, deleted) in new[] { (true, false), (false, false), (true, true) })
        {
            // Each new order is linked to the category by joining on the category's GlobalId,
            // since the insert helpers do not set a category.
            Stack.Sql("UPDATE tblOrder o JOIN tblIncomeCategory c ON c.GlobalId = @p0 SET o.IncomeCategoryId = c.IncomeCategoryId WHERE o.GlobalId = @p1", sales, Order(org, income, "2026-05-01", 1m, deleted));
            // The purchase reuses the same flag, so expense and deleted follow the same three
            // cases.
            Stack.Sql("UPDATE tblPurchaseOrder p JOIN tblExpenseCategory c ON c.GlobalId = @p0 SET p.ExpenseCategoryId = c.ExpenseCategoryId WHERE p.GlobalId = @p1", rent, Purchase(org, income, "2026-05-01", 1m, deleted));
        }
        // Of the three linked rows per category, only the live income and the live expense are
        // counted: 1 each.
        Assert.Equal(1, Assert.Single(incomeCategories.GetAllByOrgId(org)).IncomeCount);
        Assert.Equal(1, Assert.Single(expenseCategories.GetAllByOrgId(org)).ExpenseCount);
        Assert.Equal("Sales", Assert.Single(new IncomeDM(db).GetAllByOrgId(org)).Category);
        Assert.Equal("Rent", Assert.Single(new ExpenseDM(db).GetAllByOrgId(org)).Category);
        incomeCategories.Remove(new IncomeCategory { GlobalId = sales });
        expenseCategories.Remove(new ExpenseCategory { GlobalId = rent });
        Assert.Empty(incomeCategories.GetAllByOrgId(org));
        Assert.Empty(expenseCategories.GetAllByOrgId(org));
        Assert.NotNull(incomeCategories.GetByGlobalId(sales));
    }

    [Fact]
    public void ExpensePaidDateSetsReceivedStateAndNarrowUpdatesChangeOneField()
    {
        int org = Stack.NewOrgId();
        // A live expense purchase of 75, which the updates below rewrite.
        string id = Purchase(org, true, "2026-06-01", 75m);
        using var first = Stack.Db();
        var dm = new ExpenseDM(first);
        // Full update with a paid date of 5 June, a padded description and the total raised to 80.
        dm.Update(new Expense { GlobalId = id, ExpenseCategoryId = 9, Description = " Paper ", OrderTotal = 80m, PaymentFinancialAccountId = 4, PaidDate = new DateTime(2026, 6, 5) });
        // A second full update clears the paid date and sends category -1; the checks below show
        // that the received and submitted dates set by the first update stay.
        dm.Update(new Expense { GlobalId = id, ExpenseCategoryId = -1, Description = "Paper", OrderTotal = 80m, PaymentFinancialAccountId = 4, PaidDate = null });
        // The narrow updates each change one field: first the paying account to 6, then the
        // category to 8.
        dm.UpdatePaymentFinancialAccount(new Expense { GlobalId = id, PaymentFinancialAccountId = 6 });
        dm.UpdateCategory(new Expense { GlobalId = id, ExpenseCategoryId = 8 });

        // A new context, so the row is read as stored.
        using var db = Stack.Db();
        var row = db.tblPurchaseOrder.Single(p => p.GlobalId == id);
        Assert.Null(row.PaidDate);
        // With the paid date cleared, IsPaid is false, while PurchaseOrderStatusId stays 4.
        Assert.Equal((false, 4L), (row.IsPaid.Value, row.PurchaseOrderStatusId.Value));
        // Both dates keep 5 June from the first update even though the paid date was cleared after
        // it.
        Assert.Equal((new DateTime(2026, 6, 5), new DateTime(2026, 6, 5)), (row.ReceivedDate.Value, row.SubmittedDate.Value));
        // The category from the narrow update (8) and the account (6) won; the description is
        // trimmed.
        Assert.Equal((8L, 6L, "Paper", 80m), (row.ExpenseCategoryId.Value, row.PaymentFinancialAccountId.Value, row.Description, row.OrderTotal.Value));

        // Category -1 must come back as null, while the new paid date of 9 June is stored.
        new ExpenseDM(db).Update(new Expense { GlobalId = id, ExpenseCategoryId = -1, PaidDate = new DateTime(2026, 6, 9) });
        var paid = new ExpenseDM(Stack.Db()).GetByGlobalId(id);
        Assert.Null(paid.ExpenseCategoryId);
        Assert.Equal(new DateTime(2026, 6, 9), paid.PaidDate);
    }

    [Fact]
    public void IncomeUpdateNormalisesFieldsAndCategoryUpdateLeavesTheRest()
    {
        int org = Stack.NewOrgId();
        string id = Order(org, true, "2026-07-01", 20m);
        using var first = Stack.Db();
        var dm = new IncomeDM(first);
        // Account -1 must be stored as null, the reference trimmed to "R-1", and a null note as an
        // empty string.
        dm.Update(new Income { GlobalId = id, IncomeToFinancialAccountId = -1, IncomeReferenceNumber = " R-1 ", OrderNote = null, IncomeCategoryId = 5 });
        // The narrow category update clears the category and must ignore the reference sent with
        // it.
        dm.UpdateCategory(new Income { GlobalId = id, IncomeCategoryId = null, IncomeReferenceNumber = "ignored" });

        var income = new IncomeDM(Stack.Db()).GetByGlobalId(id);
        Assert.Null(income.IncomeToFinancialAccountId);
        Assert.Null(income.IncomeCategoryId);
        Assert.Equal(("R-1", ""), (income.IncomeReferenceNumber, income.OrderNote));
    }

    /// <summary>
    /// Only rows dated in the asked year that are live and flagged as income or expense may count.
    /// </summary>
    [Fact]
    public void YearReportsCountOnlyThatYearsLiveIncomeAndExpense()
    {
        int org = Stack.NewOrgId();
        Order(org, true, "2025-01-15", 10m);
        Order(org, true, "2025-01-20", 15m);
        // 23:00 on 31 December still falls in 2025 and lands in December, not in 2026.
        Order(org, true, "2025-12-31 23:00", 7m);
        Order(org, true, "2024-01-15", 100m);
        // Excluded from the 2025 income: the 2024 order here, an order not flagged as income, and
        // a deleted one.
        Order(org, false, "2025-01-15", 100m);
        Order(org, true, "2025-01-15", 100m, deleted: true);
        Purchase(org, true, "2025-01-02", 4m);
        Purchase(org, true, "2025-02-02", 6m);
        // Excluded from the 2025 expense: a purchase not flagged as expense, and a deleted one in
        // 2026.
        Purchase(org, false, "2025-02-02", 100m);
        Purchase(org, true, "2026-02-02", 100m, deleted: true);
        var reports = new ReportDM(Stack.Db());

        // The three live 2025 income orders: 10, 15 and 7.
        Assert.Equal(3, reports.GetIncomeReport(org, 2025).Count);
        Assert.Equal(new decimal?[] { 4m, 6m }, reports.GetExpenseReport(org, 2025).Select(r => r.OrderTotal));
        // 2026 holds only the deleted purchase, so its report is empty.
        Assert.Empty(reports.GetExpenseReport(org, 2026));
        var months = reports.GetIncomeExpenseReport(org, 2025);
        // All twelve months are listed, including those with no rows.
        Assert.Equal(Enumerable.Range(1, 12), months.Select(m => m.ReportMonth));
        // January: 10 + 15 income - 4 expense = 21. February: 0 - 6 = -6. March has nothing, so 0,
        // not null.
        Assert.Equal(new decimal?[] { 21m, -6m, 0m }, months.Take(3).Select(m => m.NetTotal));
        Assert.Equal(7m, months[11].IncomeTotal);
    }
}
