using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>SupplierService: suppliers, groups, purchase orders, receipts, purchase list, cost history.</summary>
    public static void MapSupplier(WebApplication app)
    {
        app.MapGet("/api/supplier", (int id, CDBDataContext db) => new SupplierDM(db).GetAllByOrgId(id));
        app.MapPost("/api/Supplier", (Supplier item, CDBDataContext db) =>
        {
            var dm = new SupplierDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Supplier", (Supplier item, CDBDataContext db) =>
        {
            var dm = new SupplierDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Supplier", ([FromBody] Supplier item, CDBDataContext db) =>
        {
            var dm = new SupplierDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/suppliergroup", (int id, CDBDataContext db) => new SupplierGroupDM(db).GetAllByOrgId(id));
        app.MapPost("/api/SupplierGroup", (SupplierGroup item, CDBDataContext db) =>
        {
            var dm = new SupplierGroupDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/SupplierGroup", (SupplierGroup item, CDBDataContext db) =>
        {
            var dm = new SupplierGroupDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/SupplierGroup", ([FromBody] SupplierGroup item, CDBDataContext db) =>
        {
            var dm = new SupplierGroupDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/purchaseorder", (int id, string type, CDBDataContext db) =>
        {
            var dm = new PurchaseOrderDM(db);
            return type.ToLowerInvariant() switch
            {
                "supplier" => dm.GetAllBySupplierId(id),
                "project" => dm.GetAllByProjectId(id),
                "product" => dm.GetAllByItemId(id),
                _ => dm.GetAllByOrgId(id),
            };
        });
        app.MapPost("/api/PurchaseOrder", (PurchaseOrder item, CDBDataContext db) =>
        {
            var dm = new PurchaseOrderDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/PurchaseOrder", (PurchaseOrder item, CDBDataContext db) =>
        {
            var dm = new PurchaseOrderDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/PurchaseOrder", ([FromBody] PurchaseOrder item, CDBDataContext db) =>
        {
            var dm = new PurchaseOrderDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/purchaseorderstatus", (CDBDataContext db) => new PurchaseOrderStatusDM(db).GetByAll());
        app.MapGet("/api/purchaseorderitem", (int id, CDBDataContext db) => new PurchaseOrderItemDM(db).GetAllByPurchaseOrderId(id));
        app.MapGet("/api/purchaselist", (int id, CDBDataContext db) => new PurchaseListDM(db).GetAllByOrgId(id));
        app.MapGet("/api/CostHistoryReport", (string id, CDBDataContext db) => new ReportDM(db).GetCostHistoryReport(id));

        app.MapGet("/api/purchaseorderreceipt", (int id, string type, int? year, CDBDataContext db) =>
        {
            var dm = new PurchaseOrderReceiptDM(db);
            return type.Equals("year", StringComparison.OrdinalIgnoreCase)
                ? dm.GetAllByOrgIdYear(id, year ?? 0)
                : dm.GetAllByOrgId(id);
        });
        // A receipt is a file attached to a purchase order: the update attaches the file with the
        // receipt's GlobalId to the receipt's purchase order, the delete removes that file.
        app.MapPut("/api/PurchaseOrderReceipt", (PurchaseOrderReceipt item, CDBDataContext db) =>
        {
            new FileDM(db).ConvertToPurchaseOrderAttachment(item.GlobalId,
                new PurchaseOrder { PurchaseOrderId = item.PurchaseOrderId ?? 0, UpdatedBy = item.UpdatedBy });
            return item;
        });
        app.MapDelete("/api/PurchaseOrderReceipt", ([FromBody] PurchaseOrderReceipt item, CDBDataContext db) =>
        {
            new FileDM(db).Remove(new BrideRen.Models.File { GlobalId = item.GlobalId, UpdatedBy = item.UpdatedBy });
            return item;
        });
    }
}
