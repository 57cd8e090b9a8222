using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>HomeService: reference lists, alerts and address writes.</summary>
    public static void MapHome(WebApplication app)
    {
        app.MapGet("/api/billingperiod", (CDBDataContext db) => new BillingPeriodDM(db).GetByAll());
        // The year list belongs to no data model: it answers the number of years asked for.
        app.MapGet("/api/year", (int id) => Enumerable.Range(0, id).Select(i => (DateTime.Today.Year - i).ToString())
            .Select(y => new DropDownListItem { Value = y, Text = y }));
        app.MapGet("/api/labeltype", (CDBDataContext db) => new LabelTypeDM(db).GetAllByActive());
        app.MapGet("/api/isocountry", (CDBDataContext db) => new IsoCountryDM(db).GetISOCountryByAll() ?? new());
        app.MapGet("/api/isostate", (CDBDataContext db) => new IsoStateDM(db).GetISOStateByAll() ?? new());
        app.MapGet("/api/alert", (int id, CDBDataContext db) => new AlertDM(db).GetAllByOrgId(id));
        app.MapPost("/api/Address", (Address item, CDBDataContext db) =>
        {
            var dm = new AddressDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Address", (Address item, CDBDataContext db) =>
        {
            var dm = new AddressDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Address", ([FromBody] Address item, CDBDataContext db) =>
        {
            var dm = new AddressDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
    }
}
