/*
 * Declares the asynchronous contract for orders, order items, quotes, quote requests, return
 * orders, reports and receipts. Reads are keyed by an organization id, by a single product,
 * customer, order or sales-order id, by a global id string, or by a date or date range. Of the
 * writes, eleven take a model as Body and return a task of string, while the three POS methods
 * take a Cart and return a Cart.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IOrderService
    {
        /// <summary>
        /// Single-order lookup uses the string GlobalId, while the list lookups below use integer
        /// ids, so a caller needs the global id string to fetch one order.
        /// </summary>
        Task<BrideRen.Models.Order> GetOrder(string GlobalId);
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderListByProduct(int ProductId);
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderListByCustomer(int CustomerId);
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderOpenList(int OrganizationId);
        /// <summary>
        /// The single-date methods take one DateTime, and the range versions below take StartDate
        /// and EndDate as separate values; the signature does not say whether EndDate is inclusive.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderListByOrderDate(int OrganizationId, DateTime SelectedDate);
        Task<IEnumerable<BrideRen.Models.OrderItem>> GetOrderItemListByOrderDate(int OrganizationId, DateTime SelectedDate);
        /// <summary>
        /// Unlike the product and customer order lookups, this item lookup takes both the
        /// organization id and the order id.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.OrderItem>> GetOrderItemListByOrderId(int OrganizationId, int OrderId);
        Task<IEnumerable<BrideRen.Models.Order>> GetOrderListByOrderDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.OrderItem>> GetOrderItemListByOrderDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.OrderItem>> GetOrderItemList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.OrderItem>> GetOrderItemOpenList(int OrganizationId);
        /// <summary>
        /// The four quote methods from here share one signature, an organization id plus StartDate
        /// and EndDate, but return request, request item, quote and quote item rows respectively.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.QuoteRequest>> GetQuoteRequestListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.QuoteRequestItem>> GetQuoteRequestItemListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.Quote>> GetQuoteListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<BrideRen.Models.QuoteItem>> GetQuoteItemListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate);
        /// <summary>
        /// Keyed by a customer global id string, not by the integer customer id used in the order
        /// and return-order customer lookups.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.Quote>> GetQuoteListByCustomerGlobalId(string CustomerGlobalId);
        Task<IEnumerable<BrideRen.Models.ReturnOrder>> GetReturnOrderList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.ReturnOrder>> GetReturnOrderListByProduct(int ProductId);
        Task<IEnumerable<BrideRen.Models.ReturnOrder>> GetReturnOrderListByCustomer(int CustomerId);
        /// <summary>
        /// Ties return orders to the integer id of a sales order.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.ReturnOrder>> GetReturnOrderListBySalesOrderId(int SalesOrderId);
        Task<IEnumerable<BrideRen.Models.ReturnOrderItem>> GetReturnOrderItemList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.ReturnOrderItem>> GetReturnOrderItemListByReturnOrderId(int ReturnOrderId);
        /// <summary>
        /// Takes only an organization id; the 30-day window is named in the method and is not
        /// passed in.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.ChartDataItem>> GetChartDataForSalesHistoryLast30Days(int OrganizationId);
        /// <summary>
        /// The report methods from here take an organization id and a start and end DateTime, and
        /// each returns rows of its own report model.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.SalesReport>> GetSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.ReturnOrderReport>> GetReturnOrderReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.SalesDailyReport>> GetSalesDailyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.SalesAndPaymentDailyReport>> GetSalesAndPaymentDailyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.SalesAndPaymentMonthlyReport>> GetSalesAndPaymentMonthlyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.EmployeeSalesReport>> GetEmployeeSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.CustomerSalesReport>> GetCustomerSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        Task<IEnumerable<BrideRen.Models.ProductSalesReport>> GetProductSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
        /// <summary>
        /// Receipt lookups take a global id string and return a sequence, not a single receipt
        /// object.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.SalesOrderReceipt>> GetSalesOrderReceipt(string pSalesOrderGlobalId);
        Task<IEnumerable<BrideRen.Models.ReturnOrderReceipt>> GetReturnOrderReceipt(string pReturnOrderGlobalId);
        /// <summary>
        /// Takes a CartQuote body and reports the outcome as a string.
        /// </summary>
        Task<string> CreateQuote(BrideRen.Models.CartQuote Body);
        Task<string> UpdateQuoteRequestStatus(BrideRen.Models.QuoteRequest Body);
        Task<string> UpdateQuoteStatus(BrideRen.Models.Quote Body);
        Task<IEnumerable<BrideRen.Models.OrderType>> GetOrderTypeList(int OrganizationId);
        /// <summary>
        /// These POS methods return a Cart rather than a status string, so the caller receives a
        /// Cart value back.
        /// </summary>
        Task<BrideRen.Models.Cart> CreatePosOrder(BrideRen.Models.Cart Body);
        Task<BrideRen.Models.Cart> CreatePosOrderWithPayment(BrideRen.Models.Cart Body);
        Task<BrideRen.Models.Cart> CreatePosReturnOrderWithRefund(BrideRen.Models.Cart Body);
        /// <summary>
        /// ConvertQuoteToOrder and CreateQuoteFromOrder both take a Quote body and both return a
        /// string.
        /// </summary>
        Task<string> ConvertQuoteToOrder(BrideRen.Models.Quote Body);
        Task<string> AddCustomerForOrder(BrideRen.Models.Order Body);
        Task<string> AddCustomerForReturnOrder(BrideRen.Models.ReturnOrder Body);
        /// <summary>
        /// Voids take the whole Order or ReturnOrder body, not just an id.
        /// </summary>
        Task<string> VoidOrder(BrideRen.Models.Order Body);
        Task<string> VoidReturnOrder(BrideRen.Models.ReturnOrder Body);
        Task<string> UpdateOrderDate(BrideRen.Models.Order Body);
        Task<string> UpdateOrderIsIncome(BrideRen.Models.Order Body);
        Task<string> CreateQuoteFromOrder(BrideRen.Models.Quote Body);
        /// <summary>
        /// Needs both an organization id and the order's global id string.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.OrderModificationHistory>> GetOrderModificationHistoryListByOrderGlobalId(int OrganizationId, String OrderGlobalId);
    }
}
