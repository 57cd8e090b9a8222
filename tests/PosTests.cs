/*
 * Integration tests for register sessions and payments. The helpers Register, Session and Pay seed
 * rows straight into the database with raw SQL, in outlet, register, session, payment order,
 * because each insert refers to the row before it. The tests then read those rows back through the
 * HTTP-backed POSService and PaymentService, or through data classes built on a fresh context.
 * Each test takes a new organization id from Stack.NewOrgId, and the list and report calls are
 * scoped by that id. Rows get uppercase GUID GlobalIds so that their generated numeric keys can be
 * looked up afterwards.
 */
using BrideRen.Data.DataModel;
using BrideRen.Helpers;
using BrideRen.Models;
using BrideRen.Services;
using System.Net;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Tests;

/// <summary>Job 12: registers and payments.</summary>
public class PosTests
{
    /// <summary>The day the DMs stamp sessions with.</summary>
    private static readonly DateTime Today = DateHelper.GetLocalTime("PST").Date;

    /// <summary>
    /// Runs a one-row scalar query on its own short-lived context and returns the long it yields;
    /// Single throws when the lookup finds no row or several, so a failed insert surfaces here.
    /// </summary>
    private static long Id(string sql, params object[] values)
    {
        using var db = Stack.Db();
        return db.Database.SqlQueryRaw<long>(sql, values).AsEnumerable().Single();
    }

    /// <summary>An outlet and a register of the organization; answers the register's id.</summary>
    private static long Register(int org, string name)
    {
        // Both GUIDs are kept so the outlet can be found again by the register insert and the new
        // register's key can be looked up.
        string outlet = Guid.NewGuid().ToString().ToUpper(), register = Guid.NewGuid().ToString().ToUpper();
        // The outlet name is what the first test expects as OutletName in the register list.
        Stack.Sql("INSERT INTO tblOutlet (OrganizationId, Name, SalesTaxRate, GlobalId) VALUES (@p0, 'Main Street', 0.0925, @p1)", org, outlet);
        // INSERT ... SELECT takes OutletId from the outlet just inserted, so the key never has to
        // be read back; DefaultOrderTypeId 1 is what the register list reports as "In Store".
        Stack.Sql("INSERT INTO tblRegister (OrganizationId, Name, OutletId, DefaultOrderTypeId, GlobalId) " +
                  "SELECT @p0, @p1, OutletId, 1, @p2 FROM tblOutlet WHERE GlobalId = @p3", org, name, register, outlet);
        return Id("SELECT RegisterId AS Value FROM tblRegister WHERE GlobalId = {0}", register);
    }

    /// <summary>A session of the register opened and closed at the given times; answers its id.</summary>
    private static long Session(int org, long register, DateTime open, DateTime? close)
    {
        string id = Guid.NewGuid().ToString().ToUpper();
        // The session is always opened by 'ann'; CloseBy is 'bob' only when a close time is given,
        // so a null close leaves an open session with no closer.
        Stack.Sql("INSERT INTO tblOpenRegister (OrganizationId, RegisterId, OpenDatetime, CloseDatetime, CloseBy, OpenBy, GlobalId) " +
                  "VALUES (@p0, @p1, @p2, @p3, @p4, 'ann', @p5)", org, register, open, close, close == null ? null : "bob", id);
        return Id("SELECT OpenRegisterId AS Value FROM tblOpenRegister WHERE GlobalId = {0}", id);
    }

    /// <summary>
    /// Inserts one payment; order and return order are both optional, so a payment can belong to a
    /// sale, a refund or only a session. UUID() lets the database generate the GlobalId, and
    /// deleted writes a soft-deleted row.
    /// </summary>
    private static void Pay(int org, long? order, long? returnOrder, long? session, int method, decimal amount, DateTime date, bool deleted = false)
    {
        Stack.Sql("INSERT INTO tblPayment (OrganizationId, OrderId, ReturnOrderId, OpenRegisterId, PaymentMethodId, Amount, PaymentDate, GlobalId, IsDeleted) " +
                  "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, UUID(), @p7)", org, order, returnOrder, session, method, amount, date, deleted);
    }

    /// <summary>
    /// Walks one session end to end: closed register, open, two sales, counted cash, close, then
    /// receipts and reports.
    /// </summary>
    [Fact]
    public async Task PosServiceOpensAndClosesARegister()
    {
        int org = Stack.NewOrgId();
        long register = Register(org, "Front");
        var pos = new POSService(Stack.Http());
        var payments = new PaymentService(Stack.Http());

        var before = Assert.Single(await pos.GetRegisterList(org));
        // IsOpen is an int flag, 0 here and 1 while a session is open.
        Assert.Equal((0, "Closed", "Main Street", "In Store"), (before.IsOpen, before.RegisterStatus, before.OutletName, before.DefaultOrderType));

        // The note is sent with spaces and comes back as "float", so opening trims it.
        var opened = await pos.OpenRegister(new OpenCloseRegister { RegisterId = register, OrganizationId = org, OpenAmount = 100, OpenCount20Dollar = 5, OpenNote = " float ", UpdatedBy = "ann" });
        Assert.Equal(("Front", "float", 100m, 5, "ann"), (opened.RegisterName, opened.OpenNote, opened.OpenAmount, opened.OpenCount20Dollar, opened.OpenBy));
        Assert.Null(opened.CloseDate);
        // Method 1 sums into AmountCash and method 3 into AmountCreditCard.
        Pay(org, null, null, opened.OpenRegisterId, 1, 12.50m, DateTime.Now);
        Pay(org, null, null, opened.OpenRegisterId, 3, 40m, DateTime.Now);

        var open = Assert.Single(await pos.GetRegisterList(org));
        Assert.Equal((1, "Open", opened.OpenRegisterId, opened.GlobalId), (open.IsOpen, open.RegisterStatus, open.OpenRegisterId, open.OpenRegisterGlobalId));
        // No payment used the check method, so AmountCheck is null rather than 0.
        Assert.Equal((12.50m, 40m, (decimal?)null), (open.AmountCash, open.AmountCreditCard, open.AmountCheck));

        // CalculatedAmount 112.50 is the 100 float plus the 12.50 cash sale; counting 110 leaves
        // the 2.50 shortage that the close note records.
        var counted = await pos.CreateCloseRegisterPaymentMethod(new CloseRegisterPaymentMethod { OpenRegisterId = opened.OpenRegisterId, OrganizationId = org, PaymentMethodId = 1, CalculatedAmount = 112.50m, ActualAmount = 110m, UpdatedBy = "bob" });
        Assert.True(counted.CloseRegisterPaymentMethodId > 0);
        opened.CloseAmount = 110m;
        opened.CloseNote = "short 2.50";
        opened.UpdatedBy = "bob";
        // Closes with the same object OpenRegister returned, so its GlobalId and OpenRegisterId
        // identify the session.
        var closed = await pos.CloseRegister(opened);
        Assert.Equal((opened.GlobalId, "bob", 110m, "short 2.50"), (closed.GlobalId, closed.CloseBy, closed.CloseAmount, closed.CloseNote));
        Assert.NotNull((await pos.GetOpenCloseRegister(opened.GlobalId)).CloseDate);
        Assert.Equal(0, Assert.Single(await pos.GetRegisterList(org)).IsOpen);

        // The receipt has one line per counted method; only cash was counted, so the credit
        // payment adds no line.
        var line = Assert.Single(await pos.GetCloseRegisterReceipt(opened.GlobalId));
        Assert.Equal(("Front", "Cash", 112.50m, 110m), (line.RegisterName, line.PaymentMethod, line.CalculatedAmount, line.ActualAmount));
        var method = Assert.Single(await payments.GetPaymentMethodListByOpenRegisterId((int)opened.OpenRegisterId));
        Assert.Equal(("Cash", 110m), (method.PaymentMethod, method.ActualAmount));
        // Found for Today..Today because the session was opened and closed during the test.
        var report = Assert.Single(await pos.GetOpenCloseRegisterReport(org, Today, Today));
        Assert.Equal((opened.OpenRegisterId, "ann", "bob"), (report.OpenRegisterId, report.OpenBy, report.CloseBy));
        Assert.Equal(opened.GlobalId, Assert.Single(await payments.GetRegisterClosureListByCloseDateRange(org, Today, Today)).GlobalId);
    }

    /// <summary>
    /// Builds one sale with a refund: order number 7 with total 60, item lines of quantity 2 and 1,
    /// customer Acme, payments of 20 cash and 40 debit, and a -15 cash refund on return order 8.
    /// </summary>
    [Fact]
    public async Task PaymentServiceReadsPaymentsReceiptsAndTheReport()
    {
        int org = Stack.NewOrgId();
        long session = Session(org, Register(org, "Back"), Today.AddHours(8), null);
        string orderGlobalId = Guid.NewGuid().ToString().ToUpper(), returnGlobalId = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, OpenRegisterId, OrderStatusId, OrderNumber, OrderTotal, GlobalId) VALUES (@p0, @p1, 2, 7, 60, @p2)", org, session, orderGlobalId);
        long order = Id("SELECT OrderId AS Value FROM tblOrder WHERE GlobalId = {0}", orderGlobalId);
        Stack.Sql("INSERT INTO tblOrderItem (OrderId, Quantity, OrganizationId) VALUES (@p0, 2, @p1), (@p0, 1, @p1)", order, org);
        // LAST_INSERT_ID in the same batch links the new customer to the order without reading its
        // key back.
        Stack.Sql("INSERT INTO tblCustomer (OrganizationId, Company) VALUES (@p0, 'Acme'); UPDATE tblOrder SET CustomerId = LAST_INSERT_ID() WHERE OrderId = @p1", org, order);
        // The return copies CustomerId from the sale, so the refund receipt also shows Acme.
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, OpenRegisterId, SalesOrderId, CustomerId, OrderNumber, ReturnOrderStatus, GlobalId) " +
                  "SELECT @p0, @p1, @p2, CustomerId, 8, 'Refunded', @p3 FROM tblOrder WHERE OrderId = @p2", org, session, order, returnGlobalId);
        long returnOrder = Id("SELECT ReturnOrderId AS Value FROM tblReturnOrder WHERE GlobalId = {0}", returnGlobalId);
        Pay(org, order, null, session, 1, 20m, Today.AddHours(9));
        Pay(org, order, null, session, 4, 40m, Today.AddHours(10));
        Pay(org, null, returnOrder, session, 1, -15m, Today.AddHours(11));
        var payments = new PaymentService(Stack.Http());
        // The rejecting client answers 402 with an error body, and CreatePosPayment surfaces that
        // as HttpRequestException; the empty cart only serves to make the call.
        await Assert.ThrowsAsync<HttpRequestException>(() => new PaymentService(Stack.Rejecting(HttpStatusCode.PaymentRequired, "{\"error\":\"Card declined\"}"))
            .CreatePosPayment(new Cart()));

        Assert.Equal(new[] { ("Cash", 20m), ("Debit Card", 40m) }, (await payments.GetPaymentListByOrderId((int)order)).Select(p => (p.PaymentMethod, p.Amount.Value)));
        Assert.Equal(-15m, Assert.Single(await payments.GetPaymentListByReturnOrderId((int)returnOrder)).Amount);
        // Method names come back alphabetically, not in id order.
        Assert.Equal(new[] { "Cash", "Check", "Credit Card", "Debit Card", "Gift Card" }, (await payments.GetPaymentMethodList()).Select(m => m.PaymentMethodName));

        var receipt = (await payments.GetSalesOrderPaymentReceipt(orderGlobalId)).ToList();
        Assert.Equal(new[] { ("Cash", 20m), ("Debit Card", 40m) }, receipt.Select(r => (r.ProductName, r.ItemTotal.Value)));
        // ItemCount 3 is the summed quantities 2 + 1, repeated on each payment line; the receipt
        // puts the method in ProductName and the amount in ItemTotal.
        Assert.All(receipt, r => Assert.Equal((order, 7L, "Back", 3), (r.OrderId, r.OrderNumber.Value, r.RegisterName, r.ItemCount.Value)));
        Assert.All(receipt, r => Assert.Equal("Acme", r.CustomerName));
        var refund = Assert.Single(await payments.GetReturnOrderPaymentReceipt(returnGlobalId));
        // For the refund receipt, OrderId holds the return order's id.
        Assert.Equal((returnOrder, "Refunded", -15m, "Acme"), (refund.OrderId, refund.OrderStatus, refund.ItemTotal, refund.CustomerName));

        var report = (await payments.GetPaymentReport(org, Today, Today)).ToList();
        Assert.Equal(new[] { (order, 20m, "Cash"), (order, 40m, "Debit Card"), (order, -15m, "Cash") }, report.Select(r => (r.OrderId, r.OrderTotal.Value, r.PaymentMethod)));
        Assert.Equal(new long?[] { 7, 7, 8 }, report.Select(r => r.OrderNumber));
        Assert.All(report, r => Assert.Equal("Acme", r.CustomerName));
    }

    /// <summary>
    /// Works at the data layer: closing with nothing open is harmless, opening returns a GlobalId,
    /// and a second open while one is running returns "".
    /// </summary>
    [Fact]
    public async Task ARegisterOpensOnceUntilItsSessionCloses()
    {
        int org = Stack.NewOrgId();
        long register = Register(org, "Till");
        using var db = Stack.Db();
        var dm = new OpenRegisterDM(db);
        var session = new OpenCloseRegister { RegisterId = register, OrganizationId = org, UpdatedBy = "ann" };

        dm.CloseRegister(session);
        Assert.Empty(dm.GetAllByOrgId(org));
        string first = dm.OpenRegister(session);
        Assert.Equal("", dm.OpenRegister(session));
        // The service reports the same refusal as an object with a null GlobalId.
        var refused = await new POSService(Stack.Http()).OpenRegister(session);
        Assert.Null(refused.GlobalId);

        dm.CloseRegister(session);
        string second = dm.OpenRegister(session);
        Assert.NotEqual("", second);
        // Sorted by OpenRegisterId descending, the newer session comes first.
        Assert.Equal(new[] { second, first }, dm.GetAllByOrgId(org).OrderByDescending(s => s.OpenRegisterId).Select(s => s.GlobalId));
        // GetByOpenRegisterId is given the GlobalId string that OpenRegister returned.
        Assert.Null(dm.GetByOpenRegisterId(second).CloseDate);
        Assert.NotNull(dm.GetByOpenRegisterId(first).CloseDate);
        var till = new RegisterDM(db).GetRegister(org);
        Assert.Equal(second, till.OpenRegisterGlobalId);
        Assert.Equal((register, 1), (new RegisterDM(db).GetByGlobalId(till.GlobalId).RegisterId, till.IsOpen));
        Assert.Null(new RegisterDM(db).GetByGlobalId("NO-SUCH-REGISTER"));
        // GetRegister returns null for an organization with no register.
        Assert.Null(new RegisterDM(db).GetRegister(Stack.NewOrgId()));
    }

    /// <summary>
    /// Uses a fixed day D. Sessions: early runs from D-2 00:00 to D-1 23:00, inside from D-1 22:00
    /// to D 01:00, late from D+1 08:00 to 18:00, and open starts at D+1 23:59 and is never closed.
    /// </summary>
    [Fact]
    public void DateRangesTakeWholeDaysAndIncludeTheEndDay()
    {
        int org = Stack.NewOrgId();
        long register = Register(org, "Till");
        var day = new DateTime(2024, 3, 10);
        long early = Session(org, register, day.AddDays(-2), day.AddDays(-1).AddHours(23));
        long inside = Session(org, register, day.AddDays(-1).AddHours(22), day.AddHours(1));
        long late = Session(org, register, day.AddDays(1).AddHours(8), day.AddDays(1).AddHours(18));
        long open = Session(org, register, day.AddDays(1).AddHours(23).AddMinutes(59), null);
        Pay(org, null, null, inside, 1, 1m, day.AddDays(-1).AddHours(23).AddMinutes(59));
        Pay(org, null, null, inside, 1, 2m, day);
        Pay(org, null, null, inside, 1, 3m, day.AddDays(1).AddHours(23).AddMinutes(59));
        Pay(org, null, null, inside, 1, 4m, day.AddDays(2));
        using var db = Stack.Db();

        // The closed-date range D..D holds only inside, which closed at 01:00; early closed the
        // evening before.
        Assert.Equal(new[] { inside }, new OpenRegisterDM(db).GetAllByOrgIdClosedDateRange(org, day, day).Select(s => s.OpenRegisterId));
        // The 12:00 start is cut to the whole day, so inside, closed at 01:00, still counts; the
        // end day D+1 takes in late, and results come newest first.
        Assert.Equal(new[] { late, inside }, new OpenRegisterDM(db).GetAllByOrgIdClosedDateRange(org, day.AddHours(12), day.AddDays(1)).Select(s => s.OpenRegisterId));
        // This report filters by open date: late and open both started on D+1, even though open
        // never closed.
        Assert.Equal(new[] { late, open }, new ReportDM(db).GetOpenCloseRegisterReport(org, day.AddDays(1), day.AddDays(1)).Select(s => s.OpenRegisterId));
        // inside opened on D-1, so it is listed although it closed on D.
        Assert.Equal(new[] { early, inside }, new ReportDM(db).GetOpenCloseRegisterReport(org, day.AddDays(-2), day.AddDays(-1)).Select(s => s.OpenRegisterId));
        // Of the payments at D-1 23:59, D 00:00, D+1 23:59 and D+2 00:00, only the middle two fall
        // in D..D+1: the end day counts through its last minute and no further.
        Assert.Equal(new[] { 2m, 3m }, new ReportDM(db).GetPaymentReport(org, day, day.AddDays(1)).Select(r => r.OrderTotal.Value));
    }

    [Fact]
    public void SoftDeletedRowsStayOutOfListsAndSums()
    {
        int org = Stack.NewOrgId();
        long register = Register(org, "Till");
        // A soft-deleted register of the same organization, which is why the register list below
        // has a single entry.
        Stack.Sql("INSERT INTO tblRegister (OrganizationId, Name, IsDeleted, GlobalId) VALUES (@p0, 'Retired', 1, UUID())", org);
        long session = Session(org, register, Today, null);
        // Three orders, two of them with status 1; the register list counts those two as
        // OpenOrderCount.
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, OpenRegisterId, OrderStatusId, GlobalId) VALUES (@p0, @p1, 1, UUID()), (@p0, @p1, 1, UUID()), (@p0, @p1, 2, UUID())", org, session);
        // MAX picks the last inserted order, the one with status 2.
        long order = Id("SELECT MAX(OrderId) AS Value FROM tblOrder WHERE OrganizationId = {0}", org);
        Pay(org, order, null, session, 2, 30m, Today);
        // The deleted 70 check payment must not reach AmountCheck, which stays 30 instead of 100,
        // and the deleted method-5 payment leaves AmountGiftCard null.
        Pay(org, order, null, session, 2, 70m, Today, deleted: true);
        Pay(org, order, null, session, 5, 9m, Today, deleted: true);
        using var db = Stack.Db();
        var counts = new CloseRegisterPaymentMethodDM(db);
        counts.Add(new CloseRegisterPaymentMethod { OrganizationId = org, OpenRegisterId = session, PaymentMethodId = 2, ActualAmount = 30m });
        // Add returns the new row's id, which the next line uses to soft-delete that count.
        int gone = counts.Add(new CloseRegisterPaymentMethod { OrganizationId = org, OpenRegisterId = session, PaymentMethodId = 5, ActualAmount = 9m });
        Stack.Sql("UPDATE tblCloseRegisterPaymentMethod SET IsDeleted = 1 WHERE CloseRegisterPaymentMethodId = @p0", gone);

        var till = Assert.Single(new RegisterDM(db).GetAllByOrgId(org));
        Assert.Equal((30m, (decimal?)null, 2), (till.AmountCheck, till.AmountGiftCard, till.OpenOrderCount));
        Assert.Equal(30m, Assert.Single(new PaymentDM(db).GetAllByOrderId((int)order)).Amount);
        // Only Check remains once the deleted payment and count rows are left out.
        Assert.Equal("Check", Assert.Single(new PaymentMethodDM(db).GetAllByOpenRegisterId((int)session)).PaymentMethodName);
        Assert.Equal(30m, Assert.Single(new ReportDM(db).GetPaymentReport(org, Today, Today)).OrderTotal);
        Assert.Equal(2, Assert.Single(counts.GetAllByOrgId(org)).PaymentMethodId);
        Assert.Equal(2, Assert.Single(counts.GetAllByOpenRegisterId((int)session)).PaymentMethodId);
    }
}
