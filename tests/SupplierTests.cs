/*
 * Covers suppliers and purchasing, both through SupplierService and directly through the supplier
 * and purchase-order data models. Organization creates a fresh organization row holding the seeds
 * for supplier codes and purchase-order numbers, and the numbering assertions depend on those
 * seeds. Order items, purchase lists, addresses and files go in by raw SQL. Reads after a
 * data-model write use a new context, so the values come from the database. The service test's
 * steps build on one another and end by deleting what it made.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Tests;

/// <summary>Job 8: suppliers and purchasing.</summary>
public class SupplierTests
{
    /// <summary>
    /// The defaults start supplier codes at 100 and purchase-order numbers at 500; the service
    /// test's order number 500 relies on the second.
    /// </summary>
    private static int Organization(long supplierCodeSeed = 100, long purchaseOrderNumberSeed = 500)
    {
        int org = Stack.NewOrgId();
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, Name, GlobalId, SupplierCodeSeed, PurchaseOrderNumberSeed) VALUES (@p0, 'Org', UUID(), @p1, @p2)",
            org, supplierCodeSeed, purchaseOrderNumberSeed);
        return org;
    }

    /// <summary>Puts a row in with a new GlobalId (@p1) and answers its id.</summary>
    private static long Insert(string table, string sql, int org)
    {
        string globalId = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql(sql, org, globalId);
        using var db = Stack.Db();
        return db.Database.SqlQueryRaw<long>($"SELECT {table}Id AS Value FROM tbl{table} WHERE GlobalId = @p0", globalId).AsEnumerable().First();
    }

    [Fact]
    public async Task SupplierServiceWritesSuppliersAndPurchaseOrdersAndReadsTheirLists()
    {
        int org = Organization();
        var service = new SupplierService(Stack.Http());

        // The padded group name comes back trimmed, and the supplier reports that trimmed name as
        // its SupplierGroup.
        var group = await service.CreateSupplierGroup(new SupplierGroup { SupplierGroupName = " Paper ", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Paper", group.SupplierGroupName);
        var supplier = await service.CreateSupplier(new Supplier { Name = "Acme", SupplierGroupId = group.SupplierGroupId, OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Paper", supplier.SupplierGroup);
        supplier.ContactEmail = "sales@acme.test";
        Assert.Equal("sales@acme.test", (await service.UpdateSupplier(supplier)).ContactEmail);
        Assert.Equal(1, Assert.Single(await service.GetSupplierGroupList(org)).SupplierCount);

        // Status 2 is passed with IsSubmitted set. The saved order comes back as status 3,
        // Submitted, with SubmittedDate as the order date minus its 15:30 time and number 500 from
        // the seed.
        var order = await service.CreatePurchaseOrder(new PurchaseOrder
        {
            SupplierId = supplier.SupplierId, OrganizationId = org, OrderTotal = 30m, IsSubmitted = true,
            PurchaseOrderDate = new DateTime(2025, 3, 4, 15, 30, 0), PurchaseOrderStatusId = 2, UpdatedBy = "test"
        });
        Assert.Equal(500, order.PurchaseOrderNumber);
        Assert.Equal(3, order.PurchaseOrderStatusId);
        Assert.Equal("Submitted", order.PurchaseOrderStatus);
        Assert.Equal(new DateTime(2025, 3, 4), order.SubmittedDate);
        Assert.Equal("Acme", order.SupplierName);
        order.Note = "rush";
        Assert.Equal("rush", (await service.UpdatePurchaseOrder(order)).Note);

        long item = Insert("Item", "INSERT INTO tblItem (OrganizationId, Name, Sku, GlobalId, ProfilePhoto) VALUES (@p0, 'Pen', 'P-1', @p1, 'pen.jpg')", org);
        // The line goes in by SQL. Its ItemTotal is Quantity × UnitPrice, 3 × 2.50 = 7.5, and the
        // cost history below repeats 500, 3 and 2.5.
        Stack.Sql("INSERT INTO tblPurchaseOrderItem (PurchaseOrderId, ItemId, Quantity, UnitPrice, OrganizationId, GlobalId) VALUES (@p0, @p1, 3, 2.50, @p2, UUID())",
            order.PurchaseOrderId, item, org);
        var line = Assert.Single(await service.GetPurchaseOrderItemListForPurchaseOrder((int)order.PurchaseOrderId));
        Assert.Equal(("Pen", "pen.jpg"), (line.ItemName, line.ProfilePhotoUrl));
        using (var db = Stack.Db()) Assert.Equal("pen.jpg", Assert.Single(new PurchaseOrderItemDM(db).GetAllByOrgId(org)).ProfilePhotoUrlS);
        Assert.Equal(7.5m, line.ItemTotal);
        Assert.Equal(order.GlobalId, Assert.Single(await service.GetPurchaseOrderListForProduct((int)item)).GlobalId);
        Assert.Equal(order.GlobalId, Assert.Single(await service.GetPurchaseOrderListForSupplier((int)supplier.SupplierId)).GlobalId);
        var cost = Assert.Single(await service.GetCostHistoryReport(supplier.GlobalId));
        Assert.Equal((500L, 3, 2.5m), (cost.PurchaseOrderNumber.Value, cost.Quantity.Value, cost.UnitCost.Value));

        Stack.Sql("INSERT INTO tblPurchaseList (ItemId, Quantity, OrganizationId, GlobalId) VALUES (@p0, 4, @p1, UUID())", item, org);
        var listed = Assert.Single(await service.GetPurchaseList(org));
        Assert.Equal(("Pen", "pen.jpg"), (listed.Name, listed.ProfilePhotoUrlM));
        Stack.Sql("INSERT INTO tblAddress (SupplierId, Street, OrganizationId, GlobalId) VALUES (@p0, '9 Mill Rd', @p1, UUID())", supplier.SupplierId, org);
        Assert.Equal("9 Mill Rd", Assert.Single(await service.GetAddressList(supplier.GlobalId)).Street);
        Assert.Equal(new[] { "Draft", "Approved", "Submitted", "Received" }, (await service.GetPurchaseOrderStatusList()).Select(s => s.PurchaseOrderStatusName));

        // A file row is made first. UpdatePurchaseOrderReceipt with its GlobalId attaches it to
        // the order, and it is then listed for 2025, the order's year, as a Purchase Attachment.
        string file = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql("INSERT INTO tblFile (OrganizationId, Filename, GlobalId) VALUES (@p0, 'bill.pdf', @p1)", org, file);
        await service.UpdatePurchaseOrderReceipt(new PurchaseOrderReceipt { GlobalId = file, PurchaseOrderId = order.PurchaseOrderId, UpdatedBy = "test" });
        var receipt = Assert.Single(await service.GetReceiptListByYear(org, 2025));
        Assert.Equal(("bill.pdf", order.GlobalId, "Purchase Attachment"), (receipt.Filename, receipt.PurchaseOrderGlobalId, receipt.FileType));
        await service.DeletePurchaseOrderReceipt(receipt);
        Assert.Empty(await service.GetReceiptList(org));

        Assert.Equal(order.GlobalId, (await service.DeletePurchaseOrder(order)).GlobalId);
        Assert.Empty(await service.GetPurchaseOrderList(org));
        await service.DeleteSupplier(supplier);
        await service.DeleteSupplierGroup(group);
        Assert.Empty(await service.GetSupplierList(org));
        Assert.Empty(await service.GetSupplierGroupList(org));
    }

    [Fact]
    public void SupplierCodesComeFromTheOrganizationSeed()
    {
        // With seed 7, the first generated code is "7" and the seed moves to 8.
        int org = Organization(supplierCodeSeed: 7);
        using var db = Stack.Db();
        var dm = new SupplierDM(db);

        // Only a missing code takes the next one from the seed.
        var generated = dm.GetByGlobalId(dm.Add(new Supplier { Name = "Acme", OrganizationId = org }));
        Assert.Equal("7", generated.SupplierCode);
        // A supplied code is kept and takes nothing from the seed, so the seed is 8, not 9, after
        // two adds.
        var given = dm.GetByGlobalId(dm.Add(new Supplier { Name = " acme ", SupplierCode = "X1", OrganizationId = org }));
        Assert.Equal("X1", given.SupplierCode);
        Assert.Equal(8, db.tblOrganization.Single(o => o.OrganizationId == org).SupplierCodeSeed);

        // Acme and " acme " differ only in spaces and case, and both are reported as duplicates,
        // while Other is not. Removing one leaves no duplicates, and the removed supplier drops
        // out of the name-sorted list.
        dm.Add(new Supplier { Name = "Other", OrganizationId = org });
        Assert.Equal(new[] { generated.GlobalId, given.GlobalId }.Order(), dm.GetDuplicateByOrgId(org).Select(s => s.GlobalId).Order());
        dm.Remove(new Supplier { GlobalId = given.GlobalId });
        Assert.Empty(dm.GetDuplicateByOrgId(org));
        Assert.Equal(new[] { "Acme", "Other" }, dm.GetAllByOrgId(org).Select(s => s.Name));
    }

    [Fact]
    public void PurchaseOrderStatusAndPaidFollowTheDates()
    {
        int org = Organization();
        using var db = Stack.Db();
        var dm = new PurchaseOrderDM(db);
        var date = new DateTime(2024, 6, 1, 9, 45, 0);

        // Received, submitted and paid gives status 4. PaidDate is taken from the order date with
        // its 09:45 time dropped, and RowNumber is 1 for the lone row.
        var received = new PurchaseOrderDM(Stack.Db()).GetByGlobalId(dm.Add(new PurchaseOrder { OrganizationId = org, PurchaseOrderDate = date, IsReceived = true, IsSubmitted = true, IsPaid = true }));
        Assert.Equal((4L, true, true), (received.PurchaseOrderStatusId.Value, received.IsReceived.Value, received.IsSubmitted.Value));
        Assert.Equal(new DateTime(2024, 6, 1), received.PaidDate);
        Assert.Equal(1, received.RowNumber);

        // ReceivedDate and PaidDate are cleared while IsPaid stays true, and the result is status
        // 3 with IsPaid false. Status and paid follow the dates, not the flags.
        received.ReceivedDate = null;
        received.PaidDate = null;
        received.IsPaid = true;
        dm.Update(received);
        var submitted = new PurchaseOrderDM(Stack.Db()).GetByGlobalId(received.GlobalId);
        Assert.Equal((3L, false), (submitted.PurchaseOrderStatusId.Value, submitted.IsPaid.Value));

        // With SubmittedDate cleared, the order falls to status 1. Setting only PaidDate makes it
        // paid, and the date is stored without its 08:00 time.
        submitted.SubmittedDate = null;
        submitted.PaidDate = new DateTime(2024, 7, 2, 8, 0, 0);
        dm.Update(submitted);
        var draft = new PurchaseOrderDM(Stack.Db()).GetByGlobalId(received.GlobalId);
        Assert.Equal((1L, true, new DateTime(2024, 7, 2)), (draft.PurchaseOrderStatusId.Value, draft.IsPaid.Value, draft.PaidDate.Value));

        // An unknown GlobalId gives id 0, and updating an order with one completes without
        // throwing.
        Assert.Equal(0, dm.GetIdByGlobalId("NO-SUCH-ORDER"));
        Assert.Equal(draft.PurchaseOrderId, dm.GetIdByGlobalId(draft.GlobalId));
        dm.Update(new PurchaseOrder { OrganizationId = org, GlobalId = "NO-SUCH-ORDER" });
    }

    [Fact]
    public void PurchaseListsFilterByOwnerYearAndSoftDelete()
    {
        int org = Organization();
        long project = Insert("Project", "INSERT INTO tblProject (OrganizationId, Name, GlobalId) VALUES (@p0, 'Fit-out', @p1)", org);
        using var db = Stack.Db();
        var dm = new PurchaseOrderDM(db);
        // The dates straddle a year boundary: 2023-12-31, 2024-01-01 and 2024-02-01. The last is
        // removed, but its row stays readable below.
        var orders = new[] { new DateTime(2023, 12, 31), new DateTime(2024, 1, 1), new DateTime(2024, 2, 1) }
            .Select(d => dm.Add(new PurchaseOrder { OrganizationId = org, PurchaseOrderDate = d, ProjectId = project })).ToList();
        dm.Remove(new PurchaseOrder { GlobalId = orders[2] });
        using var read = Stack.Db();
        var (older, newer, gone) = (read.tblPurchaseOrder.Single(p => p.GlobalId == orders[0]), read.tblPurchaseOrder.Single(p => p.GlobalId == orders[1]),
            read.tblPurchaseOrder.Single(p => p.GlobalId == orders[2]));

        // The project list leaves out the removed order and numbers the rest newest first, so the
        // 2024 order is row 1 and carries the project's name.
        var list = new PurchaseOrderDM(read).GetAllByProjectId((int)project);
        Assert.Equal(new[] { (newer.GlobalId, 1), (older.GlobalId, 2) }, list.Select(p => (p.GlobalId, p.RowNumber)));
        Assert.Equal("Fit-out", list[0].ProjectName);
        Assert.Equal(2, dm.GetAllByOrgId(org).Count);

        // Every order gets a file, the removed one included. Receipts are listed by the order's
        // year and skip the removed order, so 2024 shows only the January order and 2023 only the
        // December one.
        foreach (var po in new[] { older, newer, gone })
            Stack.Sql("INSERT INTO tblFile (OrganizationId, PurchaseOrderId, GlobalId) VALUES (@p0, @p1, UUID())", org, po.PurchaseOrderId);
        var receipts = new PurchaseOrderReceiptDM(db);
        Assert.Equal(new[] { newer.GlobalId }, receipts.GetAllByOrgIdYear(org, 2024).Select(r => r.PurchaseOrderGlobalId));
        Assert.Equal(new[] { older.GlobalId }, receipts.GetAllByOrgIdYear(org, 2023).Select(r => r.PurchaseOrderGlobalId));
        Assert.Equal(2, receipts.GetAllByOrgId(org).Count);

        // @p2 is the organization and @p0/@p1 are the two orders. The item on the removed order is
        // left out of the organization's item list.
        Stack.Sql("INSERT INTO tblPurchaseOrderItem (PurchaseOrderId, Quantity, OrganizationId, GlobalId) VALUES (@p0, 1, @p2, UUID()), (@p1, 1, @p2, UUID())",
            newer.PurchaseOrderId, gone.PurchaseOrderId, org);
        Assert.Equal(new[] { newer.PurchaseOrderId }, new PurchaseOrderItemDM(db).GetAllByOrgId(org).Select(i => i.PurchaseOrderId.Value));
    }
}
