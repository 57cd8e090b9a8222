/*
 * Turns create, read, update and delete calls for projects, activity types, activities and project
 * stakeholders into HTTP requests against WebApiBaseUri, and marks activities completed through a
 * separate function endpoint. Each list method sends a GET whose id and type values choose what
 * the server filters by, and returns the deserialized array. Creates use POST, updates use PUT and
 * deletes use DELETE, each with the item as a JSON body. Every write checks the status first, then
 * reads the server's reply into the same type. The only state is the HttpClient and the base
 * addresses and key inherited from BaseService, so calls need no set order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using BrideRen.Models;
using Newtonsoft.Json;

namespace BrideRen.Services
{
    public class ProjectService : BaseService, IProjectService
    {
        /// <summary>
        /// Only hands the HttpClient to BaseService, which supplies the client and the base
        /// addresses used below.
        /// </summary>
        public ProjectService(HttpClient httpClient) : base(httpClient)
        {

        }

        public async Task<IEnumerable<Project>> GetProjectList(int OrganizationId)
        {
            // For OrganizationId 42 the request is WebApiBaseUri + "/api/project?id=42&type=all".
            // GetFromJsonAsync throws HttpRequestException on an error status and returns null if
            // the body is JSON null.
            return await httpClient.GetFromJsonAsync<Project[]>(WebApiBaseUri + "/api/project?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<Project> CreateProject(Project item)
        {
            // An error status throws HttpRequestException before the body is read.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Project", item))
            {
                response.EnsureSuccessStatusCode();
                // Returns the Project the server sends back, not the item passed in, so callers
                // should use this result for any values the server fills in.
                return await response.Content.ReadFromJsonAsync<Project>();
            }
        }

        public async Task<Project> UpdateProject(Project item)
        {
            // Same shape as CreateProject, but sends PUT to the same route, so the server tells
            // create from update by method alone.
            using (HttpResponseMessage response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Project", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<Project>();
            }
        }

        public async Task<Project> DeleteProject(Project item)
        {
            // HttpClient's DeleteAsync takes no body, so the request is built by hand to carry the
            // item as JSON. This body is written by Newtonsoft with its default naming, property
            // names as declared, while PostAsJsonAsync and PutAsJsonAsync use System.Text.Json web
            // defaults, which are camel case.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Project"),
                Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            // As in the create and update methods, the response is disposed.
            using HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            // Like create and update, the reply is read as a Project, so the server must send one
            // back.
            return await response.Content.ReadFromJsonAsync<Project>();
        }

        public async Task<IEnumerable<Activity>> GetActivityList(int OrgId)
        {
            // The five activity lists share one route and differ only in the type value (all,
            // supplier, project, customer, employee), which tells the server what the id refers
            // to. For OrgId 3 this sends "/api/activity?id=3&type=all".
            return await httpClient.GetFromJsonAsync<Activity[]>(WebApiBaseUri + "/api/activity?id=" + OrgId.ToString() + "&type=all");
        }
        public async Task<IEnumerable<Activity>> GetActivityListForSupplier(int SupplierId)
        {
            // Here the id is a supplier's, for example "/api/activity?id=8&type=supplier".
            return await httpClient.GetFromJsonAsync<Activity[]>(WebApiBaseUri + "/api/activity?id=" + SupplierId.ToString() + "&type=supplier");
        }
        public async Task<IEnumerable<Activity>> GetActivityListForProject(int ProjectId)
        {
            return await httpClient.GetFromJsonAsync<Activity[]>(WebApiBaseUri + "/api/activity?id=" + ProjectId.ToString() + "&type=project");
        }
        public async Task<IEnumerable<Activity>> GetActivityListForCustomer(int CustomerId)
        {
            return await httpClient.GetFromJsonAsync<Activity[]>(WebApiBaseUri + "/api/activity?id=" + CustomerId.ToString() + "&type=customer");
        }
        public async Task<IEnumerable<Activity>> GetActivityListForEmployee(int EmployeeId)
        {
            return await httpClient.GetFromJsonAsync<Activity[]>(WebApiBaseUri + "/api/activity?id=" + EmployeeId.ToString() + "&type=employee");
        }
        public async Task<IEnumerable<ActivityType>> GetActivityTypeList(int OrganizationId)
        {
            // Activity types are listed per organization with the same id and type=all pattern as
            // projects.
            return await httpClient.GetFromJsonAsync<ActivityType[]>(WebApiBaseUri + "/api/activitytype?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<ActivityType> CreateActivityType(ActivityType item)
        {
            // Activity type writes follow the project pattern: check the status, then return the
            // server's copy.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/ActivityType", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<ActivityType>();
            }
        }

        public async Task<ActivityType> UpdateActivityType(ActivityType item)
        {
            using (HttpResponseMessage response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/ActivityType", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<ActivityType>();
            }
        }

        public async Task<ActivityType> DeleteActivityType(ActivityType item)
        {
            // Built by hand for the same reason as DeleteProject, and the JSON body has the same
            // Newtonsoft naming.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/ActivityType"),
                Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ActivityType>();
        }

        public async Task<Activity> CreateActivity(Activity item)
        {
            // Activity writes go to "/api/Activity", the same route that lists use in lower case.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Activity", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<Activity>();
            }
        }

        public async Task<Activity> UpdateActivity(Activity item)
        {
            using (HttpResponseMessage response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Activity", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<Activity>();
            }
        }

        public async Task<Activity> DeleteActivity(Activity item)
        {
            // Same hand-built DELETE with a JSON body as the other deletes.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Activity"),
                Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<Activity>();
        }

        public async Task<IEnumerable<ProjectStakeholder>> GetProjectStakeholderList(int ProjectId)
        {
            // Unlike the other lists, the id is a path segment here, so ProjectId 7 gives
            // "/api/projectstakeholder/7?type=project".
            return await httpClient.GetFromJsonAsync<ProjectStakeholder[]>(WebApiBaseUri + "/api/projectstakeholder/" + ProjectId.ToString() + "?type=project");
        }

        public async Task<ProjectStakeholder> CreateProjectStakeholder(ProjectStakeholder item)
        {
            // Stakeholder writes follow the same check-then-read pattern as the other entities.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/projectstakeholder", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<ProjectStakeholder>();
            }
        }

        public async Task<ProjectStakeholder> UpdateProjectStakeholder(ProjectStakeholder item)
        {
            using (HttpResponseMessage response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/projectstakeholder", item))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<ProjectStakeholder>();
            }
        }

        public async Task<ProjectStakeholder> DeleteProjectStakeholder(ProjectStakeholder item)
        {
            // Same hand-built DELETE with a JSON body as the other deletes.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/projectstakeholder"),
                Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ProjectStakeholder>();
        }

        public async Task<string> MarkActivityAsCompleted(Activity Body)
        {
            // Goes to FunctionBaseUri rather than WebApiBaseUri and sends FunctionKey as the code
            // query parameter, with the activity as the JSON body.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htUpdateMarkCompletedForActivity?code=" + FunctionKey, Body))
            {
                // Returns the function's reply body; an error status throws HttpRequestException.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

    }
}
