using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>CustomerService: customers, groups, parent/child links, contact methods, business cards and addresses.</summary>
    public static void MapCustomer(WebApplication app)
    {
        app.MapGet("/api/businesscard", (int id, string type, CDBDataContext db) =>
            type.Equals("all", StringComparison.OrdinalIgnoreCase) ? new BusinessCardDM(db).GetAllByOrgId(id) : new List<BusinessCard>());

        app.MapGet("/api/customer/{globalId}", (string globalId, CDBDataContext db) => new CustomerDM(db).GetByGlobalId(globalId));
        // id is the organization for type=all and the customer for type=parent and type=child.
        app.MapGet("/api/customer", (int id, string type, CDBDataContext db) => type.ToLowerInvariant() switch
        {
            "all" => new CustomerDM(db).GetAllByOrgId(id),
            "parent" => new CustomerParentChildDM(db).GetParentAllByCustomerId(id),
            "child" => new CustomerParentChildDM(db).GetChildAllByCustomerId(id),
            _ => new List<Customer>()
        });
        app.MapPost("/api/Customer", (Customer item, CDBDataContext db) =>
        {
            var dm = new CustomerDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Customer", (Customer item, CDBDataContext db) =>
        {
            var dm = new CustomerDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Customer", ([FromBody] Customer item, CDBDataContext db) =>
        {
            var dm = new CustomerDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/customergroup", (int id, string type, CDBDataContext db) =>
            type.Equals("all", StringComparison.OrdinalIgnoreCase) ? new CustomerGroupDM(db).GetAllByOrgId(id) : new List<CustomerGroup>());
        app.MapPost("/api/CustomerGroup", (CustomerGroup item, CDBDataContext db) =>
        {
            var dm = new CustomerGroupDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/CustomerGroup", (CustomerGroup item, CDBDataContext db) =>
        {
            var dm = new CustomerGroupDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/CustomerGroup", ([FromBody] CustomerGroup item, CDBDataContext db) =>
        {
            var dm = new CustomerGroupDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        // Links have no single-row getter: the body comes back, with the new link's GlobalId on create.
        app.MapPost("/api/customerparentchild", (CustomerParentChild item, CDBDataContext db) =>
        {
            item.CustomerParentChildGlobalId = new CustomerParentChildDM(db).Add(item);
            return item;
        });
        app.MapDelete("/api/customerparentchild", ([FromBody] CustomerParentChild item, CDBDataContext db) =>
        {
            new CustomerParentChildDM(db).Remove(item);
            return item;
        });

        app.MapGet("/api/contactmethod", (int id, string type, CDBDataContext db) =>
            type.Equals("customer", StringComparison.OrdinalIgnoreCase) ? new ContactMethodDM(db).GetAllByCustomerId(id) : new List<ContactMethod>());
        app.MapPost("/api/ContactMethod", (ContactMethod item, CDBDataContext db) =>
        {
            var dm = new ContactMethodDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/ContactMethod", (ContactMethod item, CDBDataContext db) =>
        {
            var dm = new ContactMethodDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/ContactMethod", ([FromBody] ContactMethod item, CDBDataContext db) =>
        {
            var dm = new ContactMethodDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        // One route for CustomerService and SupplierService: id is the customer's or the supplier's GlobalId.
        app.MapGet("/api/address", (string id, string type, CDBDataContext db) => type.ToLowerInvariant() switch
        {
            "customer" => new AddressDM(db).GetAllByCustomerGlobalId(id),
            "supplier" => new AddressDM(db).GetAllBySupplierGlobalId(id),
            _ => new List<Address>()
        });
    }
}
