/*
 * Fetches an organization's outlets from the web API over the HttpClient held by BaseService.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using BrideRen.Models;

namespace BrideRen.Services
{
    public class SettingService : BaseService, ISettingService
    {
        public SettingService(HttpClient httpClient) : base(httpClient)
        {

        }
        public async Task<IEnumerable<Outlet>> GetOutletList(int OrganizationId)
        {
            // For OrganizationId 5 this sends "/api/outlet?id=5&type=all", and an error status
            // throws HttpRequestException.
            return await httpClient.GetFromJsonAsync<Outlet[]>(WebApiBaseUri + "/api/outlet?id=" + OrganizationId.ToString() + "&type=all");
        }
    }
}
