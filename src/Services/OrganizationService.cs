/*
 * Wraps the organization endpoints of the web API, plus one function endpoint, in typed async
 * calls over the injected HttpClient. The three reads build a GET address from WebApiBaseUri and
 * deserialize the JSON reply. GetNextObjectSeed posts a seed to FunctionBaseUri, with FunctionKey
 * as the code query parameter, and reads a seed back.
 */
using BrideRen.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace BrideRen.Services
{
    public class OrganizationService : BaseService, IOrganizationService
    {

        public OrganizationService(HttpClient httpClient) : base(httpClient)
        {
        }

        public async Task<IEnumerable<Organization>> GetOrganizationList()
        {
            return await httpClient.GetFromJsonAsync<Organization[]>(WebApiBaseUri + "/api/organization?type=all");
        }

        public async Task<Organization> GetOrganization(int OrganizationId)
        {
            // For OrganizationId 7 the request goes to WebApiBaseUri +
            // "/api/organization/7?type=all", and an error status makes GetFromJsonAsync throw
            // HttpRequestException.
            return await httpClient.GetFromJsonAsync<Organization>(WebApiBaseUri + "/api/organization/" + OrganizationId + "?type=all");
        }

        public async Task<OrganizationStats> GetOrganizationStats(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<OrganizationStats>(WebApiBaseUri + "/api/organizationstats/" + OrganizationId + "?type=all");
        }


        public async Task<ObjectSeed> GetNextObjectSeed(ObjectSeed Body)
        {
            using HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri +
                "/api/htGetNewSeedNumber?code=" + FunctionKey, Body);
            try
            {
                return await response.Content.ReadFromJsonAsync<ObjectSeed>();

            }
            catch
            {
                throw;
            }
        }


    }
}
