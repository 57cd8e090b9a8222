/*
 * Declares the asynchronous customer operations: organization-wide lists, customer groups,
 * customers, parent and child links between customers, and contact methods. A single customer and
 * its addresses are looked up by a GlobalId string, whereas the relation and contact method lists
 * take an int customer id.
 */
using BrideRen.Models;

namespace BrideRen.Services
{
    public interface ICustomerService
    {
        Task<IEnumerable<BusinessCard>> GetBusinssCardList(int OrganizationId);
        Task<Customer> GetCustomer(string CustomerGlobalId);
        Task<IEnumerable<Customer>> GetCustomerList(int OrganizationId);      
        Task<IEnumerable<Customer>> GetParentCustomerList(int CustomerId);
        Task<IEnumerable<Customer>> GetChildCustomerList(int CustomerId);
        Task<IEnumerable<CustomerGroup>> GetCustomerGroupList(int OrganizationId);
        Task<CustomerGroup> CreateCustomerGroup(CustomerGroup item);
        Task<CustomerGroup> UpdateCustomerGroup(CustomerGroup item);
        Task<CustomerGroup> DeleteCustomerGroup(CustomerGroup item);
        Task<Customer> CreateCustomer(Customer item);
        Task<Customer> UpdateCustomer(Customer item);
        Task<Customer> DeleteCustomer(Customer item); 
        Task<IEnumerable<ContactMethod>> GetContactMethodList(int CustomerId);
        Task<IEnumerable<Address>> GetAddressList(string CustomerGlobalId);
        /// <summary>
        /// Parent-child links can only be created or deleted, not updated.
        /// </summary>
        Task<CustomerParentChild> CreateParentChild(CustomerParentChild item);       
        Task<CustomerParentChild> DeleteParentChild(CustomerParentChild item);   
        Task<ContactMethod> CreateContactMethod(ContactMethod item);
        Task<ContactMethod> UpdateContactMethod(ContactMethod item);
        Task<ContactMethod> DeleteContactMethod(ContactMethod item);
    }
}
