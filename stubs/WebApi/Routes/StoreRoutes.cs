using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Http.Features;
using System.Web;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>
    /// StoreService and AppService. The store's product routes find the store's organization by
    /// its UriName, then list what that organization shows in its store.
    /// </summary>
    public static void MapStore(WebApplication app)
    {
        app.MapGet("/api/store", (CDBDataContext db) => new StoreDM(db).GetAllByActive());
        app.MapGet("/api/storecategory", (CDBDataContext db) => new StoreCategoryDM(db).GetAll());
        // The client sends UriName through HttpUtility.UrlEncode (a space as '+'): decode the raw segment the same way.
        app.MapGet("/api/store/{uriName}", (HttpContext http, CDBDataContext db) => new StoreDM(db).GetByUriName(
            HttpUtility.UrlDecode(http.Features.Get<IHttpRequestFeature>().RawTarget.Split('?')[0].Split('/').Last())));
        app.MapGet("/api/storeproductcategory", (string id, CDBDataContext db) =>
            new ItemProductTypeDM(db).GetAllByOrgId(StoreOrgId(db, id)).Where(c => c.IsStoreDisplay));
        app.MapGet("/api/storeproduct", (string id, string category, string searchtext, CDBDataContext db) =>
            new ItemDM(db).GetAllByOrgId(StoreOrgId(db, id)).Where(p => p.IsStoreDisplay
                && (category == null || p.ProductType == category)
                && (searchtext == null || $"{p.Name} {p.SearchKeyword}".Contains(searchtext, StringComparison.OrdinalIgnoreCase))));
        app.MapGet("/api/storeproductsearch", (string id, CDBDataContext db) =>
            new ProductSearchDM(db).GetAllByOrgId(StoreOrgId(db, id), "STORE").Select(s => new SearchText { SearchTextName = s }));

        // Function-app calls no data model serves: the quote request comes back as sent, and the
        // logs and e-mails answer 200.
        app.MapPost("/api/htRequestQuote", (CartQuoteRequest body) => body);
        app.MapPost("/api/htInsertAppStoreLog", () => Results.Ok());
        app.MapPost("/api/htInsertAppVisitorLog", () => Results.Ok());
        app.MapPost("/api/htSendEmailViaSendGrid", () => Results.Ok());
        app.MapPost("/api/htSendEmailForPosSalesReceipt", () => Results.Ok());
        app.MapPost("/api/htSendEmailForPosReturnOrderReceipt", () => Results.Ok());

        // InternetService's outside look-ups: the caller's address, and a plain record for an address.
        app.MapGet("/", (HttpContext context) => new IPAddress { Ip = context.Connection.RemoteIpAddress?.ToString() });
        app.MapGet("/{ip}/json", (string ip) => new IPAddressGeolocation { Ip = ip });
    }

    private static int StoreOrgId(CDBDataContext db, string uriName)
        => (int)(new StoreDM(db).GetByUriName(uriName)?.OrganizationId ?? 0);
}
