using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// What one product cost on each purchase order item, keyed by the item's GlobalId.
/// </summary>
public class CostHistoryReport
{
    [Key]
    public string? GlobalId { get; set; }
    public long? PurchaseOrderId { get; set; }
    public long? PurchaseOrderNumber { get; set; }
    public DateTime? PurchaseOrderDate { get; set; }
    public string? SupplierName { get; set; }
    public int? Quantity { get; set; }
    public decimal? UnitCost { get; set; }
}
