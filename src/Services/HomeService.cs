/*
 * Fetches lookup lists from the web API: billing periods, years, label types, ISO countries and
 * states, and an organization's alerts. It also sends create, update and delete calls for
 * addresses. Lookups that take no argument still send type=all, and every call goes through the
 * inherited httpClient.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Http.Json;
using System.Threading.Tasks;
using BrideRen.Models;
using Newtonsoft.Json;

namespace BrideRen.Services
{
    public class HomeService : BaseService, IHomeService
    {
        public HomeService(HttpClient httpClient) : base(httpClient)
        {

        }

        public async Task<IEnumerable<BillingPeriod>> GetBillingPeriod()
        {
            return await httpClient.GetFromJsonAsync<BillingPeriod[]>(WebApiBaseUri + "/api/billingperiod?type=all");
        }

        public async Task<IEnumerable<DropDownListItem>> GetYear(int NumberOfItem)
        {
            // NumberOfItem is passed as the id query value. For example, GetYear(5) requests
            // /api/year?id=5&type=all.
            return await httpClient.GetFromJsonAsync<DropDownListItem[]>(WebApiBaseUri + "/api/year?id=" + NumberOfItem.ToString() + "&type=all");
        }

        public async Task<IEnumerable<LabelType>> GetLabelType()
        {
            return await httpClient.GetFromJsonAsync<LabelType[]>(WebApiBaseUri + "/api/labeltype?type=all");
        }

        public async Task<IEnumerable<IsoCountry>> GetIsoCountry()
        {
            return await httpClient.GetFromJsonAsync<IsoCountry[]>(WebApiBaseUri + "/api/isocountry?type=all");
        }

        public async Task<IEnumerable<IsoState>> GetIsoState()
        {
            return await httpClient.GetFromJsonAsync<IsoState[]>(WebApiBaseUri + "/api/isostate?type=all");
        }

        public async Task<IEnumerable<Alert>> GetAlertList(int OrgId)
        {
            // The array is returned as read. A non-success status throws HttpRequestException from
            // GetFromJsonAsync.
            var response = await httpClient.GetFromJsonAsync<Alert[]>(WebApiBaseUri + "/api/alert?id=" + OrgId.ToString() + "&type=all");
            return response;
        }
        
        /// <summary>
        /// Address writes live here, while the customer service only reads addresses by customer
        /// global ID. Each write returns the reply parsed as an Address.
        /// </summary>
        public async Task<Address> CreateAddress(Address item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Address", item);
            return await response.Content.ReadFromJsonAsync<Address>();
        }

        public async Task<Address> UpdateAddress(Address item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Address", item);
            return await response.Content.ReadFromJsonAsync<Address>();
        }

        /// <summary>
        /// The address rides in the DELETE body, written with Newtonsoft.Json, because
        /// HttpClient.DeleteAsync cannot send a body.
        /// </summary>
        public async Task<Address> DeleteAddress(Address item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Address"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            var response = await httpClient.SendAsync(request);
            return await response.Content.ReadFromJsonAsync<Address>();
        }
    }
}
