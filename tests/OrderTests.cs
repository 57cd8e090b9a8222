/*
 * Seeds order data with raw SQL and checks what the order, store and report services and the
 * data-model classes read back. The helpers insert rows keyed by fresh GUIDs and turn each GUID
 * back into its numeric key through `Id`, so every test builds its own rows under a new
 * organization id from `Stack.NewOrgId`. The service tests go through `Stack.Http()`, and the
 * data-model tests build classes over a context from `Stack.Db()`. The later tests check
 * soft-delete filtering, whole-day date ranges, and which order statuses reports count.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Tests;

/// <summary>Jobs 10 and 11: orders, quotes, returns and receipts; sales reports and charts.</summary>
public class OrderTests
{
    /// <summary>
    /// Fixed moment used as the processed date in most rows. Its 14:30 time of day lets the tests
    /// show that date filters compare whole days. `Day.Date` is midnight of the same day.
    /// </summary>
    private static readonly DateTime Day = new(2024, 3, 10, 14, 30, 0);

    /// <summary>
    /// Finds the numeric key of the row in `table` whose GlobalId matches, opening and disposing a
    /// context of its own on each call.
    /// </summary>
    private static long Id(string table, string key, string globalId)
    {
        using var db = Stack.Db();
        // EF Core maps a scalar `SqlQueryRaw` result from a column named Value, hence the alias.
        // `Single` throws when the GlobalId matches no row or more than one. Table and key names
        // are written into the SQL text, while the GlobalId goes in as a parameter.
        return db.Database.SqlQueryRaw<long>($"SELECT {key} AS Value FROM {table} WHERE GlobalId = @p0", globalId).AsEnumerable().Single();
    }

    /// <summary>Puts in an order (status 2 Completed unless told) and returns its GlobalId.</summary>
    private static string Order(int org, DateTime? processed, decimal total, long status = 2, long? customer = null, long? employee = null, int deleted = 0)
    {
        string g = Guid.NewGuid().ToString();
        // Tax is always a tenth of the total, and the order number is 100 plus the whole part of
        // the total. For example, 50m gives tax 5 and number 150. The report sums below depend on
        // this tax rule.
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, OrderStatusId, OrderProcessedDate, OrderTotal, OrderTax, CustomerId, AssignedToEmployeeId, IsDeleted, GlobalId, OrderNumber) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
            org, status, processed, total, total / 10, customer, employee, deleted, g, 100 + (int)total);
        return g;
    }

    /// <summary>
    /// Adds a line, always named 'Veil', to the order found by its GlobalId and returns the new
    /// OrderItemId.
    /// </summary>
    private static long Item(int org, string order, long product, int quantity, decimal total, int deleted = 0)
    {
        string g = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblOrderItem (OrderId, OrganizationId, ProductId, ProductName, Quantity, ItemTotal, IsDeleted, GlobalId) VALUES (@p0, @p1, @p2, 'Veil', @p3, @p4, @p5, @p6)",
            Id("tblOrder", "OrderId", order), org, product, quantity, total, deleted, g);
        return Id("tblOrderItem", "OrderItemId", g);
    }

    /// <summary>
    /// Records a payment against the order found by its GlobalId. The report test reads the method
    /// id back as a payment kind.
    /// </summary>
    private static void Pay(int org, string order, long method, decimal amount, DateTime date)
        => Stack.Sql("INSERT INTO tblPayment (OrderId, OrganizationId, PaymentMethodId, Amount, PaymentDate) VALUES (@p0, @p1, @p2, @p3, @p4)",
            Id("tblOrder", "OrderId", order), org, method, amount, date);

    private static long Person(string table, int org, string first, string last) => Person(table, org, first, last, out _);

    /// <summary>
    /// The key column is chosen from the table name: `tblCustomer` yields CustomerId, and any other
    /// table yields EmployeeId.
    /// </summary>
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
        // No item row backs this product id. Deriving it from the organization id keeps
        // product-based lookups apart from rows made by other tests.
        long product = org * 10L;
        string sale = Order(org, Day, 50m, customer: customer);
        long line = Item(org, sale, product, 2, 50m);
        // Status 1 with no processed date. The open-order lists expect this order alone, and
        // `product + 1` marks its line.
        string parked = Order(org, null, 20m, status: 1);
        Item(org, parked, product + 1, 1, 20m);
        long saleId = Id("tblOrder", "OrderId", sale);
        Stack.Sql("INSERT INTO tblOrderModificationHistory (OrderId, Description, CreatedDate, GlobalId) VALUES (@p0, 'Price changed', @p1, UUID())", saleId, Day);
        string ret = Guid.NewGuid().ToString(), outlet = Guid.NewGuid().ToString(), register = Guid.NewGuid().ToString();
        Stack.Sql("INSERT INTO tblOutlet (OrganizationId, Name, SalesTaxRate, PhysicalAddress, PhysicalCity, PhysicalStateCode, PhysicalPostalCode, PhysicalCountryCode, PhysicalPhoneNumber, TimeZoneCode, GlobalId) VALUES (@p0, 'Main', 0.1, '1 High St', 'Reno', 'NV', '89501', 'US', '555-0100', 'PST', @p1)", org, outlet);
        long outletId = Id("tblOutlet", "OutletId", outlet);
        Stack.Sql("INSERT INTO tblRegister (OrganizationId, Name, OutletId, SalesReceiptHeaderText, SalesReceiptFooterText, GlobalId) VALUES (@p0, 'Till 1', @p1, 'Hello', 'Bye', @p2)", org, outletId, register);
        long registerId = Id("tblRegister", "RegisterId", register);
        // The sale's id is passed once as @p1 and fills both SalesOrderId and OrderId. A single
        // item row follows, pointing at the sale's line.
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, SalesOrderId, OrderId, OpenRegisterId, CustomerId, OrderTotal, OrderDiscount, OrderNote, OrderSubTotal, OrderTax, OrderShipping, OrderTaxRate, CreatedBy, CreatedByName, CreatedDate, UpdatedBy, UpdatedDate, " +
            "ReturnOrderStatusId, ReturnOrderStatus, RegisterId, RegisterName, OutletId, OutletName, CustomerName, CustomerPhone, OrderNumber, AssignedToEmployeeId, AssignedToEmployeeName, RestockingFee, RestockingFeePercentage, OrderCreatedDate, OrderProcessedDate, GlobalId) " +
            "VALUES (@p0, @p1, @p1, 6, @p2, 25, 1, 'torn', 22, 2, 1, 0.1, 'u1', 'Uma', @p3, 'u2', @p3, 2, 'Refunded', @p4, 'Till 1', @p5, 'Main', 'Ada L', '555-0199', 901, 8, 'Bo', 2.5, 10, @p3, @p3, @p6)",
            org, saleId, customer, Day, registerId, outletId, ret);
        long retId = Id("tblReturnOrder", "ReturnOrderId", ret);
        Stack.Sql("INSERT INTO tblReturnOrderItem (ReturnOrderId, OrderItemId, ProductId, ProductCode, ProductName, ProductSku, Quantity, UnitPrice, ItemTotal, ItemNote, GlobalId) VALUES (@p0, @p1, @p2, 'C1', 'Veil', 'S1', 1, 25, 25, 'worn', UUID())", retId, line, product);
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
        // The sale has one line of quantity 2, so ItemCount sums line quantities rather than
        // counting lines.
        Assert.Equal(2, order.ItemCount);
        // Both the completed and the parked order are listed, so this list does not filter by
        // status.
        Assert.Equal(2, (await orders.GetOrderList(org)).Count());
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByProduct((int)product)).GlobalId);
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByCustomer((int)customer)).GlobalId);
        Assert.Equal(parked, Assert.Single(await orders.GetOrderOpenList(org)).GlobalId);
        // Midnight of the day still matches the 14:30 order, so only the date part counts.
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByOrderDate(org, Day.Date)).GlobalId);
        Assert.Equal(sale, Assert.Single(await orders.GetOrderListByOrderDateRange(org, Day.Date.AddDays(-1), Day.Date)).GlobalId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderDate(org, Day)).OrderItemId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderDateRange(org, Day, Day)).OrderItemId);
        Assert.Equal(line, Assert.Single(await orders.GetOrderItemListByOrderId(org, (int)saleId)).OrderItemId);
        Assert.Equal(2, (await orders.GetOrderItemList(org)).Count());
        // Only the parked order's line comes back, which the `product + 1` id shows.
        Assert.Equal(product + 1, Assert.Single(await orders.GetOrderItemOpenList(org)).ProductId);
        Assert.Equal("Price changed", Assert.Single(await orders.GetOrderModificationHistoryListByOrderGlobalId(org, sale)).Description);
        // Reference rows that do not belong to this organization, compared in the order returned.
        Assert.Equal(new[] { "In Store", "Online" }, (await orders.GetOrderTypeList(org)).Select(t => t.OrderTypeName));

        // The quote's QuoteDate is matched against the range given as request dates.
        Assert.Equal(quote, Assert.Single(await orders.GetQuoteListByRequestDateRange(org, Day, Day)).GlobalId);
        Assert.Equal(quote, Assert.Single(await orders.GetQuoteListByCustomerGlobalId(customerGlobalId)).GlobalId);
        Assert.Equal(4, Assert.Single(await orders.GetQuoteItemListByRequestDateRange(org, Day, Day)).Quantity);
        Assert.Equal("Ada", Assert.Single(await orders.GetQuoteRequestListByRequestDateRange(org, Day, Day)).CustomerName);
        Assert.Equal(3, Assert.Single(await orders.GetQuoteRequestItemListByRequestDateRange(org, Day, Day)).Quantity);

        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderList(org)).GlobalId);
        // The product lookup reaches the return through its item's ProductId. The sales-order
        // lookup goes through SalesOrderId.
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListByProduct((int)product)).GlobalId);
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListByCustomer((int)customer)).GlobalId);
        Assert.Equal(ret, Assert.Single(await orders.GetReturnOrderListBySalesOrderId((int)saleId)).GlobalId);
        Assert.Equal(line, Assert.Single(await orders.GetReturnOrderItemList(org)).OrderItemId);
        Assert.Equal(1, Assert.Single(await orders.GetReturnOrderItemListByReturnOrderId((int)retId)).Quantity);
        // Calls the data model directly on its own context, disposed once the assertion ends.
        using (var db = Stack.Db())
            Assert.Equal(line, Assert.Single(new ReturnOrderItemDM(db).GetAllByCustomerId((int)customer)).OrderItemId);

        // The sale has one line, so the receipt has one row, carrying the order total beside the
        // line's quantity and name.
        var receipt = Assert.Single(await orders.GetSalesOrderReceipt(sale));
        Assert.Equal((50m, 2, "Veil"), (receipt.OrderTotal.Value, receipt.Quantity.Value, receipt.ProductName));
        // `Assert.Equivalent` checks only the members listed here. The receipt row joins the
        // return order, its single item, and the outlet and register rows for tax rate, address
        // and header and footer text. OrderCreatedBy and its name repeat the return's CreatedBy
        // fields, and UtcOffset is null.
        Assert.Equivalent(new
        {
            ReturnOrderId = retId, OrderId = saleId, OpenRegisterId = 6L, ReturnOrderStatusId = 2L, ReturnOrderStatus = "Refunded",
            CustomerId = customer, OrderDiscount = 1m, OrderNote = "torn", OrderSubTotal = 22m, OrderTax = 2m,
            OrderShipping = 1m, OrderTotal = 25m, CreatedBy = "u1", CreatedDate = Day, UpdatedBy = "u2", UpdatedDate = Day,
            OrderTaxRate = 0.1m, GlobalId = ret, OrganizationId = (long)org, RegisterId = registerId, RegisterName = "Till 1",
            OutletId = outletId, OutletName = "Main", CustomerName = "Ada L", OrderProcessedDate = Day, CustomerPhone = "555-0199",
            ItemCount = 1, OrderNumber = 901L, AssignedToEmployeeId = 8L, AssignedToEmployeeName = "Bo", RestockingFee = 2.5m,
            RestockingFeePercentage = 10m, SalesTaxRate = 0.1m, PhysicalAddress = "1 High St", PhysicalCity = "Reno",
            PhysicalStateCode = "NV", PhysicalPostalCode = "89501", PhysicalCountryCode = "US", PhysicalPhoneNumber = "555-0100",
            SalesReceiptHeaderText = "Hello", SalesReceiptFooterText = "Bye", ProductId = product, ProductCode = "C1", ProductName = "Veil",
            ProductSku = "S1", Quantity = 1, UnitPrice = 25m, ItemTotal = 25m, ItemNote = "worn", UtcOffset = (double?)null,
            TimeZoneCode = "PST", OrderCreatedDate = Day, OrderCreatedBy = "u1", OrderCreatedByName = "Uma"
        }, Assert.Single(await orders.GetReturnOrderReceipt(ret)));
    }

    [Fact]
    public async Task SalesReportsAndChartsSumTheOrganizationsOrders()
    {
        int org = Stack.NewOrgId();
        long customer = Person("tblCustomer", org, "Grace", "Hopper");
        long employee = Person("tblEmployee", org, "Alan", "Turing");
        string gown = Guid.NewGuid().ToString();
        // A real item row, so the product report can join its SKU, name and code.
        Stack.Sql("INSERT INTO tblItem (OrganizationId, Name, Sku, Code, GlobalId) VALUES (@p0, 'Gown', 'G-1', 'C7', @p1)", org, gown);
        long product = Id("tblItem", "ItemId", gown);
        // Order a is worth 30 (3 units, tax 3) and order b is worth 20 (1 unit, tax 2) two hours
        // later. Both fall on `Day` with the same customer and employee.
        string a = Order(org, Day, 30m, customer: customer, employee: employee);
        Item(org, a, product, 3, 30m);
        string b = Order(org, Day.AddHours(2), 20m, customer: customer, employee: employee);
        Item(org, b, product, 1, 20m);
        // The payment methods on `Day` are 1 for 20, 2 for 10, 3 for 12 and 4 for 3. The report
        // asserts read these back as cash, check, credit card and debit card. The method 5 payment
        // of 5 falls on the next day, as gift card.
        Pay(org, a, 1, 20m, Day);
        Pay(org, a, 2, 10m, Day);
        Pay(org, b, 3, 12m, Day);
        Pay(org, b, 4, 3m, Day);
        Pay(org, b, 5, 5m, Day.AddDays(1));
        string ret = Guid.NewGuid().ToString();
        // A return worth 12 with tax 1.2, one item of quantity 2, and a method 1 payment of 12 on
        // `Day`.
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, OrderTotal, OrderTax, ReturnOrderStatusId, ReturnOrderStatus, OpenRegisterId, CustomerId, RegisterId, RegisterName, OutletId, OutletName, " +
            "CustomerName, OrderNumber, AssignedToEmployeeId, AssignedToEmployeeName, OrderProcessedDate, GlobalId) VALUES (@p0, 12, 1.2, 1, 'Refunded', 6, @p1, 4, 'Till', 3, 'Main', 'Grace H', 77, @p2, 'Alan', @p3, @p4)",
            org, customer, employee, Day, ret);
        long retId = Id("tblReturnOrder", "ReturnOrderId", ret);
        Stack.Sql("INSERT INTO tblReturnOrderItem (ReturnOrderId, ProductId, Quantity, ItemTotal) VALUES (@p0, @p1, 2, 12)", retId, product);
        Stack.Sql("INSERT INTO tblPayment (ReturnOrderId, OrganizationId, PaymentMethodId, Amount, PaymentDate) VALUES (@p0, @p1, 1, 12, @p2)", retId, org, Day);
        // Placed today, outside `from`..`to` but inside the 30-day chart window.
        Order(org, DateTime.Today.AddHours(1), 40m);
        string uri = "store-" + org;
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, IsStore, StoreUriName) VALUES (@p0, 1, @p1)", org, uri);
        // Two log rows today feed the visit chart. The detailed row below is dated `Day`, so only
        // the visitor report for `from`..`to` sees it.
        Stack.Sql("INSERT INTO tblAppStoreLog (StoreUriName, CreatedDate) VALUES (@p0, @p1), (@p0, @p1)", uri, DateTime.Today);
        Stack.Sql("INSERT INTO tblAppStoreLog (StoreUriName, CreatedDate, AppVersion, Uri, Domain, IP, City, Region, CountryCode, TimeZone, UTCOffset, Currency, IPVersion, UserOrgId) " +
            "VALUES (@p0, @p1, '7.1', '/gowns', 'shop.test', '127.0.0.9', 'Reno', 'NV', 'US', 'America/Los_Angeles', '-08:00', 'USD', 'IPv4', 12)", uri, Day);
        var orders = new OrderService(Stack.Http());
        var store = new StoreService(Stack.Http());
        DateTime from = Day.Date, to = Day.Date.AddDays(1);

        var sales = await orders.GetSalesReport(org, from, to);
        // Only orders a and b are in range. The return and today's order stay out.
        Assert.Equal(new[] { a, b }, sales.Select(s => s.GlobalId));
        // Order b's methods 3, 4 and 5 are joined by ", ", and the next-day payment is included.
        Assert.Equal("Credit Card, Debit Card, Gift Card", sales.Last().PaymentMethod);
        Assert.Equivalent(new
        {
            GlobalId = ret, OrderId = retId, OpenRegisterId = 6L, ReturnOrderStatusId = 1L, ReturnOrderStatus = "Refunded", CustomerId = customer,
            OrderTotal = 12m, OrderTax = 1.2m, RegisterId = 4L, RegisterName = "Till", OutletId = 3L, OutletName = "Main", CustomerName = "Grace H",
            OrderProcessedDate = Day, ItemCount = 2, OrderNumber = 77L, AssignedToEmployeeId = employee, AssignedToEmployeeName = "Alan", PaymentMethod = "Cash"
        }, Assert.Single(await orders.GetReturnOrderReport(org, from, to)));
        var daily = Assert.Single(await orders.GetSalesDailyReport(org, from, to));
        // The single day row has GlobalId holding the date as text. Tax 5 = 3 + 2, total 50 = 30 +
        // 20, and items 4 = 3 + 1.
        Assert.Equal(("2024-03-10", Day.Date, 2, 5m, 50m, 4), (daily.GlobalId, daily.OrderDate.Value, daily.OrderCount.Value, daily.OrderTax.Value, daily.OrderTotal.Value, daily.OrderItemCount.Value));
        // One row per calendar day from `from` through `to + 1`, with zero rows kept. For `Day`,
        // PaymentTotal 45 = 20 + 10 + 12 + 3. The return's method 1 payment of 12 adds neither to
        // that total nor to cash 20. The next day shows only the gift card 5.
        Assert.Equal(new[] { (Day.Date, 50m, 12m, 45m, 20m, 10m, 12m, 3m, 0m), (to, 0m, 0m, 5m, 0m, 0m, 0m, 0m, 5m), (to.AddDays(1), 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m) },
            (await orders.GetSalesAndPaymentDailyReport(org, from, to.AddDays(1))).Select(d => (d.Date, d.OrderTotal, d.ReturnOrderTotal, d.PaymentTotal,
                d.PaymentCash, d.PaymentCheck, d.PaymentCreditCard, d.PaymentDebitCard, d.PaymentGiftCard)));
        // One row per month touched by the range, so April appears with zeros. March's
        // PaymentTotal 50 = 45 + 5 spans both days.
        Assert.Equal(new[] { (2024, 3, 50m, 12m, 50m, 20m, 10m, 12m, 3m, 5m), (2024, 4, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m) },
            (await orders.GetSalesAndPaymentMonthlyReport(org, from, from.AddMonths(1))).Select(m => (m.Year, m.MonthNumber, m.OrderTotal, m.ReturnOrderTotal,
                m.PaymentTotal, m.PaymentCash, m.PaymentCheck, m.PaymentCreditCard, m.PaymentDebitCard, m.PaymentGiftCard)));
        var byEmployee = Assert.Single(await orders.GetEmployeeSalesReport(org, from, to));
        // The employee's first and last names are joined by a space. OrderCount 2 and total 50
        // cover orders a and b.
        Assert.Equal(("Alan Turing", 2, 50m), (byEmployee.EmployeeName, byEmployee.OrderCount.Value, byEmployee.OrderTotal.Value));
        var byCustomer = Assert.Single(await orders.GetCustomerSalesReport(org, from, to));
        Assert.Equal(("Grace Hopper", 2), (byCustomer.CustomerName, byCustomer.OrderCount.Value));
        // ItemCount 4 sums the quantities 3 + 1, and ItemAmount 50 sums the two line totals.
        Assert.Equivalent(new { GlobalId = gown, ProductId = product, ProductSku = "G-1", ProductName = "Gown", ProductCode = "C7", ItemCount = 4, ItemAmount = 50m },
            Assert.Single(await orders.GetProductSalesReport(org, from, to)));

        var chart = (await orders.GetChartDataForSalesHistoryLast30Days(org)).ToList();
        // The chart has one point per day for the 30 days ending today. Only today's 40 order
        // lands in it.
        Assert.Equal(30, chart.Count);
        Assert.Equal((DateTime.Today.ToString("yyyy-MM-dd"), 40m), (chart.Last().Label, chart.Last().Value.Value));
        Assert.Equal(40m, chart.Sum(c => c.Value));
        var visits = (await store.GetChartDataForStoreLogLast30Days(org)).ToList();
        // The two logs from today give 30 points summing to 2. The log dated `Day` falls outside
        // the window.
        Assert.Equal((30, 2m), (visits.Count, visits.Sum(c => c.Value.Value)));
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-GB");
        var visit = Assert.Single(await store.GetStoreVisitorReport(org, from, to));
        // GlobalId is built from a prefix and AppStoreLogId. The integer UserOrgId comes back as
        // text, and CreatedBy stays null.
        Assert.Equivalent(new
        {
            GlobalId = "AppStoreLog-" + visit.AppStoreLogId, AppVersion = "7.1", StoreUriName = uri, Uri = "/gowns", Domain = "shop.test", IP = "127.0.0.9",
            City = "Reno", Region = "NV", CountryCode = "US", TimeZone = "America/Los_Angeles", UTCOffset = "-08:00", Currency = "USD", CreatedDate = Day,
            CreatedBy = (string)null, IPVersion = "IPv4", UserOrgId = "12"
        }, visit);
    }

    [Fact]
    public void ListsLeaveOutSoftDeletedRowsButDetailAndReceiptFindThem()
    {
        int org = Stack.NewOrgId();
        // The kept order has a live 10 line and a deleted 5 line. The gone order is deleted
        // itself, though its line is not. The bare order has no lines.
        string kept = Order(org, Day, 10m);
        long keptLine = Item(org, kept, 7, 1, 10m);
        Item(org, kept, 9, 1, 5m, deleted: 1);
        string gone = Order(org, Day, 99m, deleted: 1);
        Item(org, gone, 7, 1, 99m);
        string bare = Order(org, Day, 1m);
        Stack.Sql("INSERT INTO tblQuote (OrganizationId, QuoteDate, GlobalId, IsDeleted) VALUES (@p0, @p1, UUID(), 1)", org, Day);
        using var db = Stack.Db();
        var dm = new OrderDM(db);

        // Neither the deleted order nor its undeleted line shows up in the lists.
        Assert.Equal(new[] { bare, kept }, dm.GetAllByOrgId(org).Select(o => o.GlobalId));
        // ItemCount 1 leaves out the deleted line's quantity.
        Assert.Equal(1, dm.GetByGlobalId(kept).ItemCount);
        // A lookup by id still returns the deleted order.
        Assert.Equal(gone, dm.GetByOrderId((int)Id("tblOrder", "OrderId", gone)).GlobalId);
        Assert.Equal(new[] { keptLine }, new OrderItemDM(db).GetAllByOrgId(org).Select(i => i.OrderItemId));
        Assert.Single(new ReceiptDM(db).GetOrderReceipt(kept));
        // An order with no lines still yields one receipt row, with SalesOrderReceiptId 0.
        Assert.Equal(0, Assert.Single(new ReceiptDM(db).GetOrderReceipt(bare)).SalesOrderReceiptId);
        Assert.Empty(new QuoteDM(db).GetAllByOrgIdRequestDateRange(org, Day, Day));
        // 11 = 10 + 1: the gone order's 99 is left out. A range that starts and ends at 14:30
        // still covers orders at 14:30.
        Assert.Equal(11m, new ReportDM(db).GetSalesReport(org, Day, Day).Sum(s => s.OrderTotal));
    }

    [Fact]
    public void DateRangesTakeTheWholeEndDayAndStatusesDecideWhatCounts()
    {
        int org = Stack.NewOrgId();
        // The orders fall at 23:00 the day before (1), 23:59 on `Day` (2), midnight after (4),
        // voided status 3 (8), and 30 days before today (16). Each total is distinct, so sums show
        // which orders were counted.
        string early = Order(org, Day.Date.AddDays(-1).AddHours(23), 1m);
        string late = Order(org, Day.Date.AddHours(23).AddMinutes(59), 2m);
        Order(org, Day.Date.AddDays(1), 4m);
        string voided = Order(org, Day, 8m, status: 3);
        Order(org, DateTime.Today.AddDays(-30), 16m);
        Pay(org, late, 1, 2m, Day);
        Pay(org, voided, 1, 8m, Day);
        Stack.Sql("INSERT INTO tblReturnOrder (OrganizationId, OrderTotal, OrderProcessedDate, IsDeleted, GlobalId) VALUES (@p0, 9, @p1, 1, UUID())", org, Day);
        using var db = Stack.Db();
        var reports = new ReportDM(db);

        // Both orders on the date come back whatever their status. The 23:59 order proves the
        // 14:30 argument stands for the whole day.
        Assert.Equal(new[] { voided, late }, new OrderDM(db).GetAllByOrgIdOrderDate(org, Day).Select(o => o.GlobalId));
        // Count 3 covers early, late and voided. An end of `Day.Date` reaches 23:59 of that day
        // but not the next midnight.
        Assert.Equal(3, new OrderDM(db).GetAllByOrgIdOrderDateRange(org, Day.AddDays(-1), Day.Date).Count);
        // The same range in the sales report drops the status 3 order.
        Assert.Equal(new[] { early, late }, reports.GetSalesReport(org, Day.AddDays(-1), Day.Date).Select(s => s.GlobalId));
        Assert.Equal(new[] { 1m, 2m }, reports.GetSalesDailyReport(org, Day.AddDays(-1), Day).Select(s => s.OrderTotal.Value));
        // The order 30 days back falls outside the 30-day window, and every other row is in 2024,
        // so the sum is 0.
        Assert.Equal(0m, reports.GetSalesDailyChartData(org).Sum(c => c.Value));
        // Only the late order counts. The deleted return gives 0, and the voided order's payment
        // of 8 is left out of PaymentTotal.
        Assert.Equal((2m, 0m, 2m), reports.GetSalesAndPaymentDailyReport(org, Day, Day).Select(d => (d.OrderTotal, d.ReturnOrderTotal, d.PaymentTotal)).Single());
        Assert.Equal(new long[] { 1, 2, 4, 5 }, new OrderStatusDM(db).GetByAllForOrderList().Select(x => x.OrderStatusId).OrderBy(x => x));
        // Status 1 appears in the order-list set but not the POS set. Status 3 appears in neither.
        Assert.Equal(new long[] { 2, 4, 5 }, new OrderStatusDM(db).GetByAllForPOSOrderList().Select(x => x.OrderStatusId).OrderBy(x => x));
    }
}
