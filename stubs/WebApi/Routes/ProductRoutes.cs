using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>ProductService: products, categories, brands, tags, statuses, search, label queue, inventory.</summary>
    public static void MapProduct(WebApplication app)
    {
        // id is an organization for all and pos, a tag for tag, and a product for parent and child.
        app.MapGet("/api/product", (int id, string type, CDBDataContext db) => (type ?? "").ToLower() switch
        {
            "all" => Results.Ok(new ItemDM(db).GetAllByOrgId(id)),
            "tag" => Results.Ok(new ItemDM(db).GetAllByTagId(id)),
            "pos" => Results.Ok(new ItemDM(db).GetAllForPOSByOrgId(id)),
            "parent" => Results.Ok(Linked(db, new ItemParentChildDM(db).GetParentAllByItemId(id), l => l.ParentProductId)),
            "child" => Results.Ok(Linked(db, new ItemParentChildDM(db).GetChildAllByItemId(id), l => l.ChildProductId)),
            _ => Results.Ok(new List<Product>())
        });
        app.MapGet("/api/product/{globalId}", (string globalId, CDBDataContext db) => new ItemDM(db).GetByGlobalId(globalId));
        app.MapPost("/api/product", (Product item, CDBDataContext db) =>
        {
            var dm = new ItemDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        // The body's UpdateType names the ItemDM update to run; none (or another name) runs Update.
        app.MapPut("/api/product", (Product item, CDBDataContext db) =>
        {
            var dm = new ItemDM(db);
            switch ((item.UpdateType ?? "").ToLower())
            {
                case "enableinventory": dm.EnableInventory(item); break;
                case "disableinventory": dm.DisableInventory(item); break;
                case "updateinventory": dm.UpdateInventory(item); break;
                case "updatekeyword": dm.UpdateKeyword(item); break;
                case "updatepricing": dm.UpdatePricing(item); break;
                case "updateforstore": dm.UpdateForStore(item); break;
                default: dm.Update(item); break;
            }
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/product", ([FromBody] Product item, CDBDataContext db) =>
        {
            var dm = new ItemDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        // id is the product whose stock history is listed.
        app.MapGet("/api/productinventory", (int id, CDBDataContext db) => new ItemInventoryDM(db).GetAllByItemId(id));

        app.MapGet("/api/productcategory/{globalId}", (string globalId, CDBDataContext db) => new ItemProductTypeDM(db).GetByGlobalId(globalId));
        app.MapGet("/api/productcategory", (int id, CDBDataContext db) => new ItemProductTypeDM(db).GetAllByOrgId(id));
        app.MapPost("/api/productcategory", (ProductCategory item, CDBDataContext db) =>
        {
            var dm = new ItemProductTypeDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/productcategory", (ProductCategory item, CDBDataContext db) =>
        {
            var dm = new ItemProductTypeDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/productcategory", ([FromBody] ProductCategory item, CDBDataContext db) =>
        {
            var dm = new ItemProductTypeDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/productbrand", (int id, CDBDataContext db) => new ItemBrandDM(db).GetAllByOrgId(id));
        app.MapPost("/api/productbrand", (ProductBrand item, CDBDataContext db) =>
        {
            var dm = new ItemBrandDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/productbrand", (ProductBrand item, CDBDataContext db) =>
        {
            var dm = new ItemBrandDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/productbrand", ([FromBody] ProductBrand item, CDBDataContext db) =>
        {
            var dm = new ItemBrandDM(db);
            dm.Delete(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/producttag", (int id, CDBDataContext db) => new ItemTagDM(db).GetAllByOrgId(id));
        app.MapPost("/api/producttag", (ProductTag item, CDBDataContext db) =>
        {
            var dm = new ItemTagDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/producttag", (ProductTag item, CDBDataContext db) =>
        {
            var dm = new ItemTagDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/producttag", ([FromBody] ProductTag item, CDBDataContext db) =>
        {
            var dm = new ItemTagDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/productstatus", (CDBDataContext db) => new ItemStatusDM(db).GetByAll());

        // The data model gives plain strings; the client reads objects with SearchTextName.
        app.MapGet("/api/productsearch", (int id, string resulttype, CDBDataContext db) =>
            new ProductSearchDM(db).GetAllByOrgId(id, resulttype).Select(s => new SearchText { SearchTextName = s }));

        // id is the product whose tag links are listed. A link has no getter: writes answer the
        // body, a new link with the id the data model gives (-1 when the pair was already linked).
        app.MapGet("/api/producttagitem", (int id, CDBDataContext db) => new ItemTagDM(db).GetItemAllByItemId(id).Select(t => new ProductTagItem
            { ItemId = id, ItemTagId = t.ItemTagId, Tag = t.Tag, OrganizationId = t.OrganizationId, CreatedBy = t.CreatedBy, CreatedDate = t.CreatedDate }));
        app.MapPost("/api/producttagitem", (ProductTagItem item, CDBDataContext db) =>
        {
            item.ItemTagItemId = new ItemTagDM(db).AddTagToItem(item);
            return item;
        });
        app.MapDelete("/api/producttagitem", ([FromBody] ProductTagItem item, CDBDataContext db) =>
        {
            new ItemTagDM(db).RemoveTagFromItem(item);
            return item;
        });

        app.MapGet("/api/inventoryreport", (int id, CDBDataContext db) => new ReportDM(db).GetInventoryReport(id));

        // The queue has no single-row getter, so writes answer the body. On POST the body's
        // GlobalId is the product's; on PUT and DELETE it is the queue row's.
        app.MapGet("/api/labelqueue", (int id, CDBDataContext db) => new LabelQueueDM(db).GetAllByOrgId(id));
        app.MapPost("/api/labelqueue", (LabelQueue item, CDBDataContext db) =>
        {
            new LabelQueueDM(db).Add(item);
            return item;
        });
        app.MapPut("/api/labelqueue", (LabelQueue item, CDBDataContext db) =>
        {
            new LabelQueueDM(db).UpdateQuantity(item);
            return item;
        });
        app.MapDelete("/api/labelqueue", ([FromBody] LabelQueue item, CDBDataContext db) =>
        {
            new LabelQueueDM(db).Remove(item);
            return item;
        });

        // A link has no getter: writes answer the body, a new link with its GlobalId.
        app.MapPost("/api/productparentchild", (ProductParentChild item, CDBDataContext db) =>
        {
            item.ProductParentChildGlobalId = new ItemParentChildDM(db).Add(item);
            return item;
        });
        app.MapDelete("/api/productparentchild", ([FromBody] ProductParentChild item, CDBDataContext db) =>
        {
            new ItemParentChildDM(db).Remove(item);
            return item;
        });
    }

    /// <summary>The products the links point to (read from the link's organization), each with its link's GlobalId.</summary>
    private static IEnumerable<Product> Linked(CDBDataContext db, List<ProductParentChild> links, Func<ProductParentChild, long> product)
        => links.SelectMany(l => new ItemDM(db).GetAllByOrgId((int)(l.OrganizationId ?? 0)).Where(p => p.ItemId == product(l))
            .Select(p => { p.ItemParentChildGlobalId = l.ProductParentChildGlobalId; return p; }));
}
