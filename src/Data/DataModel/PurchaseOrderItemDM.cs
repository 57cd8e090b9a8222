/*
 * Loads purchase order line items, read-only, by calling one of two stored procedures and mapping
 * each result row onto PurchaseOrderItem through dsPurchaseOrderItem. One procedure selects items
 * by purchase order id, the other by organization id.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Models;

namespace BrideRen.Data.DataModel;

public class PurchaseOrderItemDM : BaseDM
{
    public PurchaseOrderItemDM(CDBDataContext context) : base(context)
    {
    }

    /// <summary>
    /// Takes the numeric order id, not the GlobalId; GetIdByGlobalId in PurchaseOrderDM converts
    /// one to the other.
    /// </summary>
    public List<PurchaseOrderItem> GetAllByPurchaseOrderId(int pPurchaseOrderId)
    {
        var spParameter = new SqlParameter("@PurchaseOrderId", pPurchaseOrderId);
        return dbCDB.dsPurchaseOrderItem.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderItemAllByPurchaseOrderId @PurchaseOrderId", spParameter).ToList();
    }
        
    public List<PurchaseOrderItem> GetAllByOrgId(int pOrgId)
    {
        var spParameter = new SqlParameter("@OrganizationId", pOrgId);
        return dbCDB.dsPurchaseOrderItem.FromSqlRaw(
            $"exec pr_SELECT_PurchaseOrderItemAllByOrgId @OrganizationId", spParameter).ToList();
    }
}
