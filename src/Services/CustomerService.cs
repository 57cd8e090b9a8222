/*
 * Wraps the web API's customer endpoints in typed async calls. Reads fetch JSON arrays or single
 * objects from WebApiBaseUri, and create, update and delete send one model and read the server's
 * copy back. The methods share only the HttpClient and base address inherited from BaseService, so
 * they hold no state between calls and may be called in any order. List queries pass an id plus a
 * type value that picks which set the endpoint returns. Every write checks the status code before
 * it parses the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// Implements ICustomerService on the inherited httpClient, so this class holds no state of its
    /// own.
    /// </summary>
    public class CustomerService : BaseService, ICustomerService
    {
        public CustomerService(HttpClient httpClient) : base(httpClient)
        {

        }

        /// <summary>
        /// Fetches every business card for the organization with type=all, then filters them
        /// locally on SupplierId. Example: cards with SupplierId null, 4 and null yield the two
        /// whose SupplierId is null.
        /// </summary>
        public async Task<IEnumerable<BusinessCard>> GetBusinssCardList(int OrganizationId)
        {
            IEnumerable<BusinessCard> list = new BusinessCard[]{};
            list = await httpClient.GetFromJsonAsync<BusinessCard[]>(WebApiBaseUri + "/api/businesscard?id=" + OrganizationId.ToString() + "&type=all");
            // Where is deferred, so the filter runs each time the caller enumerates the result,
            // not here.
            return list.Where(a => a.SupplierId == null); // Return only the business cards that are associated with a customer (not from the supplier database)
        }

        public async Task<Customer> GetCustomer(string CustomerGlobalId)
        {
            return await httpClient.GetFromJsonAsync<Customer>(WebApiBaseUri + "/api/customer/" + CustomerGlobalId);
        }

        /// <summary>
        /// The id query key carries the organization ID here. In the parent and child lists the
        /// same key carries a customer ID, and the type value decides how the server reads it.
        /// </summary>
        public async Task<IEnumerable<Customer>> GetCustomerList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<Customer[]>(WebApiBaseUri + "/api/customer?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<IEnumerable<Customer>> GetParentCustomerList(int CustomerId)
        {
            return await httpClient.GetFromJsonAsync<Customer[]>(WebApiBaseUri + "/api/customer?id=" + CustomerId.ToString() + "&type=parent");
        }

        public async Task<IEnumerable<Customer>> GetChildCustomerList(int CustomerId)
        {
            return await httpClient.GetFromJsonAsync<Customer[]>(WebApiBaseUri + "/api/customer?id=" + CustomerId.ToString() + "&type=child");
        }

        public async Task<IEnumerable<CustomerGroup>> GetCustomerGroupList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<CustomerGroup[]>(WebApiBaseUri + "/api/customergroup?id=" + OrganizationId.ToString() + "&type=all");
        }

        /// <summary>
        /// The returned group is the one parsed from the response body, not the item that was
        /// passed in, so callers should keep the returned object.
        /// </summary>
        public async Task<CustomerGroup> CreateCustomerGroup(CustomerGroup item)
        {
            // An error status throws HttpRequestException; only a success body is read as a
            // CustomerGroup below.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/CustomerGroup", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CustomerGroup>();
        }

        public async Task<CustomerGroup> UpdateCustomerGroup(CustomerGroup item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/CustomerGroup", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CustomerGroup>();
        }

        public async Task<CustomerGroup> DeleteCustomerGroup(CustomerGroup item)
        {
            // HttpClient.DeleteAsync takes no body, so the DELETE request is built by hand to
            // carry the group as JSON. The body is written with Newtonsoft.Json, while the reply
            // is read with System.Text.Json through ReadFromJsonAsync.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/CustomerGroup"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            // As in the create and update calls, this response is wrapped in using.
            using var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CustomerGroup>();
        }

        /// <summary>
        /// Customer writes follow the same pattern as the group calls: send the model, throw on an
        /// error status, then parse the reply as a Customer.
        /// </summary>
        public async Task<Customer> CreateCustomer(Customer item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Customer", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<Customer>();
        }

        public async Task<Customer> UpdateCustomer(Customer item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Customer", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<Customer>();
        }

        public async Task<Customer> DeleteCustomer(Customer item)
        {
            // The customer to delete travels in the request body, not in the URI, so the endpoint
            // has to identify it from the JSON.
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Customer"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<Customer>();
        }

        public async Task<IEnumerable<ContactMethod>> GetContactMethodList(int CustomerId)
        {
            // type=customer asks for the contact methods of the customer with this numeric ID.
            return await httpClient.GetFromJsonAsync<ContactMethod[]>(WebApiBaseUri + "/api/contactmethod?id=" + CustomerId.ToString() + "&type=customer");
        }

        public async Task<IEnumerable<Address>> GetAddressList(string CustomerGlobalId)
        {
            // Addresses are keyed by the string global ID, not by the numeric customer ID used for
            // contact methods. The ID is appended to the query as given.
            return await httpClient.GetFromJsonAsync<Address[]>(WebApiBaseUri + "/api/address?id=" + CustomerGlobalId + "&type=customer");
        }

        public async Task<CustomerParentChild> CreateParentChild(CustomerParentChild item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/customerparentchild", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CustomerParentChild>();
        }

        /// <summary>
        /// Removing a link sends the whole CustomerParentChild in the DELETE body, the same way the
        /// other deletes do.
        /// </summary>
        public async Task<CustomerParentChild> DeleteParentChild(CustomerParentChild item)
        {
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/customerparentchild"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CustomerParentChild>();
        }

        /// <summary>
        /// Contact method writes use the /api/ContactMethod path for all three verbs, so the HTTP
        /// method alone selects create, update or delete.
        /// </summary>
        public async Task<ContactMethod> CreateContactMethod(ContactMethod item)
        {
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/ContactMethod", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ContactMethod>();
        }

        public async Task<ContactMethod> UpdateContactMethod(ContactMethod item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/ContactMethod", item);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ContactMethod>();
        }

        public async Task<ContactMethod> DeleteContactMethod(ContactMethod item)
        {
            using var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/ContactMethod"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };
            using var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ContactMethod>();
        }
    }
}
