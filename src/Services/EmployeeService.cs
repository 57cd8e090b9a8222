/*
 * Reads employee and department lists for an organization and sends create, update and delete
 * calls for single departments and employees to the web API. The calls share only the inherited
 * httpClient and WebApiBaseUri, so nothing carries over from one call to the next. Each write
 * returns the object parsed from the response body.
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
    public class EmployeeService : BaseService, IEmployeeService
    {
        public EmployeeService(HttpClient httpClient) : base(httpClient)
        {

        }
        /// <summary>
        /// Both list calls pass the organization ID with type=all. GetFromJsonAsync throws
        /// HttpRequestException if the status is not a success.
        /// </summary>
        public async Task<IEnumerable<Employee>> GetEmployeeList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<Employee[]>(WebApiBaseUri + "/api/employee?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<IEnumerable<Department>> GetDepartmentList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<Department[]>(WebApiBaseUri + "/api/department?id=" + OrganizationId.ToString() + "&type=all");
        }

        /// <summary>
        /// Posts the department as JSON and returns the reply body, deserialized as a Department.
        /// </summary>
        public async Task<Department> CreateDepartment(Department item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Department", item);
            return await response.Content.ReadFromJsonAsync<Department>();
        }

        public async Task<Department> UpdateDepartment(Department item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Department", item);
            return await response.Content.ReadFromJsonAsync<Department>();
        }

        /// <summary>
        /// HttpClient has no shortcut for a DELETE with a JSON body, so the request is built here.
        /// The department is serialized with Newtonsoft.Json, and the reply is read with
        /// System.Text.Json.
        /// </summary>
        public async Task<Department> DeleteDepartment(Department item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Department"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            var response = await httpClient.SendAsync(request);
            return await response.Content.ReadFromJsonAsync<Department>();
        }

        /// <summary>
        /// Employee writes use the same /api/Employee path for POST, PUT and DELETE, so the HTTP
        /// method alone picks the operation.
        /// </summary>
        public async Task<Employee> CreateEmployee(Employee item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Employee", item);
            return await response.Content.ReadFromJsonAsync<Employee>();
        }

        public async Task<Employee> UpdateEmployee(Employee item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Employee", item);
            return await response.Content.ReadFromJsonAsync<Employee>();
        }

        public async Task<Employee> DeleteEmployee(Employee item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Employee"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            var response = await httpClient.SendAsync(request);
            return await response.Content.ReadFromJsonAsync<Employee>();
        }
    }
} 
