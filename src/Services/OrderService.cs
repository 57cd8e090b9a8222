/*
 * Wraps order, order item, quote, return order, receipt and sales report endpoints as typed async
 * calls over one HttpClient. Read calls build a GET URL on WebApiBaseUri and turn the JSON body
 * into a model or model array. Write calls POST the model as JSON to FunctionBaseUri, with
 * FunctionKey in the code query parameter. No state is kept between calls beyond the client and
 * the base addresses, so the methods can be called in any order. Dates go out through
 * ToShortDateString, so the query text follows the current culture and carries no time of day.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Json;
using BrideRen.Models;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Options;
using System.Buffers.Text;

namespace BrideRen.Services;

/// <summary>
/// Every method hands its work straight to the HTTP client, with no caching, retry or argument
/// checks. List reads return the deserialized array, typed as IEnumerable.
/// </summary>
public class OrderService: BaseService, IOrderService
{
    /// <summary>
    /// The client is passed on to BaseService; this class keeps no fields of its own.
    /// </summary>
    public OrderService(HttpClient httpClient) : base(httpClient)
    {
    }

    /// <summary>
    /// GetFromJsonAsync throws HttpRequestException when the status is not a success code. It
    /// returns null when the body is the JSON literal null, so callers get either an exception or a
    /// possibly null Order. GlobalId is placed in the path exactly as given.
    /// </summary>
    public async Task<Order> GetOrder(string GlobalId)
    {
        return await httpClient.GetFromJsonAsync<Order>($"{WebApiBaseUri}/api/order/{GlobalId}");
    }

    /// <summary>
    /// The id query parameter is shared across the list calls and type says how to read it. Here id
    /// is the organization; the product and customer variants below put a product or customer id in
    /// the same slot and differ only in type.
    /// </summary>
    public async Task<IEnumerable<Order>> GetOrderList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={OrganizationId}&type=all");
    }

    public async Task<IEnumerable<Order>> GetOrderListByProduct(int ProductId)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={ProductId}&type=product");
    }

    public async Task<IEnumerable<Order>> GetOrderListByCustomer(int CustomerId)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={CustomerId}&type=customer");
    }

    /// <summary>
    /// Same endpoint and id meaning as GetOrderList; only type=allopen differs, and the client does
    /// no filtering of its own, so which orders count as open is decided by the endpoint.
    /// </summary>
    public async Task<IEnumerable<Order>> GetOrderOpenList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={OrganizationId}&type=allopen");
    }

    /// <summary>
    /// Unlike the order-item variant below, this query sends no type value, only id and OrderDate.
    /// ToShortDateString drops the time, so a DateTime at 17:45 on a given day sends just that day.
    /// The format follows the current culture, for example month/day/year under en-US but
    /// day/month/year under en-GB.
    /// </summary>
    public async Task<IEnumerable<Order>> GetOrderListByOrderDate(int OrganizationId, DateTime OrderDate)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={OrganizationId}&OrderDate={OrderDate.ToShortDateString()}");
    }

    public async Task<IEnumerable<OrderItem>> GetOrderItemListByOrderDate(int OrganizationId, DateTime OrderDate)
    {
        return await httpClient.GetFromJsonAsync<OrderItem[]>($"{WebApiBaseUri}/api/orderitem?id={OrganizationId}&type=orderdate&OrderDate={OrderDate.ToShortDateString()}");
    }

    /// <summary>
    /// Both ends are sent as date-only strings, so any time of day on StartDate or EndDate is lost
    /// before the request. Whether the end day is included is left to the endpoint, and EndDate
    /// before StartDate is not checked here.
    /// </summary>
    public async Task<IEnumerable<Order>> GetOrderListByOrderDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<Order[]>($"{WebApiBaseUri}/api/order?id={OrganizationId}&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }

    public async Task<IEnumerable<OrderItem>> GetOrderItemListByOrderDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<OrderItem[]>($"{WebApiBaseUri}/api/orderitem?id={OrganizationId}&type=orderdaterange&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }

    /// <summary>
    /// OrderId goes in its own OrderID parameter while id still carries the organization, so both
    /// must be given. type=orderid selects that lookup.
    /// </summary>
    public async Task<IEnumerable<OrderItem>> GetOrderItemListByOrderId(int OrganizationId, int OrderId)
    {
        return await httpClient.GetFromJsonAsync<OrderItem[]>($"{WebApiBaseUri}/api/orderitem?id={OrganizationId}&type=orderid&OrderID={OrderId}");
    }

    public async Task<IEnumerable<OrderItem>> GetOrderItemList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<OrderItem[]>($"{WebApiBaseUri}/api/orderitem?id={OrganizationId}&type=all");
    }

    public async Task<IEnumerable<OrderItem>> GetOrderItemOpenList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<OrderItem[]>($"{WebApiBaseUri}/api/orderitem?id={OrganizationId}&type=allopen");
    }

    /// <summary>
    /// The four quote range reads share one pattern. id is the organization, and the two dates are
    /// sent without a type value, each call to its own resource path: quoterequest,
    /// quoterequestitem, quote and quoteitem.
    /// </summary>
    public async Task<IEnumerable<QuoteRequest>> GetQuoteRequestListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<QuoteRequest[]>($"{WebApiBaseUri}/api/quoterequest?id={OrganizationId}&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }

    public async Task<IEnumerable<QuoteRequestItem>> GetQuoteRequestItemListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<QuoteRequestItem[]>($"{WebApiBaseUri}/api/quoterequestitem?id={OrganizationId}&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }

    public async Task<IEnumerable<Quote>> GetQuoteListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<Quote[]>($"{WebApiBaseUri}/api/quote?id={OrganizationId}&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }

    public async Task<IEnumerable<QuoteItem>> GetQuoteItemListByRequestDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
    {
        return await httpClient.GetFromJsonAsync<QuoteItem[]>($"{WebApiBaseUri}/api/quoteitem?id={OrganizationId}&StartDate={StartDate.ToShortDateString()}&EndDate={EndDate.ToShortDateString()}");
    }
    /// <summary>
    /// Here id takes a customer global id string rather than a numeric id, and type=customer tells
    /// the quote endpoint how to read it. The string is interpolated as given, without URL
    /// encoding.
    /// </summary>
    public async Task<IEnumerable<Quote>> GetQuoteListByCustomerGlobalId(string CustomerGlobalId)
    {
        return await httpClient.GetFromJsonAsync<Quote[]>($"{WebApiBaseUri}/api/quote?id={CustomerGlobalId}&type=customer");
    }

    /// <summary>
    /// The return-order reads follow the same id-plus-type scheme as the order reads, against the
    /// returnorder and returnorderitem paths.
    /// </summary>
    public async Task<IEnumerable<ReturnOrder>> GetReturnOrderList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrder[]>($"{WebApiBaseUri}/api/returnorder?id={OrganizationId}&type=all");
    }

    public async Task<IEnumerable<ReturnOrder>> GetReturnOrderListByProduct(int ProductId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrder[]>($"{WebApiBaseUri}/api/returnorder?id={ProductId}&type=product");
    }

    public async Task<IEnumerable<ReturnOrder>> GetReturnOrderListByCustomer(int CustomerId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrder[]>($"{WebApiBaseUri}/api/returnorder?id={CustomerId}&type=customer");
    }

    /// <summary>
    /// id carries the sales order id here, chosen by type=salesorder, rather than an organization.
    /// </summary>
    public async Task<IEnumerable<ReturnOrder>> GetReturnOrderListBySalesOrderId(int SalesOrderId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrder[]>($"{WebApiBaseUri}/api/returnorder?id={SalesOrderId}&type=salesorder");
    }

    public async Task<IEnumerable<ReturnOrderItem>> GetReturnOrderItemList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrderItem[]>($"{WebApiBaseUri}/api/returnorderitem?id={OrganizationId}&type=all");
    }

    public async Task<IEnumerable<ReturnOrderItem>> GetReturnOrderItemListByReturnOrderId(int ReturnOrderId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrderItem[]>($"{WebApiBaseUri}/api/returnorderitem?id={ReturnOrderId}&type=returnorder");
    }

    /// <summary>
    /// No date arguments are sent, so the last-30-days window named by charttype is worked out by
    /// the endpoint, not from the client clock.
    /// </summary>
    public async Task<IEnumerable<ChartDataItem>> GetChartDataForSalesHistoryLast30Days(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<ChartDataItem[]>($"{WebApiBaseUri}/api/chart?id={OrganizationId}&charttype=saleshistorylast30days");
    }

    /// <summary>
    /// Every report read sends type=all plus startdatetime and enddatetime. Despite those parameter
    /// names, only the date part survives ToShortDateString. A range built from 09:00 and 18:00 on
    /// the same day therefore collapses to that single day on both ends.
    /// </summary>
    public async Task<IEnumerable<SalesReport>> GetSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<SalesReport[]>($"{WebApiBaseUri}/api/salesreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    public async Task<IEnumerable<ReturnOrderReport>> GetReturnOrderReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrderReport[]>($"{WebApiBaseUri}/api/returnorderreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    public async Task<IEnumerable<SalesDailyReport>> GetSalesDailyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<SalesDailyReport[]>($"{WebApiBaseUri}/api/salesdailyreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    public async Task<IEnumerable<SalesAndPaymentDailyReport>> GetSalesAndPaymentDailyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<SalesAndPaymentDailyReport[]>($"{WebApiBaseUri}/api/salesandpaymentdailyreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }
    public async Task<IEnumerable<SalesAndPaymentMonthlyReport>> GetSalesAndPaymentMonthlyReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<SalesAndPaymentMonthlyReport[]>($"{WebApiBaseUri}/api/salesandpaymentmonthlyreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }
    public async Task<IEnumerable<EmployeeSalesReport>> GetEmployeeSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<EmployeeSalesReport[]>($"{WebApiBaseUri}/api/employeesalesreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    public async Task<IEnumerable<CustomerSalesReport>> GetCustomerSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<CustomerSalesReport[]>($"{WebApiBaseUri}/api/customersalesreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    public async Task<IEnumerable<ProductSalesReport>> GetProductSalesReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
    {
        return await httpClient.GetFromJsonAsync<ProductSalesReport[]>($"{WebApiBaseUri}/api/productsalesreport?id={OrganizationId}&type=all&startdatetime={pStartDateTime.ToShortDateString()}&enddatetime={pEndDateTime.ToShortDateString()}");
    }

    /// <summary>
    /// PostAsJsonAsync serializes Body with the web JSON defaults (camelCase names) and does not
    /// throw on an error status, so a rejected request still returns normally.
    /// </summary>
    public async Task<string> CreateQuote(CartQuote Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htCreateQuote?code={FunctionKey}", Body);
        // HttpResponseMessage.ToString describes the status code, reason phrase, version and
        // headers. The response body is never read, so any id or message the function sends back
        // is not passed to the caller. The same holds for every string-returning POST below.
        return response.ToString();
    }

    public async Task<string> UpdateQuoteRequestStatus(QuoteRequest Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htUpdateQuoteRequestStatus?code={FunctionKey}", Body);
        return response.ToString();
    }

    public async Task<string> UpdateQuoteStatus(Quote Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htUpdateQuoteStatus?code={FunctionKey}", Body);
        return response.ToString();
    }

    public async Task<IEnumerable<SalesOrderReceipt>> GetSalesOrderReceipt(string pSalesOrderGlobalId)
    {
        return await httpClient.GetFromJsonAsync<SalesOrderReceipt[]>($"{WebApiBaseUri}/api/SalesOrderReceipt/{pSalesOrderGlobalId}");
    }

    public async Task<IEnumerable<ReturnOrderReceipt>> GetReturnOrderReceipt(string pReturnOrderGlobalId)
    {
        return await httpClient.GetFromJsonAsync<ReturnOrderReceipt[]>($"{WebApiBaseUri}/api/ReturnOrderReceipt/{pReturnOrderGlobalId}");
    }

    public async Task<IEnumerable<OrderType>> GetOrderTypeList(int OrganizationId)
    {
        return await httpClient.GetFromJsonAsync<OrderType[]>($"{WebApiBaseUri}/api/OrderType/{OrganizationId}?type=all");
    }

    /// <summary>
    /// Unlike the string-returning posts, the Cart-returning calls give back the function's reply
    /// deserialized, so the caller receives the cart as the function returned it.
    /// </summary>
    public async Task<Cart> CreatePosOrder(Cart Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htCreatePosOrder?code={FunctionKey}", Body);
        // The body is read inside the method, before the using declaration disposes the response
        // at exit; reading it after disposal would fail. No status check comes first, so an error
        // reply's body is also handed to the JSON reader as if it were a Cart.
        return await response.Content.ReadFromJsonAsync<Cart>();
    }

    public async Task<Cart> CreatePosOrderWithPayment(Cart Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htCreatePosOrderWithPayment?code={FunctionKey}", Body);
        return await response.Content.ReadFromJsonAsync<Cart>();
    }

    /// <summary>
    /// The whole Quote is serialized, so the function receives every public property of the model,
    /// not just its identifiers.
    /// </summary>
    public async Task<string> ConvertQuoteToOrder(Quote Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htConvertQuoteToOrder?code={FunctionKey}", Body);
        return response.ToString();
    }

    public async Task<string> AddCustomerForOrder(Order Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htAddCustomerToOrder?code={FunctionKey}", Body);
        return response.ToString();
    }
    public async Task<string> AddCustomerForReturnOrder(ReturnOrder Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htAddCustomerToReturnOrder?code={FunctionKey}", Body);
        return response.ToString();
    }

    /// <summary>
    /// Voids and the date and income updates below all post the full Order. The endpoint therefore
    /// receives every serialized property, not only the one being changed.
    /// </summary>
    public async Task<string> VoidOrder(Order Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
                    $"{FunctionBaseUri}/api/htVoidOrder?code={FunctionKey}", Body);
        return response.ToString();
    }

    /// <summary>
    /// Same request and reply handling as CreatePosOrderWithPayment, posted to the
    /// return-with-refund function. The returned Cart comes from the response body, with no status
    /// check before it is read.
    /// </summary>
    public async Task<Cart> CreatePosReturnOrderWithRefund(Cart Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htCreatePosReturnOrderWithRefund?code={FunctionKey}", Body);
        return await response.Content.ReadFromJsonAsync<Cart>();
    }

    public async Task<string> VoidReturnOrder(ReturnOrder Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
                    $"{FunctionBaseUri}/api/htVoidReturnOrder?code={FunctionKey}", Body);
        return response.ToString();
    }

    /// <summary>
    /// Only the endpoint path separates this from UpdateOrderIsIncome. The caller must set the new
    /// value on Body before the call, since nothing else is sent.
    /// </summary>
    public async Task<string> UpdateOrderDate(Order Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htUpdateOrderDate?code={FunctionKey}", Body);
        return response.ToString();
    }

    public async Task<string> UpdateOrderIsIncome(Order Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
            $"{FunctionBaseUri}/api/htUpdateOrderIsIncome?code={FunctionKey}", Body);
        return response.ToString();
    }

    public async Task<string> CreateQuoteFromOrder(Quote Body)
    {
        using var response = await httpClient.PostAsJsonAsync(
                    $"{FunctionBaseUri}/api/htCreateQuoteFromOrder?code={FunctionKey}", Body);
        return response.ToString();
    }
    /// <summary>
    /// id holds the organization and OrderGlobalId the order's string id. The split interpolated
    /// string forms a single URL, built the same way as the other reads.
    /// </summary>
    public async Task<IEnumerable<OrderModificationHistory>> GetOrderModificationHistoryListByOrderGlobalId(int OrganizationId, string OrderGlobalId)
    {
        return await httpClient.GetFromJsonAsync<OrderModificationHistory[]>(
            $"{WebApiBaseUri}/api/ordermodificationhistory?id={OrganizationId}&OrderGlobalId={OrderGlobalId}");
    }
}
