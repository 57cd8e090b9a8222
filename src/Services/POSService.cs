/*
 * Gives the point-of-sale code typed async calls for registers: listing them, reading open/close
 * reports and receipts, opening and closing a register, recording its closing payment methods, and
 * sending receipt emails. Reads are GETs against WebApiBaseUri whose JSON goes straight into model
 * arrays or objects. Writes send the model as JSON, and OpenRegister (POST) and CloseRegister
 * (PUT) use the same OpenCloseRegister route, so only the HTTP verb tells the two apart. The two
 * email calls go to FunctionBaseUri with FunctionKey as the code query parameter and return the
 * reply as text.
 */
using BrideRen.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace BrideRen.Services
{
    public class POSService : BaseService, IPOSService
    {
        public POSService(HttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<IEnumerable<Register>> GetRegisterList(int OrganizationId)
        {
            // The organization id goes in the id query parameter, so 12 gives
            // "/api/Register?id=12&type=all". An error status makes GetFromJsonAsync throw
            // HttpRequestException.
            return await httpClient.GetFromJsonAsync<Register[]>(WebApiBaseUri + "/api/Register?id=" + OrganizationId + "&type=all");
        }

        public async Task<IEnumerable<OpenCloseRegisterReport>> GetOpenCloseRegisterReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            // The sortable "s" format is the same on every machine locale and keeps the time of day.
            return await httpClient.GetFromJsonAsync<OpenCloseRegisterReport[]>(WebApiBaseUri + "/api/OpenCloseRegisterReport?id=" + OrganizationId + "&type=all&startdatetime=" + pStartDateTime.ToString("s") + "&enddatetime=" + pEndDateTime.ToString("s"));
        }

        public async Task<IEnumerable<CloseRegisterReceipt>> GetCloseRegisterReceipt(string pOpenRegisterGlobalId)
        {
            // The global id is placed in the path exactly as passed, so it must already be usable
            // as a URL path segment.
            return await httpClient.GetFromJsonAsync<CloseRegisterReceipt[]>(WebApiBaseUri + "/api/CloseRegisterReceipt/" + pOpenRegisterGlobalId);
        }

        public async Task<OpenCloseRegister> GetOpenCloseRegister(string OpenRegisterGloablId)
        {
            return await httpClient.GetFromJsonAsync<OpenCloseRegister>(WebApiBaseUri + "/api/OpenCloseRegister/" + OpenRegisterGloablId);
        }

        public async Task<OpenCloseRegister> OpenRegister(OpenCloseRegister item)
        {
            using HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri +
                "/api/OpenCloseRegister", item);

            try
            {
                // No status check comes first here. A reply that isn't JSON for an
                // OpenCloseRegister makes ReadFromJsonAsync throw.
                return await response.Content.ReadFromJsonAsync<OpenCloseRegister>();
            }
            catch
            {
                throw;
            }
        }

        public async Task<OpenCloseRegister> CloseRegister(OpenCloseRegister item)
        {
            using HttpResponseMessage response = await httpClient.PutAsJsonAsync(WebApiBaseUri +
                "/api/OpenCloseRegister", item);
            try
            {
                // An error status throws HttpRequestException here, before the body is read, so
                // callers never get a register deserialized from an error reply.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<OpenCloseRegister>();
            }
            catch
            {
                throw;
            }

        }

        public async Task<CloseRegisterPaymentMethod> CreateCloseRegisterPaymentMethod(CloseRegisterPaymentMethod item)
        {
            using HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri +
                "/api/CloseRegisterPaymentMethod", item);
            try
            {
                // Because the status is checked first, a rejected payment-method record comes back
                // as HttpRequestException and is never deserialized.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<CloseRegisterPaymentMethod>();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The returned string is the function's reply body; an error status throws
        /// HttpRequestException.
        /// </summary>
        public async Task<string> SendEmailForPosSalesReceipt(SendGridEmailPosSalesReceipt Body)
        {
            using HttpResponseMessage x = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                   "/api/htSendEmailForPosSalesReceipt?code=" + FunctionKey, Body);
            try
            {
                x.EnsureSuccessStatusCode();
                return await x.Content.ReadAsStringAsync();
            }
            catch
            {
                throw;
            }
        }

        public async Task<string> SendEmailForPosReturnOrderReceipt(SendGridEmailPosReturnOrderReceipt Body)
        {
            using HttpResponseMessage x = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                   "/api/htSendEmailForPosReturnOrderReceipt?code=" + FunctionKey, Body);
            try
            {
                x.EnsureSuccessStatusCode();
                // The reply is returned as plain text rather than parsed, so callers get whatever
                // message the function writes.
                return await x.Content.ReadAsStringAsync();
            }
            catch
            {
                throw;
            }
        }
    }
}
