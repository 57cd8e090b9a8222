using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Tests;

/// <summary>Jobs 10 and 11: orders, quotes, returns and receipts; sales reports and charts.</summary>
public class OrderTests
{
    private static readonly DateTime Day = new(2024, 3, 10, 14, 30, 0);

    private static long Id(string table, string key, string globalId)
    {
        using var db = Stack.Db();
        return db.Database.SqlQueryRaw<long>($"SELECT {key} AS Value FROM {table} WHERE GlobalId = @p0", globalId).AsEnumerable().Single();
    }

    /// <summary>Puts in an order (status 2 Completed unless told) and returns its GlobalId.</summary>
    private static string Order(int org, DateTime? processed, decimal total, long status = 2, long? customer = null, long? employee = null, int deleted = 0)
    {
        string g = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, OrderStatusId, OrderProcessedDate, OrderTotal, OrderTax, CustomerId, AssignedToEmployeeId, IsDeleted, GlobalId, OrderNumber) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
            org, status, processed, total, total / 10, customer, employee, deleted, g, 100 + (int)total);
        return g;
    }

    private static long Item(int org, string order, long product, int quantity, decimal total, int deleted = 0)
    {
        string g = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblOrderItem (OrderId, OrganizationId, ProductId, ProductName, Quantity, ItemTotal, IsDeleted, GlobalId) VALUES (@p0, @p1, @p2, 'Veil', @p3, @p4, @p5, @p6)",
            Id("tblOrder", "OrderId", order), org, product, quantity, total, deleted, g);
        return Id("tblOrderItem", "OrderItemId", g);
    }

    private static void Pay(int org, string order, long method, decimal amount, DateTime date)
        => Stack.Sql("INSERT INTO tblPayment (OrderId, OrganizationId, PaymentMethodId, Amount, PaymentDate) VALUES (@p0, @p1, @p2, @p3, @p4)",
            Id("tblOrder", "OrderId", order), org, method, amount, date);

    private static long Person(string table, int org, string first, string last) => Person(table, org, first, last, out _);

    private static long Person(string table, int org, string first, string last, out string g)
    {
        g = Guid.NewGuid().ToString();
        Stack.Sql($"INSERT INTO {table} (OrganizationId, FirstName, LastName, GlobalId) VALUES (@p0, @p1, @p2, @p3)", org, first, last, g);
        return Id(table, table == "tblCustomer" ? "CustomerId" : "EmployeeId", g);
    }

    [Fact]
    public async Task OrderServiceReadsOrdersQuotesReturnsAndReceipts()
    {
        int org = Stack.NewOrgId();
        long customer = Person("tblCustomer", org, "Ada", "Lovelace", out string customerGlobalId);
        long product = org * 10L;
        string sale = Order(org, Day, 50m, customer: customer);
        long line = Item(org, sale, product, 2, 50m);
        string parked = Order(org, null, 20m, status: 1);
        Item(org, parked, product + 1, 1, 20m);
        long saleId = Id("tblOrder", "OrderId", sale);
        Stack.Sql("INSERT INTO tblOrderModificationHistory (OrderId, Description, CreatedDate, GlobalId) VALUES (@p0, 'Price changed', @p1, UUID())", saleId, Day);
        string ret = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, SalesOrderId, CustomerId, OrderTotal, OrderProcessedDate, GlobalId) VALUES (@p0, @p1, @p2, 25, @p3, @p4)", org, saleId, customer, Day, ret);
        long retId = Id("tblReturnOrder", "ReturnOrderId", ret);
        Stack.Sql("INSERT INTO tblReturnOrderItem (ReturnOrderId, OrderItemId, ProductId, Quantity, ItemTotal, GlobalId) VALUES (@p0, @p1, @p2, 1, 25, UUID())", retId, line, product);
        string quote = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblQuote (OrganizationId, CustomerId, QuoteDate, QuoteTotal, GlobalId) VALUES (@p0, @p1, @p2, 80, @p3)", org, customer, Day, quote);
        Stack.Sql("INSERT INTO tblQuoteItem (QuoteId, OrganizationId, ProductId, Quantity, ItemTotal, GlobalId) VALUES (@p0, @p1, 7, 4, 80, UUID())", Id("tblQuote", "QuoteId", quote), org);
        string request = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblQuoteRequest (OrganizationId, CustomerName, RequestDate, GlobalId) VALUES (@p0, 'Ada', @p1, @p2)", org, Day, request);
        Stack.Sql("INSERT INTO tblQuoteRequestItem (QuoteRequestId, OrganizationId, ProductId, Quantity, GlobalId) VALUES (@p0, @p1, 7, 3, UUID())", Id("tblQuoteRequest", "QuoteRequestId", request), org);
        var orders = new OrderService(Stack.Http());

        var order = await orders.GetOrder(sale);
        Assert.Equal("Ada Lovelace", order.CustomerName);
        Assert.Equal("Completed", order.OrderStatus);
        Assert.Equal(2, order.ItemCount);
        Assert.Equal(2, (await orders.GetOrderList(org)).Count());
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByProduct((int)product)).GlobalId);
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByCustomer((int)customer)).GlobalId);
        Assert.Equal(parked, Assert.Single(await orders.GetOrderOpenList(org)).GlobalId);
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByOrderDate(org, Day.Date)).GlobalId);
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByOrderDateRange(org, Day.Date.AddDays(-1), Day.Date)).GlobalId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderDate(org, Day)).OrderItemId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderDateRange(org, Day, Day)).OrderItemId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderId(org, (int)saleId)).OrderItemId);
        Assert.Equal(2, (await orders.GetOrderItemList(org)).Count());
        Assert.Equal(product + 1, Assert.Single(await orders.GetOrderItemOpenList(org)).ProductId);
        Assert.Equal("Price changed", Assert.Single(await orders.GetOrderModificationHistoryListByOrderGlobalId(org, sale)).Description);
        Assert.Equal(new[] { "In Store", "Online" }, (await orders.GetOrderTypeList(org)).Select(t => t.OrderTypeName));

        Assert.Equal(quote, Assert.Single(await orders.GetQuoteListByRequestDateRange(org, Day, Day)).GlobalId);
        Assert.Equal(quote, Assert.Single(await orders.GetQuoteListByCustomerGlobalId(customerGlobalId)).GlobalId);
        Assert.Equal(4, Assert.Single(await orders.GetQuoteItemListByRequestDateRange(org, Day, Day)).Quantity);
        Assert.Equal("Ada", Assert.Single(await orders.GetQuoteRequestListByRequestDateRange(org, Day, Day)).CustomerName);
        Assert.Equal(3, Assert.Single(await orders.GetQuoteRequestItemListByRequestDateRange(org, Day, Day)).Quantity);

        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderList(org)).GlobalId);
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListByProduct((int)product)).GlobalId);
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListByCustomer((int)customer)).GlobalId);
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListBySalesOrderId((int)saleId)).GlobalId);
        Assert.Equal(line, Assert.Single(await orders.GetReturnOrderItemList(org)).OrderItemId);
        Assert.Equal(1, Assert.Single(await orders.GetReturnOrderItemListByReturnOrderId((int)retId)).Quantity);
        using (var db = Stack.Db())
            Assert.Equal(line, Assert.Single(new ReturnOrderItemDM(db).GetAllByCustomerId((int)customer)).OrderItemId);

        var receipt = Assert.Single(await orders.GetSalesOrderReceipt(sale));
        Assert.Equal((50m, 2, "Veil"), (receipt.OrderTotal.Value, receipt.Quantity.Value, receipt.ProductName));
        Assert.Equal(25m, Assert.Single(await orders.GetReturnOrderReceipt(ret)).ItemTotal);

        var cart = await orders.CreatePosOrder(new Cart { Order = new Order { OrderNote = "gift" }, Items = new() });
        Assert.Equal("gift", cart.Order.OrderNote);
        Assert.Contains("200", await orders.VoidOrder(order));
    }

    [Fact]
    public async Task SalesReportsAndChartsSumTheOrganizationsOrders()
    {
        int org = Stack.NewOrgId();
        long customer = Person("tblCustomer", org, "Grace", "Hopper");
        long employee = Person("tblEmployee", org, "Alan", "Turing");
        string a = Order(org, Day, 30m, customer: customer, employee: employee);
        Item(org, a, 7, 3, 30m);
        string b = Order(org, Day.AddHours(2), 20m, customer: customer, employee: employee);
        Item(org, b, 7, 1, 20m);
        Pay(org, a, 1, 30m, Day);
        Pay(org, b, 3, 15m, Day);
        Pay(org, b, 1, 5m, Day.AddDays(1));
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, OrderTotal, ReturnOrderStatusId, OrderProcessedDate, GlobalId) VALUES (@p0, 12, 1, @p1, UUID())", org, Day);
        Order(org, DateTime.Today.AddHours(1), 40m);
        string uri = "store-" + org;
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, IsStore, StoreUriName) VALUES (@p0, 1, @p1)", org, uri);
        Stack.Sql("INSERT INTO tblAppStoreLog (StoreUriName, CreatedDate) VALUES (@p0, @p1), (@p0, @p1), (@p0, @p2)", uri, DateTime.Today, Day);
        var orders = new OrderService(Stack.Http());
        var store = new StoreService(Stack.Http());
        DateTime from = Day.Date, to = Day.Date.AddDays(1);

        var sales = await orders.GetSalesReport(org, from, to);
        Assert.Equal(new[] { a, b }, sales.Select(s => s.GlobalId));
        Assert.Equal("Cash, Credit Card", sales.Last().PaymentMethod);
        Assert.Equal(12m, Assert.Single(await orders.GetReturnOrderReport(org, from, to)).OrderTotal);
        var daily = Assert.Single(await orders.GetSalesDailyReport(org, from, to));
        Assert.Equal((50m, 5m), (daily.OrderTotal, daily.OrderTax));
        Assert.Equal(3, (await orders.GetSalesAndPaymentDailyReport(org, from, to)).Count());
        Assert.Equal(new[] { 35m, 15m }, (await orders.GetSalesAndPaymentMonthlyReport(org, from, to)).Select(m => m.OrderTotal));
        var byEmployee = Assert.Single(await orders.GetEmployeeSalesReport(org, from, to));
        Assert.Equal(("Alan Turing", 2, 50m), (byEmployee.EmployeeName, byEmployee.OrderCount.Value, byEmployee.OrderTotal.Value));
        var byCustomer = Assert.Single(await orders.GetCustomerSalesReport(org, from, to));
        Assert.Equal(("Grace Hopper", 2), (byCustomer.CustomerName, byCustomer.OrderCount.Value));
        Assert.Equal(4, Assert.Single(await orders.GetProductSalesReport(org, from, to)).ItemCount);

        var chart = (await orders.GetChartDataForSalesHistoryLast30Days(org)).ToList();
        Assert.Equal(30, chart.Count);
        Assert.Equal((DateTime.Today.ToString("yyyy-MM-dd"), 40m), (chart.Last().Label, chart.Last().Value.Value));
        Assert.Equal(40m, chart.Sum(c => c.Value));
        var visits = (await store.GetChartDataForStoreLogLast30Days(org)).ToList();
        Assert.Equal((30, 2m), (visits.Count, visits.Sum(c => c.Value.Value)));
        Assert.Equal("2024-03-10", Assert.Single(await store.GetStoreVisitorReport(org, from, to)).GlobalId);
    }

    [Fact]
    public void ListsLeaveOutSoftDeletedRowsButDetailAndReceiptFindThem()
    {
        int org = Stack.NewOrgId();
        string kept = Order(org, Day, 10m);
        long keptLine = Item(org, kept, 7, 1, 10m);
        Item(org, kept, 9, 1, 5m, deleted: 1);
        string gone = Order(org, Day, 99m, deleted: 1);
        Item(org, gone, 7, 1, 99m);
        string bare = Order(org, Day, 1m);
        Stack.Sql("INSERT INTO tblQuote (OrganizationId, QuoteDate, GlobalId, IsDeleted) VALUES (@p0, @p1, UUID(), 1)", org, Day);
        using var db = Stack.Db();
        var dm = new OrderDM(db);

        Assert.Equal(new[] { bare, kept }, dm.GetAllByOrgId(org).Select(o => o.GlobalId));
        Assert.Equal(1, dm.GetByGlobalId(kept).ItemCount);
        Assert.Equal(gone, dm.GetByOrderId((int)Id("tblOrder", "OrderId", gone)).GlobalId);
        Assert.Equal(new[] { keptLine }, new OrderItemDM(db).GetAllByOrgId(org).Select(i => i.OrderItemId));
        Assert.Single(new ReceiptDM(db).GetOrderReceipt(kept));
        Assert.Equal(0, Assert.Single(new ReceiptDM(db).GetOrderReceipt(bare)).SalesOrderReceiptId);
        Assert.Empty(new QuoteDM(db).GetAllByOrgIdRequestDateRange(org, Day, Day));
        Assert.Equal(11m, new ReportDM(db).GetSalesReport(org, Day, Day).Sum(s => s.OrderTotal));
    }

    [Fact]
    public void DateRangesTakeTheWholeEndDayAndStatusesDecideWhatCounts()
    {
        int org = Stack.NewOrgId();
        string early = Order(org, Day.Date.AddDays(-1).AddHours(23), 1m);
        string late = Order(org, Day.Date.AddHours(23).AddMinutes(59), 2m);
        Order(org, Day.Date.AddDays(1), 4m);
        string voided = Order(org, Day, 8m, status: 3);
        Order(org, DateTime.Today.AddDays(-30), 16m);
        using var db = Stack.Db();
        var reports = new ReportDM(db);

        Assert.Equal(new[] { voided, late }, new OrderDM(db).GetAllByOrgIdOrderDate(org, Day).Select(o => o.GlobalId));
        Assert.Equal(3, new OrderDM(db).GetAllByOrgIdOrderDateRange(org, Day.AddDays(-1), Day.Date).Count);
        Assert.Equal(new[] { early, late }, reports.GetSalesReport(org, Day.AddDays(-1), Day.Date).Select(s => s.GlobalId));
        Assert.Equal(new[] { 1m, 2m }, reports.GetSalesDailyReport(org, Day.AddDays(-1), Day).Select(s => s.OrderTotal.Value));
        Assert.Equal(0m, reports.GetSalesDailyChartData(org).Sum(c => c.Value));
        Assert.Equal(new long[] { 1, 2, 4, 5 }, new OrderStatusDM(db).GetByAllForOrderList().Select(x => x.OrderStatusId).OrderBy(x => x));
        Assert.Equal(new long[] { 2, 4, 5 }, new OrderStatusDM(db).GetByAllForPOSOrderList().Select(x => x.OrderStatusId).OrderBy(x => x));
    }
}
