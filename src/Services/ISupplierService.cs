/*
 * Declares the asynchronous contract for supplier data: suppliers and supplier groups, purchase
 * orders and their items, receipts, purchase lists, order statuses, cost history and addresses.
 * Most lists are scoped by an integer organization id, while cost history and addresses take a
 * string supplier global id instead.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BrideRen.Models;


namespace BrideRen.Services;

public interface ISupplierService
{
    Task<IEnumerable<Supplier>> GetSupplierList(int OrganizationId);
    Task<IEnumerable<SupplierGroup>> GetSupplierGroupList(int OrganizationId);

    Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderList(int OrganizationId);
    /// <summary>
    /// These three narrow purchase orders by a single supplier, project or product id instead of by
    /// organization.
    /// </summary>
    Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForSupplier(int SupplierId);
    Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForProject(int ProjectId);
    Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForProduct(int ProductId);
    Task<IEnumerable<PurchaseOrderReceipt>> GetReceiptList(int OrganizationId);
    Task<IEnumerable<PurchaseOrderReceipt>> GetReceiptListByYear(int OrganizationId, int Year);

    Task<IEnumerable<PurchaseList>> GetPurchaseList(int OrganizationId);
    /// <summary>
    /// The only member with no parameter, so the status list is not scoped by organization.
    /// </summary>
    Task<IEnumerable<PurchaseOrderStatus>> GetPurchaseOrderStatusList();
    Task<SupplierGroup> CreateSupplierGroup(SupplierGroup item);
    Task<SupplierGroup> UpdateSupplierGroup(SupplierGroup item);
    Task<SupplierGroup> DeleteSupplierGroup(SupplierGroup item);

    Task<Supplier> CreateSupplier(Supplier item);
    Task<Supplier> UpdateSupplier(Supplier item);
    Task<Supplier> DeleteSupplier(Supplier item);

    Task<PurchaseOrder> CreatePurchaseOrder(PurchaseOrder item);
    Task<PurchaseOrder> UpdatePurchaseOrder(PurchaseOrder item);
    Task<PurchaseOrder> DeletePurchaseOrder(PurchaseOrder item);
    /// <summary>
    /// Receipts can be updated or deleted through this contract, but there is no create method for
    /// them.
    /// </summary>
    Task<PurchaseOrderReceipt> UpdatePurchaseOrderReceipt(PurchaseOrderReceipt item);
    Task<PurchaseOrderReceipt> DeletePurchaseOrderReceipt(PurchaseOrderReceipt item);
    Task<IEnumerable<CostHistoryReport>> GetCostHistoryReport(string SupplierGlobalId);
    Task<IEnumerable<PurchaseOrderItem>> GetPurchaseOrderItemListForPurchaseOrder(int PurchaseOrderId);
    Task<IEnumerable<Address>> GetAddressList(string SupplierGlobalId);

}
