/*
 * Checks photos, photo groups and tags, files and file types, pages and object types. Three tests
 * drive ContentService over HTTP from Stack.Http(); the other three call the data models on
 * Stack.Db() contexts and read rows back. Owners inserts with raw SQL an item, a product category
 * and a store organization for photos to attach to. DefaultPhotos reads back those three owners'
 * default-photo columns, so a test can see which photo each one shows. Photos and files go in
 * through PhotoDM.Add and FileDM.Add rather than the service.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using Microsoft.EntityFrameworkCore;
using File = BrideRen.Models.File;

namespace BrideRen.Tests;

/// <summary>Job 7: photos, files and pages.</summary>
public class ContentTests
{
    private static string Id() => Guid.NewGuid().ToString().ToUpper();

    /// <summary>An item and a product category of the organization, and a store (an organization of its own), with the given default photos.</summary>
    private static (long item, long category, long store) Owners(int org, string? photo = null)
    {
        // One GlobalId serves both the item row and the category row, which sit in different
        // tables, so each can be found again by it.
        string gid = Id();
        // A null photo is sent as an empty string, and NULLIF turns that into NULL, so an owner
        // made without a photo has no default at all.
        Stack.Sql("INSERT INTO tblItem (OrganizationId, GlobalId, ProfilePhoto) VALUES (@p0, @p1, NULLIF(@p2, ''))", org, gid, photo ?? "");
        Stack.Sql("INSERT INTO tblItemProductType (OrganizationId, GlobalId, DefaultPhoto) VALUES (@p0, @p1, NULLIF(@p2, ''))", org, gid, photo ?? "");
        // The store is an organization of its own, with an id from Stack.NewOrgId and IsStore set.
        int store = Stack.NewOrgId();
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, IsStore, DefaultPhotoForStore) VALUES (@p0, 1, NULLIF(@p1, ''))", store, photo ?? "");
        using var db = Stack.Db();
        return (db.tblItem.Single(i => i.GlobalId == gid).ItemId, db.tblItemProductType.Single(c => c.GlobalId == gid).ItemProductTypeId, store);
    }

    private static (string item, string category, string store) DefaultPhotos((long item, long category, long store) o)
    {
        // A new context for each read, so the columns come back as stored.
        using var db = Stack.Db();
        return (db.tblItem.Single(i => i.ItemId == o.item).ProfilePhoto, db.tblItemProductType.Single(c => c.ItemProductTypeId == o.category).DefaultPhoto,
            db.tblOrganization.Single(s => s.OrganizationId == o.store).DefaultPhotoForStore);
    }

    /// <summary>
    /// Only the owner id that matches the type is set; with no type, all three stay null. Filename
    /// is unique per photo, while OriginalFilename is always "shot.jpg", which the filename-exists
    /// check relies on.
    /// </summary>
    private static Photo NewPhoto(int org, Enums.ObjectType? type = null, long? owner = null) => new Photo
    {
        GlobalId = Id(), Filename = Id() + ".jpg", OriginalFilename = "shot.jpg", OrganizationId = org, ObjectTypeId = (long?)type,
        ItemId = type == Enums.ObjectType.Item ? owner : null, ProductCategoryId = type == Enums.ObjectType.ProductCategory ? owner : null,
        StoreId = type == Enums.ObjectType.Store ? owner : null, UpdatedBy = "test"
    };

    [Fact]
    public async Task ContentServiceListsEditsAndDefaultsPhotos()
    {
        int org = Stack.NewOrgId();
        var owners = Owners(org, "old.jpg");
        var content = new ContentService(Stack.Http());
        var group = await content.CreatePhotoGroup(new PhotoGroup { PhotoGroupName = "Shop", OrganizationId = org, UpdatedBy = "test" });
        using (var db = Stack.Db())
        {
            var dm = new PhotoDM(db);
            foreach (var p in new[] { NewPhoto(org, Enums.ObjectType.Item, owners.item), NewPhoto(org, Enums.ObjectType.ProductCategory, owners.category), NewPhoto(org, Enums.ObjectType.Store, owners.store) })
            {
                // Only the store photo joins the group.
                p.PhotoGroupId = p.StoreId == null ? null : group.PhotoGroupId;
                dm.Add(p);
            }
        }

        var all = (await content.GetPhotoList(org)).ToList();
        Assert.Equal(3, all.Count);
        // The split relies on the list coming back in the order the photos were added.
        var (item, category, store) = (all[0], all[1], all[2]);
        Assert.Equal(item.GlobalId, Assert.Single(await content.GetPhotoListForProduct((int)owners.item)).GlobalId);
        Assert.Equal(category.GlobalId, Assert.Single(await content.GetPhotoListForProductCategory((int)owners.category)).GlobalId);
        Assert.Equal(store.GlobalId, Assert.Single(await content.GetPhotoListForStore((int)owners.store)).GlobalId);
        // Object type 5 picks out only the store photo.
        Assert.Equal(store.GlobalId, Assert.Single(await content.GetPhotoListByObjectTypeId(org, 5)).GlobalId);
        Assert.Equal(store.GlobalId, Assert.Single(await content.GetPhotoListByCategoryId(org, (int)group.PhotoGroupId)).GlobalId);
        // The group counts its one store photo.
        Assert.Equal(1, Assert.Single(await content.GetPhotoGroupList(org)).PhotoCount);

        item.Title = " Front ";
        // The title is trimmed on update.
        Assert.Equal("Front", (await content.UpdatePhoto(item)).Title);

        // The product call makes the photo the item's profile photo even when it has one; the
        // category and store calls fill a default only when there is none.
        category.ItemId = owners.item;
        // Before this call, category.ItemId is pointed at the first item.
        await content.UpdateDefaultPhotoForProduct(category);
        await content.UpdateDefaultPhotoForProductCategory(category);
        await content.UpdateDefaultPhotoForStore(store);
        Assert.Equal((category.Filename, "old.jpg", "old.jpg"), DefaultPhotos(owners));
        // Owners without photos, for the fill case: the category and store below now take the
        // photos' filenames, and the item, not touched again, stays null.
        var bare = Owners(org);
        category.ProductCategoryId = bare.category;
        store.StoreId = bare.store;
        await content.UpdateDefaultPhotoForProductCategory(category);
        await content.UpdateDefaultPhotoForStore(store);
        Assert.Equal(((string)null, category.Filename, store.Filename), DefaultPhotos(bare));

        Assert.Equal(item.GlobalId, (await content.DeletePhoto(item)).GlobalId);
        // The deleted photo leaves the organization's list, so 3 becomes 2.
        Assert.Equal(2, (await content.GetPhotoList(org)).Count());
    }

    [Fact]
    public async Task ContentServiceEditsGroupsTagsAndTagLinks()
    {
        int org = Stack.NewOrgId();
        var content = new ContentService(Stack.Http());
        // The group name is trimmed on create.
        var group = await content.CreatePhotoGroup(new PhotoGroup { PhotoGroupName = " Walls ", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Walls", group.PhotoGroupName);
        group.PhotoGroupName = "Floors";
        Assert.Equal("Floors", (await content.UpdatePhotoGroup(group)).PhotoGroupName);
        Assert.Equal(group.GlobalId, Assert.Single(await content.GetPhotoGroupList(org)).GlobalId);
        await content.DeletePhotoGroup(group);
        // Deleting the organization's only group empties its list.
        Assert.Empty(await content.GetPhotoGroupList(org));

        var tag = await content.CreatePhotoTag(new PhotoTag { Tag = "Blue", OrganizationId = org, UpdatedBy = "test" });
        tag.Tag = "Red";
        Assert.Equal("Red", (await content.UpdatePhotoTag(tag)).Tag);
        // A photo with no owner and no object type.
        var photo = NewPhoto(org);
        using (var db = Stack.Db()) new PhotoDM(db).Add(photo);
        // The PhotoId is read from the list, since Add identifies the photo only by GlobalId.
        long photoId = Assert.Single(await content.GetPhotoList(org)).PhotoId;

        // The link names the photo and the tag by GlobalId; the same object is reused to remove it
        // below.
        var link = new PhotoTagItem { PhotoGlobalId = photo.GlobalId, TagGlobalId = tag.GlobalId, UpdatedBy = "test" };
        var added = await content.AddTagToPhoto(link);
        Assert.Equal(tag.GlobalId, added.TagGlobalId);
        var item = Assert.Single(await content.GetPhotoTagItemList((int)photoId));
        Assert.Equal(("Red", photo.GlobalId, added.PhotoTagItemId), (item.Tag, item.PhotoGlobalId, item.PhotoTagItemId));
        // Searching "red" finds the tag renamed to "Red", so the match ignores case.
        Assert.Equal(photo.GlobalId, Assert.Single(await content.GetPhotoListByTagName(org, "red")).GlobalId);
        Assert.Equal(1, Assert.Single(await content.GetPhotoTagList(org)).PhotoCount);

        // Removing the link drops it from the photo's tags and from the tag search.
        await content.RemoveTagFromPhoto(link);
        Assert.Empty(await content.GetPhotoTagItemList((int)photoId));
        Assert.Empty(await content.GetPhotoListByTagName(org, "Red"));
        await content.DeletePhotoTag(tag);
        Assert.Empty(await content.GetPhotoTagList(org));
    }

    [Fact]
    public async Task ContentServiceEditsFilesFileTypesAndPages()
    {
        int org = Stack.NewOrgId();
        var content = new ContentService(Stack.Http());
        var type = await content.CreateFileType(new FileType { FileTypeName = "Invoice", OrganizationId = org, UpdatedBy = "test" });
        type.FileTypeName = "Bill";
        Assert.Equal("Bill", (await content.UpdateFileType(type)).FileTypeName);
        string gid = Id();
        using (var db = Stack.Db())
            new FileDM(db).Add(new File { GlobalId = gid, Filename = "f1", OriginalFilename = "bill.pdf", ContentType = ".pdf", Size = 2048, OrganizationId = org, CustomerId = org * 100L, ObjectTypeId = 3, UpdatedBy = "test" });

        var file = Assert.Single(await content.GetFileList(org));
        // The title is the original filename without its extension ("bill"), and SizeKb is 2048 /
        // 1024 = 2.
        Assert.Equal(("bill", "Customer", 2), (file.Title, file.ObjectType, file.SizeKb));
        Assert.Equal(gid, Assert.Single(await content.GetFileListForCustomer(org * 100)).GlobalId);
        file.Title = "March";
        file.FileTypeId = type.FileTypeId;
        var updated = await content.UpdateFile(file);
        Assert.Equal(("March", "Bill"), (updated.Title, updated.FileType));
        // Single finds the type by GlobalId, since the list also holds types not made by this
        // test.
        Assert.Equal(1, (await content.GetFileTypeList(org)).Single(t => t.GlobalId == type.GlobalId).FileCount);
        await content.DeleteFile(updated);
        Assert.Empty(await content.GetFileList(org));
        await content.DeleteFileType(type);
        // DoesNotContain rather than Empty, because system types with no organization stay in
        // every organization's list, as the last test shows.
        Assert.DoesNotContain(await content.GetFileTypeList(org), t => t.GlobalId == type.GlobalId);

        var category = await content.CreatePageCategory(new PageCategory { PageCategoryName = "Help", OrganizationId = org, UpdatedBy = "test" });
        category.PageCategoryName = "Guides";
        Assert.Equal("Guides", (await content.UpdatePageCategory(category)).PageCategoryName);
        var page = await content.CreatePage(new Page { Title = "Returns", Body = "<p>30 days</p>", IsPublished = true, PageCategoryId = category.PageCategoryId, OrganizationId = org, UpdatedBy = "test" });
        // The new page comes back with its category's name joined in.
        Assert.Equal("Guides", page.PageCategoryName);
        page.Title = "Refunds";
        Assert.Equal("Refunds", (await content.UpdatePage(page)).Title);
        Assert.Equal(1, Assert.Single(await content.GetPageCategoryList(org)).PageCount);
        Assert.Equal("Refunds", Assert.Single(await content.GetPageList(org)).Title);
        await content.DeletePage(page);
        await content.DeletePageCategory(category);
        Assert.Empty(await content.GetPageList(org));
        Assert.Empty(await content.GetPageCategoryList(org));

        // Exactly six object types, in this order.
        Assert.Equal(new[] { "Item", "Supplier", "Customer", "ProductCategory", "Store", "Purchase Order" },
            (await content.GetObjectTypeList()).Select(o => o.ObjectTypeName));
    }

    /// <summary>The object-type ids PhotoDM.Add switches on are the seeded ones.</summary>
    [Fact]
    public void AddingAPhotoFillsItsOwnersDefaultPhotoOnlyWhenItHasNone()
    {
        int org = Stack.NewOrgId();
        var bare = Owners(org);
        var set = Owners(org, "old.jpg");
        using var db = Stack.Db();
        // The seeded types' names and ids must match the enum's, so the ids PhotoDM.Add switches
        // on pick the right owner.
        var names = new ObjectTypeDM(db).GetByAll().ToDictionary(o => o.ObjectTypeName, o => o.ObjectTypeId);
        foreach (var type in Enum.GetValues<Enums.ObjectType>())
            Assert.Equal((long)type, names[type.ToString()]);

        var dm = new PhotoDM(db);
        var photos = new List<Photo>();
        // Six photos: item, category and store for the owners without photos (indexes 0 to 2),
        // then for the owners with old.jpg (3 to 5).
        foreach (var o in new[] { bare, set })
            foreach (var (type, owner) in new[] { (Enums.ObjectType.Item, o.item), (Enums.ObjectType.ProductCategory, o.category), (Enums.ObjectType.Store, o.store) })
            {
                photos.Add(NewPhoto(org, type, owner));
                dm.Add(photos[^1]);
            }
        // Owners without photos take the first photo added for them.
        Assert.Equal((photos[0].Filename, photos[1].Filename, photos[2].Filename), DefaultPhotos(bare));
        // Owners that already show old.jpg keep it.
        Assert.Equal(("old.jpg", "old.jpg", "old.jpg"), DefaultPhotos(set));

        // Removing a photo takes it off the items that show it and frees its original filename.
        Assert.True(dm.IsExistByOriginalFilename(org, "shot.jpg"));
        // All six photos share the original name "shot.jpg", so it is free only after every one is
        // removed.
        foreach (var p in photos) dm.Remove(p);
        Assert.Null(DefaultPhotos(bare).item);
        Assert.False(dm.IsExistByOriginalFilename(org, "shot.jpg"));
        // A removed photo is still found by its GlobalId.
        Assert.NotNull(dm.GetByGlobalId(photos[0].GlobalId));
    }

    [Fact]
    public void TagLinksRefreshThePhotosTagsAndDeletedTagsDropOut()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        var photo = NewPhoto(org);
        new PhotoDM(db).Add(photo);
        var dm = new PhotoTagDM(db);
        string red = dm.Add(new PhotoTag { Tag = "Red", OrganizationId = org }), blue = dm.Add(new PhotoTag { Tag = "Blue", OrganizationId = org });
        // A new link gives a positive id.
        Assert.True(dm.AddTagToPhoto(new PhotoTagItem { PhotoGlobalId = photo.GlobalId, TagGlobalId = red }) > 0);
        Assert.True(dm.AddTagToPhoto(new PhotoTagItem { PhotoGlobalId = photo.GlobalId, TagGlobalId = blue }) > 0);
        // Linking the same tag to the same photo again gives -1.
        Assert.Equal(-1, dm.AddTagToPhoto(new PhotoTagItem { PhotoGlobalId = photo.GlobalId, TagGlobalId = red }));
        // Read without tracking, so the stored Tags column is seen. It lists the names in the
        // order Blue, Red, although Red was linked first.
        Assert.Equal("Blue, Red", db.tblPhoto.AsNoTracking().Single(p => p.GlobalId == photo.GlobalId).Tags);
        Assert.Equal(new[] { "Blue", "Red" }, dm.GetItemAllByOrgId(org).Select(t => t.Tag));

        // The deleted tag must drop out of the photo's tags, the tag search and the tag list.
        dm.Remove(new PhotoTag { GlobalId = blue });
        long photoId = db.tblPhoto.Single(p => p.GlobalId == photo.GlobalId).PhotoId;
        Assert.Equal(new[] { "Red" }, dm.GetItemAllByPhotoId((int)photoId).Select(t => t.Tag));
        Assert.Empty(new PhotoDM(db).GetAllByOrgIdTagName(org, "Blue"));
        Assert.Equal(new[] { "Red" }, dm.GetAllByOrgId(org).Select(t => t.Tag));

        // A removed photo no longer counts for its tags; unknown photos or tags throw.
        new PhotoDM(db).Remove(photo);
        // Clears tracked entities, so the reads below take fresh values from the database rather
        // than tracked copies.
        db.ChangeTracker.Clear();
        // The Red link still exists, but the removed photo no longer counts: the count is 0.
        Assert.Equal(0, dm.GetByGlobalId(red).PhotoCount);
        Assert.Empty(dm.GetItemAllByOrgId(org));
        // A photo GlobalId that matches no row throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => dm.RemoveTagFromPhoto(new PhotoTagItem { PhotoGlobalId = "NO-SUCH-PHOTO", TagGlobalId = red }));
    }

    [Fact]
    public void FilesMoveBetweenOwnersAndSystemFileTypesStayUnchanged()
    {
        // o = org * 100 gives owner ids derived from this organization; the file is tied to o + 1
        // to o + 8.
        int org = Stack.NewOrgId(), o = org * 100;
        using var db = Stack.Db();
        var dm = new FileDM(db);
        // One file tied to a project, an employee, a product, an activity and an order at once;
        // each lookup below finds it.
        string gid = dm.Add(new File { GlobalId = Id(), Filename = "f", OriginalFilename = "quote.pdf", ContentType = ".pdf", OrganizationId = org, ProjectId = o + 1, EmployeeId = o + 2, ProductId = o + 3, ActivityId = o + 4, OrderId = o + 5 });
        Assert.Equal(gid, Assert.Single(dm.GetAllByProjectId(o + 1)).GlobalId);
        Assert.Single(dm.GetAllByEmployeeId(o + 2));
        Assert.Single(dm.GetAllByProductId(o + 3));
        Assert.Single(dm.GetAllByActivityId(o + 4));
        Assert.Single(dm.GetAllByOrderId(o + 5));

        // Each conversion links one more owner and leaves the earlier links set.
        dm.ConvertToSupplierAttachment(new File { GlobalId = gid, SupplierId = o + 6 });
        // Clears tracked entities between conversions, so each one works on the stored row.
        db.ChangeTracker.Clear();
        Assert.Equal("Supplier", Assert.Single(dm.GetAllBySupplierId(o + 6)).ObjectType);
        dm.ConvertToCustomerAttachment(new File { GlobalId = gid, CustomerId = o + 7 });
        db.ChangeTracker.Clear();
        Assert.Equal("Customer", Assert.Single(dm.GetAllByCustomerId(o + 7)).ObjectType);
        dm.ConvertToPurchaseOrderAttachment(gid, new PurchaseOrder { PurchaseOrderId = o + 8 });
        db.ChangeTracker.Clear();
        var file = Assert.Single(dm.GetAllByPurchaseOrderId(o + 8));
        // After the purchase order conversion, the object type and file type reflect it, and the
        // supplier and customer ids set earlier are still there.
        Assert.Equal(("Purchase Order", "Purchase Attachment", (long?)(o + 6), (long?)(o + 7)), (file.ObjectType, file.FileType, file.SupplierId, file.CustomerId));
        dm.Remove(file);
        // The removed file leaves the owner lookups but is still found by GlobalId.
        Assert.Empty(dm.GetAllBySupplierId(o + 6));
        Assert.Equal(gid, dm.GetByGlobalId(gid).GlobalId);

        string system = Id();
        // A file type inserted with no organization is a system type.
        Stack.Sql("INSERT INTO tblFileType (FileType, GlobalId) VALUES ('Contract', @p0)", system);
        var types = new FileTypeDM(db);
        types.Update(new FileType { GlobalId = system, FileTypeName = "Changed" });
        types.Remove(new FileType { GlobalId = system });
        // Neither the update nor the remove changes it: a new organization's list still shows
        // "Contract", flagged as system.
        var listed = types.GetAllByOrgId(Stack.NewOrgId()).Single(t => t.GlobalId == system);
        Assert.Equal(("Contract", 1), (listed.FileTypeName, listed.IsSystem));
        // The organization's list includes type id 5, though this test did not make it.
        Assert.Contains(types.GetAllByOrgId(org), t => t.FileTypeId == 5);
    }
}
