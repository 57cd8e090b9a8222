/*
 * Integration tests for products, inventory history, tags, categories, brands, the label queue and
 * parent-child links. They run mostly through the HTTP-backed ProductService. NewItem seeds
 * tblItem rows directly for tests that need items without going through the service, and ItemId
 * maps a GlobalId to the numeric key that the link and list calls take, cast to int. Each test
 * works in a fresh organization id.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;

namespace BrideRen.Tests;

/// <summary>Job 6: products and inventory.</summary>
public class ProductTests
{
    /// <summary>
    /// Writes IsDeleted 0 so the item starts live; status defaults to 1, which the status list
    /// names "Active", and null leaves it unset. Returns the item's GlobalId.
    /// </summary>
    private static string NewItem(int org, string name, string sku, int? status = 1, int count = 0, bool tracked = false, decimal cost = 0)
    {
        string id = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql("INSERT INTO tblItem (OrganizationId, Name, Sku, GlobalId, ItemStatusId, InventoryCount, IsInventory, PricePerUnitPurchase, IsDeleted) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0)",
            org, name, sku, id, status, count, tracked, cost);
        return id;
    }

    private static long ItemId(string globalId)
    {
        using var db = Stack.Db();
        // Single throws for an unknown GlobalId, so a missing seed fails here.
        return db.tblItem.Single(i => i.GlobalId == globalId).ItemId;
    }

    [Fact]
    public async Task ProductServiceWritesProductsAndReadsTheirStock()
    {
        int org = Stack.NewOrgId();
        // SkuSeed 1000 makes the organization's first generated SKU "1000".
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, Name, SkuSeed) VALUES (@p0, 'Shop', 1000)", org);
        string sku;
        using (var db = Stack.Db()) sku = new OrganizationDM(db).GetNextSku(org);
        var products = new ProductService(Stack.Http());

        // The name is trimmed, and with IsInventory set, NewInventoryCount 5 becomes the starting
        // count.
        var created = await products.CreateProduct(new Product { Name = " Veil ", Sku = sku, OrganizationId = org, ItemStatusId = 1, IsInventory = true, NewInventoryCount = 5, PricePerUnitSale = 20m, UpdatedBy = "test" });
        Assert.Equal("1000", created.Sku);
        Assert.Equal("Veil", created.Name);
        Assert.Equal(5, created.InventoryCount);
        Assert.Equal("Active", created.ItemStatus);
        var history = await products.GetProductInventoryList((int)created.ItemId);
        // History is newest first: creation logs "Inventory Enabled" with quantity 0, then the
        // initial adjustment of 5.
        Assert.Equal(new[] { "Adjustment: Initial Quantity", "Inventory Enabled" }, history.Select(h => h.Note));
        Assert.Equal(new int?[] { 5, 0 }, history.Select(h => h.Quantity));

        created.Description = "Lace";
        var updated = await products.UpdateProduct(created);
        Assert.Equal("Lace", updated.Description);
        Assert.Equal(created.GlobalId, (await products.GetProduct(created.GlobalId)).GlobalId);
        Assert.Equal(new[] { "Veil" }, (await products.GetProductList(org)).Select(p => p.Name));
        Assert.Single(await products.GetProductListForPOS(org));

        var deleted = await products.DeleteProduct(updated);
        Assert.Equal(created.GlobalId, deleted.GlobalId);
        Assert.Empty(await products.GetProductList(org));
    }

    [Fact]
    public async Task UpdateTypeRunsTheNarrowUpdateItNames()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        var p = await products.CreateProduct(new Product { Name = "Gown", Sku = "G1", Code = "C1", OrganizationId = org, PricePerUnitSale = 100m, UpdatedBy = "test" });
        Assert.False(p.IsInventory);

        // UpdateType matches regardless of case. Setting 7 on an untracked product turns tracking
        // on and logs +7 from 0 as "Adjustment: Count".
        p.UpdateType = "UPDATEINVENTORY"; p.NewInventoryCount = 7; p.InventoryAdjustmentReason = "Count";
        Assert.Equal(7, (await products.UpdateProduct(p)).InventoryCount);
        p.UpdateType = "updateinventory"; p.InventoryAdjustmentReason = "";
        await products.UpdateProduct(p); // unchanged count logs nothing
        p.NewInventoryCount = 4;
        // Going from 7 to 4 with an empty reason logs -3 from 7 under the bare note "Adjustment".
        var after = await products.UpdateProduct(p);
        Assert.Equal(4, after.InventoryCount);
        Assert.True(after.IsInventory);
        p.UpdateType = "DisableInventory";
        // Disabling zeroes the count and logs -4 from 4; enabling again logs 0 from 0.
        after = await products.UpdateProduct(p);
        Assert.False(after.IsInventory);
        Assert.Equal(0, after.InventoryCount);
        p.UpdateType = "EnableInventory";
        Assert.True((await products.UpdateProduct(p)).IsInventory);
        var history = (await products.GetProductInventoryList((int)p.ItemId)).ToList();
        Assert.Equal(new[] { "Inventory Enabled", "Inventory Disabled", "Adjustment", "Adjustment: Count" }, history.Select(h => h.Note));
        Assert.Equal(new int?[] { 0, -4, -3, 7 }, history.Select(h => h.Quantity));
        Assert.Equal(new int?[] { 0, 4, 7, 0 }, history.Select(h => h.PreviousCount));

        // The narrow updates leave the other fields alone; a plain Update writes them all.
        p.Name = "Renamed"; p.SearchKeyword = " bridal "; p.PricePerUnitSale = 90m; p.IsStoreDisplay = true; p.SortOrder = 3;
        // UpdateKeyword writes only the trimmed keyword, so the new name and price are not saved
        // yet.
        p.UpdateType = "UpdateKeyword";
        after = await products.UpdateProduct(p);
        Assert.Equal(("Gown", "bridal", 100m), (after.Name, after.SearchKeyword, after.PricePerUnitSale));
        p.UpdateType = "UpdatePricing";
        Assert.Equal(90m, (await products.UpdateProduct(p)).PricePerUnitSale);
        p.UpdateType = "UpdateForStore";
        after = await products.UpdateProduct(p);
        // UpdateForStore writes the display flag and sort order but still not the name.
        Assert.Equal(("Gown", true, 3), (after.Name, after.IsStoreDisplay, after.SortOrder));
        p.UpdateType = null;
        after = await products.UpdateProduct(p);
        // A plain update saves the name, yet the count stays 0 although NewInventoryCount is still
        // 4, so a plain update leaves stock alone.
        Assert.Equal(("Renamed", 0), (after.Name, after.InventoryCount));
    }

    [Fact]
    public void ProductListsLeaveOutDeletedProductsAndThePosListInactiveOnes()
    {
        int org = Stack.NewOrgId();
        string active = NewItem(org, "Active", "A1");
        string unset = NewItem(org, "Unset", "U1", status: null);
        string inactive = NewItem(org, "Inactive", "I1", status: 2);
        string gone = NewItem(org, "Gone", "D1");
        using var db = Stack.Db();
        var dm = new ItemDM(db);
        dm.Remove(new Product { GlobalId = gone, UpdatedBy = "test" });

        // The organization list is ordered by name and skips the removed item whatever its status.
        Assert.Equal(new[] { "Active", "Inactive", "Unset" }, dm.GetAllByOrgId(org).Select(p => p.Name));
        // The POS list also drops status 2 but keeps an item whose status is null.
        Assert.Equal(new[] { "Active", "Unset" }, dm.GetAllForPOSByOrgId(org).Select(p => p.Name));
        // GetByGlobalId still returns a removed item.
        Assert.Equal(gone, dm.GetByGlobalId(gone).GlobalId);
        Assert.Equal((int)ItemId(active), dm.GetIdByGlobalId(active));
        // An unknown GlobalId gives 0 rather than an exception.
        Assert.Equal(0, dm.GetIdByGlobalId("NO-SUCH-ITEM"));

        dm.UpdateProfilePhoto((int)ItemId(unset), "unset.jpg");
        // Read back on a new context, so the value comes from the database rather than a tracked
        // entity.
        Assert.Equal("unset.jpg", new ItemDM(Stack.Db()).GetByGlobalId(unset).ProfilePhotoUrl);
    }

    [Fact]
    public async Task TagLinksFillTheProductTagsAndTagLists()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        string veil = NewItem(org, "Veil", "V1"), ring = NewItem(org, "Ring", "R1"), gone = NewItem(org, "Gone", "G1");
        long veilId = ItemId(veil), ringId = ItemId(ring), goneId = ItemId(gone);
        // Tag text is trimmed on create.
        var lace = await products.CreateProductTag(new ProductTag { Tag = " Lace ", OrganizationId = org, UpdatedBy = "test" });
        var gold = await products.CreateProductTag(new ProductTag { Tag = "Gold", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Lace", lace.Tag);

        foreach (var (item, tag) in new[] { (veilId, lace), (veilId, gold), (ringId, gold), (goneId, gold) })
            Assert.True((await products.CreateProductTagItem(new ProductTagItem { ItemId = item, ItemTagId = tag.ItemTagId, OrganizationId = org, CreatedBy = "test" })).ItemTagItemId > 0);
        // Linking a pair that already exists returns ItemTagItemId -1 instead of a second row.
        Assert.Equal(-1, (await products.CreateProductTagItem(new ProductTagItem { ItemId = veilId, ItemTagId = lace.ItemTagId, OrganizationId = org })).ItemTagItemId);
        // Gone is removed after linking, so Gold keeps a link row that points at a deleted item.
        new ItemDM(Stack.Db()).Remove(new Product { GlobalId = gone });

        var veilRow = await products.GetProduct(veil);
        // Tag names are joined with ", " in alphabetical order, and TagIds follow the same order
        // without spaces.
        Assert.Equal(("Gold, Lace", $"{gold.ItemTagId},{lace.ItemTagId}"), (veilRow.Tags, veilRow.TagIds));
        var veilTags = await products.GetProductTagItemList((int)veilId);
        Assert.Equal(new[] { ("Gold", (long?)veilId), ("Lace", veilId) }, veilTags.Select(t => (t.Tag, t.ItemId)));
        Assert.Equal(new[] { "Ring", "Veil" }, (await products.GetProductListByTagId((int)gold.ItemTagId)).Select(p => p.Name));
        // Gold counts 2, not 3, because the link to the deleted item is skipped; tags come in name
        // order.
        Assert.Equal(new int?[] { 2, 1 }, (await products.GetProductTagList(org)).Select(t => t.ProductCount));
        using (var db = Stack.Db())
            Assert.Equal(new[] { ("Gold", (int?)2), ("Lace", 1) }, new ItemTagDM(db).GetItemAllByOrgId(org).Select(t => (t.Tag, t.ProductCount)));

        // veilTags is in tag-name order, so First is the Gold link, and removing it leaves Lace.
        await products.DeleteProductTagItem(veilTags.First());
        Assert.Equal(("Lace", $"{lace.ItemTagId}"), ((await products.GetProduct(veil)).Tags, (await products.GetProduct(veil)).TagIds));

        lace.Tag = "Silk";
        Assert.Equal("Silk", (await products.UpdateProductTag(lace)).Tag);
        await products.DeleteProductTag(lace);
        Assert.Equal(new[] { "Gold" }, (await products.GetProductTagList(org)).Select(t => t.Tag));
        Assert.Empty(await products.GetProductTagItemList((int)veilId));
    }

    [Fact]
    public async Task CategoriesAndBrandsCountTheirProductsAndDropWhenDeleted()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        var dresses = await products.CreateProductCategory(new ProductCategory { CategoryName = "Dresses", IsTopLevel = true, SortOrder = 1, OrganizationId = org, UpdatedBy = "test" });
        var gowns = await products.CreateProductCategory(new ProductCategory { CategoryName = " Gowns ", ParentId = dresses.CategoryId, SortOrder = 2, Code = "GW", OrganizationId = org, UpdatedBy = "test" });
        // FullName joins parent and child with " > ", and the child name is trimmed.
        Assert.Equal(("Gowns", "Dresses", "Dresses > Gowns", dresses.GlobalId), (gowns.CategoryName, gowns.ParentName, gowns.FullName, gowns.ParentGlobalId));
        var brand = await products.CreateProductBrand(new ProductBrand { Brand = " Vera ", Description = "d", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Vera", brand.Brand);

        await products.CreateProduct(new Product { Name = "A", OrganizationId = org, ProductTypeId = gowns.CategoryId, BrandId = brand.ItemBrandId, UpdatedBy = "test" });
        var b = await products.CreateProduct(new Product { Name = "B", OrganizationId = org, ProductTypeId = gowns.CategoryId, BrandId = brand.ItemBrandId, UpdatedBy = "test" });
        Assert.Equal(("Gowns", "Vera", gowns.GlobalId), (b.ProductType, b.Brand, b.ProductTypeGlobalId));
        // Deleting B leaves only A counted under Gowns and under the brand.
        await products.DeleteProduct(b);

        var categories = (await products.GetProductCategoryList(org)).ToList();
        // Dresses holds no product directly but has one child; Gowns has one live product and no
        // children.
        Assert.Equal(new[] { ("Dresses", (int?)0, (int?)1), ("Gowns", 1, 0) }, categories.Select(c => (c.CategoryName, c.ProductCount, c.ChildCount)));
        Assert.Equal(1, Assert.Single(await products.GetProductBrandList(org)).ProductCount);

        gowns.CategoryName = "Ball Gowns";
        Assert.Equal("Ball Gowns", (await products.UpdateProductCategory(gowns)).CategoryName);
        Assert.Equal("Ball Gowns", (await products.GetProductCategory(gowns.GlobalId)).CategoryName);
        // Setting the description to null writes null rather than keeping the old text.
        brand.Description = null;
        Assert.Null((await products.UpdateProductBrand(brand)).Description);

        Assert.Equal(gowns.GlobalId, (await products.DeleteProductCategory(gowns)).GlobalId);
        Assert.Equal(brand.GlobalId, (await products.DeleteProductBrand(brand)).GlobalId);
        // After Gowns is deleted, Dresses is the only category and its ChildCount drops to 0.
        Assert.Equal(0, Assert.Single(await products.GetProductCategoryList(org)).ChildCount);
        Assert.Empty(await products.GetProductBrandList(org));
    }

    [Fact]
    public async Task LabelQueueSumsAnItemsLiveRowAndStartsAnewAfterRemoval()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        string veil = NewItem(org, "Veil", "V1");
        await products.CreateLabelQueue(new LabelQueue { GlobalId = veil, Quantity = 3, OrganizationId = org, UpdatedBy = "test" });
        await products.CreateLabelQueue(new LabelQueue { GlobalId = veil, Quantity = 5, OrganizationId = org, UpdatedBy = "test" });
        var row = Assert.Single(await products.GetLabelQueueList(org));
        Assert.Equal(("Veil", "V1", (int?)8, ItemId(veil)), (row.ProductName, row.Sku, row.Quantity, row.ItemId.Value));

        row.Quantity = 2;
        // Update replaces the quantity with 2 rather than adding to it.
        await products.UpdateLabelQueue(row);
        Assert.Equal(2, Assert.Single(await products.GetLabelQueueList(org)).Quantity);
        await products.DeleteLabelQueue(row);
        Assert.Empty(await products.GetLabelQueueList(org));
        // After the row is deleted, adding starts a new row with quantity 1 and its own GlobalId.
        await products.CreateLabelQueue(new LabelQueue { GlobalId = veil, Quantity = 1, OrganizationId = org });
        var fresh = Assert.Single(await products.GetLabelQueueList(org));
        Assert.Equal(1, fresh.Quantity);
        Assert.NotEqual(row.GlobalId, fresh.GlobalId);
    }

    [Fact]
    public async Task InventoryReportValuesTrackedStockAndSearchListsNamesOrSkus()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        NewItem(org, "Veil", "V1", count: 4, tracked: true, cost: 2.5m);
        NewItem(org, "Veil", "V2", count: 0, tracked: true, cost: 9m);
        NewItem(org, "Ring", "R1", count: 6, tracked: false, cost: 1m);
        string gone = NewItem(org, "Gone", "G1", count: 2, tracked: true, cost: 1m);
        NewItem(Stack.NewOrgId(), "Other", "O1", count: 1, tracked: true, cost: 1m);
        new ItemDM(Stack.Db()).Remove(new Product { GlobalId = gone });

        var report = await products.GetInventoryReport(org);
        // Only tracked, live items of this organization are listed; value is count times unit
        // cost, so 4 × 2.5 gives 10 and 0 × 9 gives 0.
        Assert.Equal(new[] { ("V1", (int?)4, (decimal?)10m), ("V2", 0, 0m) }, report.Select(r => (r.Sku, r.InventoryCount, r.InventoryValue)));
        // The mode text is trimmed; name mode lists each distinct name once, so the two Veils show
        // as one.
        Assert.Equal(new[] { "Ring", "Veil" }, (await products.GetProductSearchList(org, " name ")).Select(s => s.SearchTextName));
        // SKU mode lists each SKU in order; the removed item's G1 is absent.
        Assert.Equal(new[] { "R1", "V1", "V2" }, (await products.GetProductSearchList(org, "sku")).Select(s => s.SearchTextName));
        Assert.Equal(new[] { "Active", "Inactive" }, (await products.GetProductStatusList()).Select(s => s.ItemStatusName));
    }

    [Fact]
    public async Task ParentChildLinksListBothWaysUntilRemoved()
    {
        int org = Stack.NewOrgId();
        var products = new ProductService(Stack.Http());
        long set = ItemId(NewItem(org, "Set", "S1")), veil = ItemId(NewItem(org, "Veil", "V1")), ring = ItemId(NewItem(org, "Ring", "R1"));
        var link = await products.CreateParentChild(new ProductParentChild { ParentProductId = set, ChildProductId = veil, OrganizationId = org, UpdatedBy = "test" });
        await products.CreateParentChild(new ProductParentChild { ParentProductId = set, ChildProductId = ring, OrganizationId = org, UpdatedBy = "test" });
        Assert.NotNull(link.ProductParentChildGlobalId);

        // Children come back in link order, Veil before Ring, not by name.
        Assert.Equal(new[] { "Veil", "Ring" }, (await products.GetChildProductList((int)set)).Select(p => p.Name));
        var parent = Assert.Single(await products.GetParentProductList((int)veil));
        // The parent row carries the link's GlobalId so that link can be deleted from it.
        Assert.Equal((set, link.ProductParentChildGlobalId), (parent.ItemId, parent.ItemParentChildGlobalId));
        using (var db = Stack.Db())
            Assert.Equal(new[] { veil, ring }, new ItemParentChildDM(db).GetChildAllByItemId((int)set).Select(l => l.ChildProductId));

        // Removing one link leaves the set's link to the ring in place.
        await products.DeleteParentChild(link);
        Assert.Empty(await products.GetParentProductList((int)veil));
        using (var db = Stack.Db())
            Assert.Equal(new[] { set }, new ItemParentChildDM(db).GetParentAllByItemId((int)ring).Select(l => l.ParentProductId));
    }
}
