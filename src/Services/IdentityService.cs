/*
 * Reads identity users and roles from the web API, and changes role membership through separate
 * function endpoints under FunctionBaseUri. Those endpoints carry FunctionKey in the code query
 * value. Lookups by role or by user put the ID in the path and use a type value to say which kind
 * of ID it is. GetAppUser fetches one application user by organization and username.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.Json;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Http.Json;
using BrideRen.Models;
using Newtonsoft.Json;

namespace BrideRen.Services
{
    public class IdentityService : BaseService, IIdentityService
    {
        public IdentityService(HttpClient httpClient) : base(httpClient)
        {

        }

        public async Task<IEnumerable<AspnetUser>> GetUserList()
        {
            var response = await httpClient.GetFromJsonAsync<AspnetUser[]>(WebApiBaseUri + "/api/identityuser/");
            return response;
        }
        // Gets a list of identity users based on a role ID 
        public async Task<IEnumerable<AspnetUser>> GetUserListByRole(string RoleId)
        {
            // RoleId becomes a path segment, and type=role marks how the endpoint should read that
            // segment.
            var response = await httpClient.GetFromJsonAsync<AspnetUser[]>(WebApiBaseUri + "/api/identityuser/" + RoleId + "?type=role");
            return response;
        }
        /// <summary>
        /// Returns all identity roles, with no filter.
        /// </summary>
        public async Task<IEnumerable<AppRole>> GetRoleList()
        {
            var response = await httpClient.GetFromJsonAsync<AppRole[]>(WebApiBaseUri + "/api/identityrole/");
            return response;
        }
        // Gets a list of identity roles given a user ID
        public async Task<IEnumerable<AppRole>> GetRoleListByUser(string UserId)
        {
            var response = await httpClient.GetFromJsonAsync<AppRole[]>(WebApiBaseUri + "/api/identityrole/" + UserId + "?type=user");
            return response;
        }
        /// <summary>
        /// Posts the user model to the add-to-role function. The reply is returned as raw text, not
        /// parsed.
        /// </summary>
        public async Task<string> AddUserToRole(AspnetUser Body)
        {
            using var response = await httpClient.PostAsJsonAsync($"{FunctionBaseUri}/api/htAddIdentityUserToIdentityRole?code={FunctionKey}", Body);
            // Returns the function's reply body; an error status throws HttpRequestException.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// Uses the same request shape and error handling as AddUserToRole, but sends to the
        /// remove-from-role function.
        /// </summary>
        public async Task<string> RemoveUserFromRole(AspnetUser Body)
        {
            using var response = await httpClient.PostAsJsonAsync($"{FunctionBaseUri}/api/htRemoveIdentityUserFromIdentityRole?code={FunctionKey}", Body);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
        public async Task<AppUser> GetAppUser(int OrganizationId, string Username)
        {
            // Username is escaped, so characters like '&' or '+' reach the query as they are.
            var response = await httpClient.GetFromJsonAsync<AppUser>(WebApiBaseUri + "/api/appuser/" + OrganizationId.ToString() + "?username=" + Uri.EscapeDataString(Username));
            return response;
        }
    }
}
