/*
 * One report row per item: its name, SKU, inventory count, cost and inventory value.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class InventoryReport
{
    [Key]
    public long ItemId { get; set; }
    public string? Name { get; set; }
    public string? Sku { get; set; }
    public int? InventoryCount { get; set; }
    public decimal? Cost { get; set; }
    public decimal? InventoryValue { get; set; }
}
