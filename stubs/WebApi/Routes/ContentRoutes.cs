using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>ContentService: photos, photo groups and tags, files and file types, pages, object types.</summary>
    public static void MapContent(WebApplication app)
    {
        // "id" is the organization for all, tagname, category and object; the owner for the others.
        app.MapGet("/api/photo", (int id, string type, string? tagname, int? categoryid, int? objecttypeid, CDBDataContext db) =>
        {
            var dm = new PhotoDM(db);
            return type.ToLowerInvariant() switch
            {
                "all" => dm.GetAllByOrgId(id),
                "tagname" => dm.GetAllByOrgIdTagName(id, tagname ?? ""),
                "category" => dm.GetAllByOrgIdCategoryId(id, categoryid ?? 0),
                "object" => dm.GetAllByOrgIdObjectTypeId(id, objecttypeid ?? 0),
                "productcategory" => dm.GetAllByProductCategoryId(id),
                "product" => dm.GetAllByProductId(id),
                "store" => dm.GetAllByStoreId(id),
                _ => new List<Photo>()
            };
        });
        app.MapPut("/api/Photo", (Photo item, CDBDataContext db) =>
        {
            var dm = new PhotoDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Photo", ([FromBody] Photo item, CDBDataContext db) =>
        {
            var dm = new PhotoDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        // Function-app calls: each hands the photo to the data model that sets that owner's default photo.
        app.MapPost("/api/htUpdateDefaultPhotoForProductCategory", (Photo item, CDBDataContext db) =>
        {
            new ItemProductTypeDM(db).UpdateDefaultPhotoIfNone(item.ProductCategoryId ?? 0, item.Filename);
            return item;
        });
        app.MapPost("/api/htUpdateDefaultPhotoForProduct", (Photo item, CDBDataContext db) =>
        {
            new PhotoDM(db).UpdateItemId(item);
            return item;
        });
        app.MapPost("/api/htUpdateDefaultPhotoForStore", (Photo item, CDBDataContext db) =>
        {
            new StoreDM(db).UpdateDefaultPhotoIfNone(item.StoreId ?? 0, item.Filename);
            return item;
        });

        app.MapGet("/api/photogroup", (int id, CDBDataContext db) => new PhotoGroupDM(db).GetAllByOrgId(id));
        app.MapPost("/api/PhotoGroup", (PhotoGroup item, CDBDataContext db) =>
        {
            var dm = new PhotoGroupDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/PhotoGroup", (PhotoGroup item, CDBDataContext db) =>
        {
            var dm = new PhotoGroupDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/PhotoGroup", ([FromBody] PhotoGroup item, CDBDataContext db) =>
        {
            var dm = new PhotoGroupDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/phototag", (int id, CDBDataContext db) => new PhotoTagDM(db).GetAllByOrgId(id));
        app.MapPost("/api/PhotoTag", (PhotoTag item, CDBDataContext db) =>
        {
            var dm = new PhotoTagDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/PhotoTag", (PhotoTag item, CDBDataContext db) =>
        {
            var dm = new PhotoTagDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/PhotoTag", ([FromBody] PhotoTag item, CDBDataContext db) =>
        {
            var dm = new PhotoTagDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        // Tag links have no single-row getter: the writes answer the body back, a new link with the
        // id the data model gives (-1 when the pair was already linked).
        app.MapGet("/api/phototagitem/{id}", (int id, CDBDataContext db) => new PhotoTagDM(db).GetItemAllByPhotoId(id));
        app.MapPost("/api/PhotoTagItem", (PhotoTagItem item, CDBDataContext db) =>
        {
            item.PhotoTagItemId = new PhotoTagDM(db).AddTagToPhoto(item);
            return item;
        });
        app.MapDelete("/api/PhotoTagItem", ([FromBody] PhotoTagItem item, CDBDataContext db) =>
        {
            new PhotoTagDM(db).RemoveTagFromPhoto(item);
            return item;
        });

        app.MapGet("/api/file", (int id, string type, CDBDataContext db) =>
        {
            var dm = new FileDM(db);
            return type.ToLowerInvariant() switch
            {
                "all" => dm.GetAllByOrgId(id),
                "supplier" => dm.GetAllBySupplierId(id),
                "purchaseorder" => dm.GetAllByPurchaseOrderId(id),
                "project" => dm.GetAllByProjectId(id),
                "customer" => dm.GetAllByCustomerId(id),
                "employee" => dm.GetAllByEmployeeId(id),
                "product" => dm.GetAllByProductId(id),
                "activity" => dm.GetAllByActivityId(id),
                "order" => dm.GetAllByOrderId(id),
                _ => new List<BrideRen.Models.File>()
            };
        });
        app.MapPut("/api/File", (BrideRen.Models.File item, CDBDataContext db) =>
        {
            var dm = new FileDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/File", ([FromBody] BrideRen.Models.File item, CDBDataContext db) =>
        {
            var dm = new FileDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/filetype", (int id, CDBDataContext db) => new FileTypeDM(db).GetAllByOrgId(id));
        app.MapPost("/api/FileType", (FileType item, CDBDataContext db) =>
        {
            var dm = new FileTypeDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/FileType", (FileType item, CDBDataContext db) =>
        {
            var dm = new FileTypeDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/FileType", ([FromBody] FileType item, CDBDataContext db) =>
        {
            var dm = new FileTypeDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/objecttype", (CDBDataContext db) => new ObjectTypeDM(db).GetByAll());

        app.MapGet("/api/page", (int id, CDBDataContext db) => new PageDM(db).GetAllByOrgId(id));
        app.MapPost("/api/Page", (Page item, CDBDataContext db) =>
        {
            var dm = new PageDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Page", (Page item, CDBDataContext db) =>
        {
            var dm = new PageDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Page", ([FromBody] Page item, CDBDataContext db) =>
        {
            var dm = new PageDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/pagecategory", (int id, CDBDataContext db) => new PageCategoryDM(db).GetAllByOrgId(id));
        app.MapPost("/api/PageCategory", (PageCategory item, CDBDataContext db) =>
        {
            var dm = new PageCategoryDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/PageCategory", (PageCategory item, CDBDataContext db) =>
        {
            var dm = new PageCategoryDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/PageCategory", ([FromBody] PageCategory item, CDBDataContext db) =>
        {
            var dm = new PageCategoryDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
    }
}
