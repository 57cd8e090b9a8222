/*
 * Wraps payment endpoints: payment lists for a sales or return order, payment and register-closure
 * reports over a date range, payment methods, receipts, and three function calls that create or
 * update payments. Lookups are GETs to WebApiBaseUri that differ mostly in the type query value,
 * which tells a shared route what kind of id it was given. Payment creation and updates post to
 * FunctionBaseUri with FunctionKey as the code query parameter. Each of these checks the status
 * before reading the reply, so a failed call throws HttpRequestException instead of returning a
 * value.
 */
using BrideRen.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace BrideRen.Services
{
    public class PaymentService : BaseService, IPaymentService
    {
        public PaymentService(HttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<IEnumerable<Payment>> GetPaymentListByOrderId(int OrderId)
        {
            // The same /api/payment route serves both order kinds: type=salesorder here and
            // type=returnorder in the next method tell the server which kind of order the id
            // belongs to.
            return await httpClient.GetFromJsonAsync<Payment[]>(WebApiBaseUri + "/api/payment?id=" + OrderId + "&type=salesorder");
        }

        public async Task<IEnumerable<Payment>> GetPaymentListByReturnOrderId(int ReturnOrderId)
        {
            return await httpClient.GetFromJsonAsync<Payment[]>(WebApiBaseUri + "/api/payment?id=" + ReturnOrderId + "&type=returnorder");
        }

        public async Task<IEnumerable<SalesReport>> GetPaymentReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            // The sortable "s" format is the same on every machine locale and keeps the time of day.
            return await httpClient.GetFromJsonAsync<SalesReport[]>(WebApiBaseUri + "/api/paymentreport?id=" + OrganizationId + "&type=all&startdatetime=" + pStartDateTime.ToString("s") + "&enddatetime=" + pEndDateTime.ToString("s"));
        }

        public async Task<IEnumerable<OpenCloseRegister>> GetRegisterClosureListByCloseDateRange(int OrganizationId, DateTime StartDate, DateTime EndDate)
        {
            // This range goes in StartDate and EndDate, not the startdatetime and enddatetime
            // names that GetPaymentReport sends, though it uses the same "s" format.
            return await httpClient.GetFromJsonAsync<OpenCloseRegister[]>(WebApiBaseUri + "/api/opencloseregister?id=" + OrganizationId + "&type=all&StartDate=" + StartDate.ToString("s") + "&EndDate=" + EndDate.ToString("s"));
        }

        public async Task<IEnumerable<CloseRegisterPaymentMethod>> GetPaymentMethodListByOpenRegisterId(int OpenRegisterId)
        {
            // The id here is the numeric open-register id, picked out by type=OPENREGISTERID,
            // while POSService fetches closing receipts by the register's global id string.
            return await httpClient.GetFromJsonAsync<CloseRegisterPaymentMethod[]>(WebApiBaseUri + "/api/CloseRegisterPaymentMethod?id=" + OpenRegisterId + "&type=OPENREGISTERID");
        }

        public async Task<IEnumerable<PaymentMethod>> GetPaymentMethodList()
        {
            return await httpClient.GetFromJsonAsync<PaymentMethod[]>(WebApiBaseUri + "/api/paymentmethod?type=all");
        }

        public async Task<IEnumerable<SalesOrderReceipt>> GetSalesOrderPaymentReceipt(string pSalesOrderGlobalId)
        {
            // Sales and return receipts share the PaymentReceipt route and both deserialize to
            // SalesOrderReceipt; only type=sales or type=return differs.
            return await httpClient.GetFromJsonAsync<SalesOrderReceipt[]>(WebApiBaseUri + "/api/PaymentReceipt?id=" + pSalesOrderGlobalId+"&type=sales");
        }

        public async Task<IEnumerable<SalesOrderReceipt>> GetReturnOrderPaymentReceipt(string pReturnOrderGlobalId)
        {
            return await httpClient.GetFromJsonAsync<SalesOrderReceipt[]>(WebApiBaseUri + "/api/PaymentReceipt?id=" + pReturnOrderGlobalId + "&type=return");
        }

        /// <summary>
        /// A failed payment (an error status) throws HttpRequestException before the body is read
        /// as a Cart.
        /// </summary>
        public async Task<Cart> CreatePosPayment(Cart Body)
        {
            using HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                "/api/htCreatePosPayment?code=" + FunctionKey, Body);
            try
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<Cart>();

            }
            catch
            {
                throw;
            }
        }


        public async Task<Cart> CreatePortalPayment(Cart Body)
        {
            using HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                "/api/htCreatePortalPayment?code=" + FunctionKey, Body);
            try
            {
                response.EnsureSuccessStatusCode();
                // This follows the same flow as CreatePosPayment but posts to the portal payment
                // function. The caller gets a new Cart deserialized from the reply, not the Cart
                // it passed in.
                return await response.Content.ReadFromJsonAsync<Cart>();

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the function's reply body; an error status throws HttpRequestException.
        /// </summary>
        public async Task<string> UpdatePayment(Payment Body)
        {
            using HttpResponseMessage x = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                   "/api/htUpdatePayment?code=" + FunctionKey, Body);
            try
            {
                x.EnsureSuccessStatusCode();
                // The reply is returned as raw text, not parsed into a Payment.
                return await x.Content.ReadAsStringAsync();
            }
            catch
            {
                throw;
            }
        }
    }
}
