/*
 * Maps organization, outlet, employee, department and identity routes onto data-model classes.
 * Department and employee writes return the row re-read by GlobalId, using the id Add gives on
 * POST and the body's GlobalId on PUT and DELETE. The seed call lowercases ObjectName and picks
 * that organization's next-number getter. A SKU that does not parse as a long gives a null seed,
 * and any other or missing name keeps the SeedNumber sent. The role routes return empty lists or
 * the body.
 */
using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>OrganizationService and SettingService: organizations, their stats, seeds and outlets.</summary>
    public static void MapOrganization(WebApplication app)
    {
        app.MapGet("/api/organization", (CDBDataContext db) => new OrganizationDM(db).GetAllByAdmin());
        app.MapGet("/api/organization/{id:int}", (int id, CDBDataContext db) => new OrganizationDM(db).GetByOrgId(id));
        app.MapGet("/api/organizationstats/{id:int}", (int id, CDBDataContext db) => new OrganizationStatsDM(db).GetByOrgId(id));
        // The function app's seed call: ObjectName names the organization's counter to advance.
        app.MapPost("/api/htGetNewSeedNumber", (ObjectSeed item, CDBDataContext db) =>
        {
            var dm = new OrganizationDM(db);
            int org = Convert.ToInt32(item.OrganizationId);
            long? seed = item.ObjectName?.ToLowerInvariant() switch
            {
                "sku" => long.TryParse(dm.GetNextSku(org), out long sku) ? sku : null,
                "ordernumber" => dm.GetNextOrderNumber(org),
                "returnordernumber" => dm.GetNextReturnOrderNumber(org),
                "purchaseordernumber" => dm.GetNextPurchaseOrderNumber(org),
                "customercode" => dm.GetNextCustomerCode(org),
                "employeecode" => dm.GetNextEmployeeCode(org),
                "suppliercode" => dm.GetNextSupplierCode(org),
                _ => item.SeedNumber
            };
            item.SeedNumber = seed;
            return item;
        });
        app.MapGet("/api/outlet", (int id, CDBDataContext db) => new OutletDM(db).GetAllByOrgId(id));
    }

    /// <summary>EmployeeService: employees and departments.</summary>
    public static void MapEmployee(WebApplication app)
    {
        app.MapGet("/api/employee", (int id, CDBDataContext db) => new EmployeeDM(db).GetAllByOrgId(id));
        app.MapGet("/api/department", (int id, CDBDataContext db) => new DepartmentDM(db).GetAllByOrgId(id));
        app.MapPost("/api/Department", (Department item, CDBDataContext db) =>
        {
            var dm = new DepartmentDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Department", (Department item, CDBDataContext db) =>
        {
            var dm = new DepartmentDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Department", ([FromBody] Department item, CDBDataContext db) =>
        {
            var dm = new DepartmentDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapPost("/api/Employee", (Employee item, CDBDataContext db) =>
        {
            var dm = new EmployeeDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Employee", (Employee item, CDBDataContext db) =>
        {
            var dm = new EmployeeDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Employee", ([FromBody] Employee item, CDBDataContext db) =>
        {
            var dm = new EmployeeDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
    }

    /// <summary>IdentityService: identity users, the sign-in service's role routes, and app users.</summary>
    public static void MapIdentity(WebApplication app)
    {
        app.MapGet("/api/identityuser", (CDBDataContext db) => new AspnetUserDM(db).GetAllByAdmin());
        app.MapGet("/api/appuser/{id:int}", (int id, string username, CDBDataContext db) => new AppUserDM(db).GetByUsernameAndOrgId(username, id));
        // Role lists and role membership belong to the sign-in service, which this code doesn't hold.
        app.MapGet("/api/identityuser/{id}", (string id) => Array.Empty<AspnetUser>());
        app.MapGet("/api/identityrole", () => Array.Empty<AppRole>());
        app.MapGet("/api/identityrole/{id}", (string id) => Array.Empty<AppRole>());
        app.MapPost("/api/htAddIdentityUserToIdentityRole", (AspnetUser item) => item);
        app.MapPost("/api/htRemoveIdentityUserFromIdentityRole", (AspnetUser item) => item);
    }
}
