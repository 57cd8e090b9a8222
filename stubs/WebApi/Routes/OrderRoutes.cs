/*
 * Maps the order, quote, return, receipt, chart and report routes onto data-model classes, each
 * built per request on the injected CDBDataContext, and maps fourteen function-app POST names that
 * return the JSON body unchanged. Query dates go through D, which parses with the current culture.
 * Choices such as type or charttype go through Is, an ordinal case-insensitive match in which a
 * missing value matches nothing. The checks run in order, so /api/order with both OrderDate and
 * type=product returns the date list. The two chart routes fall back differently: the ?id form
 * gives sales unless charttype is storeloglast30days, while the path form gives the store log
 * unless charttype is saleshistorylast30days.
 */
using System.Globalization;
using System.Text.Json;
using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>OrderService: orders, quotes, returns, receipts, sales reports and charts; StoreService's
    /// store-log chart and visitor report.</summary>
    public static void MapOrder(WebApplication app)
    {
        // OrderService sends dates as ToShortDateString(), in its current culture; StoreService in
        // the sortable form, which parses in any culture.
        static DateTime D(string value) => DateTime.Parse(value, CultureInfo.CurrentCulture);
        static bool Is(string value, string literal) => string.Equals(value, literal, StringComparison.OrdinalIgnoreCase);

        app.MapGet("/api/order/{GlobalId}", (string GlobalId, CDBDataContext db) =>
            new OrderDM(db).GetByGlobalId(GlobalId) is { } order ? Results.Ok(order) : Results.NotFound());
        // Without a type the order list is picked by the date keys it was sent.
        app.MapGet("/api/order", (int id, string type, string OrderDate, string StartDate, string EndDate, CDBDataContext db) =>
        {
            var dm = new OrderDM(db);
            if (OrderDate != null) return dm.GetAllByOrgIdOrderDate(id, D(OrderDate));
            if (StartDate != null) return dm.GetAllByOrgIdOrderDateRange(id, D(StartDate), D(EndDate));
            if (Is(type, "product")) return dm.GetAllByProductId(id);
            if (Is(type, "customer")) return dm.GetAllByCustomerId(id);
            if (Is(type, "allopen")) return dm.GetAllOpenByOrgId(id);
            return dm.GetAllByOrgId(id);
        });
        app.MapGet("/api/orderitem", (int id, string type, string OrderDate, string StartDate, string EndDate, int? OrderID, CDBDataContext db) =>
        {
            var dm = new OrderItemDM(db);
            if (Is(type, "orderdate")) return dm.GetAllByOrgIdOrderDate(id, D(OrderDate));
            if (Is(type, "orderdaterange")) return dm.GetAllByOrgIdOrderDateRange(id, D(StartDate), D(EndDate));
            if (Is(type, "orderid")) return dm.GetAllByOrderId(OrderID ?? 0);
            if (Is(type, "allopen")) return dm.GetAllOpenByOrgId(id);
            return dm.GetAllByOrgId(id);
        });
        app.MapGet("/api/OrderType/{OrganizationId}", (int OrganizationId, CDBDataContext db) => new OrderTypeDM(db).GetAllByOrgId(OrganizationId));
        app.MapGet("/api/ordermodificationhistory", (string OrderGlobalId, CDBDataContext db) =>
            new OrderModificationHistoryDM(db).GetAllByOrderGlobalId(OrderGlobalId));

        app.MapGet("/api/quoterequest", (int id, string StartDate, string EndDate, CDBDataContext db) =>
            new QuoteRequestDM(db).GetAllByOrgIdRequestDateRange(id, D(StartDate), D(EndDate)));
        app.MapGet("/api/quoterequestitem", (int id, string StartDate, string EndDate, CDBDataContext db) =>
            new QuoteRequestItemDM(db).GetAllByOrgIdRequestDateRange(id, D(StartDate), D(EndDate)));
        // id is an organization id with a date range, or a customer's GlobalId with type=customer.
        app.MapGet("/api/quote", (string id, string type, string StartDate, string EndDate, CDBDataContext db) =>
            Is(type, "customer") ? new QuoteDM(db).GetAllByCustomerGlobalId(id)
                : new QuoteDM(db).GetAllByOrgIdRequestDateRange(int.Parse(id), D(StartDate), D(EndDate)));
        app.MapGet("/api/quoteitem", (int id, string StartDate, string EndDate, CDBDataContext db) =>
            new QuoteItemDM(db).GetAllByOrgIdRequestDateRange(id, D(StartDate), D(EndDate)));

        app.MapGet("/api/returnorder", (int id, string type, CDBDataContext db) =>
        {
            var dm = new ReturnOrderDM(db);
            if (Is(type, "product")) return dm.GetAllByProductId(id);
            if (Is(type, "customer")) return dm.GetAllByCustomerId(id);
            if (Is(type, "salesorder")) return dm.GetAllBySalesOrderId(id);
            return dm.GetAllByOrgId(id);
        });
        app.MapGet("/api/returnorderitem", (int id, string type, CDBDataContext db) =>
            Is(type, "returnorder") ? new ReturnOrderItemDM(db).GetAllByReturnOrderId(id) : new ReturnOrderItemDM(db).GetAllByOrgId(id));

        app.MapGet("/api/SalesOrderReceipt/{GlobalId}", (string GlobalId, CDBDataContext db) => new ReceiptDM(db).GetOrderReceipt(GlobalId));
        app.MapGet("/api/ReturnOrderReceipt/{GlobalId}", (string GlobalId, CDBDataContext db) => new ReceiptDM(db).GetReturnOrderReceipt(GlobalId));

        // The sales chart sends the organization as ?id, the store-log chart in the path.
        app.MapGet("/api/chart", (int id, string charttype, CDBDataContext db) =>
            Is(charttype, "storeloglast30days") ? new ReportDM(db).GetStoreLogDailyChartData(id) : new ReportDM(db).GetSalesDailyChartData(id));
        app.MapGet("/api/chart/{OrganizationId}", (int OrganizationId, string charttype, CDBDataContext db) =>
            Is(charttype, "saleshistorylast30days") ? new ReportDM(db).GetSalesDailyChartData(OrganizationId) : new ReportDM(db).GetStoreLogDailyChartData(OrganizationId));

        app.MapGet("/api/salesreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetSalesReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/returnorderreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetReturnOrderReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/salesdailyreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetSalesDailyReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/salesandpaymentdailyreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetSalesAndPaymentDailyReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/salesandpaymentmonthlyreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetSalesAndPaymentMonthlyReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/employeesalesreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetEmployeeSalesReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/customersalesreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetCustomerSalesReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/productsalesreport", (int id, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetProductSalesReport(id, D(startdatetime), D(enddatetime)));
        app.MapGet("/api/storevisitorreport/{OrganizationId}", (int OrganizationId, string startdatetime, string enddatetime, CDBDataContext db) =>
            new ReportDM(db).GetStoreVisitorReport(OrganizationId, D(startdatetime), D(enddatetime)));

        // Function-app calls that write orders, returns and quotes: no data model serves them, so
        // each answers the body it was sent.
        foreach (var name in new[] { "htCreateQuote", "htUpdateQuoteRequestStatus", "htUpdateQuoteStatus", "htCreatePosOrder",
                     "htCreatePosOrderWithPayment", "htConvertQuoteToOrder", "htAddCustomerToOrder", "htAddCustomerToReturnOrder",
                     "htVoidOrder", "htCreatePosReturnOrderWithRefund", "htVoidReturnOrder", "htUpdateOrderDate",
                     "htUpdateOrderIsIncome", "htCreateQuoteFromOrder" })
            app.MapPost("/api/" + name, (JsonElement body) => body);
    }
}
