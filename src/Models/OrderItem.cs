/*
 * A row tied to an order by OrderId, keeping product id, name, code, Sku and GlobalId next to
 * quantity, unit price, discount, percentage and a note. ItemTotal is stored, not worked out here
 * from quantity and price.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class OrderItem
{
    [Key]
    public long OrderItemId { get; set; }
    public long? OrderId { get; set; }
    public long? ProductId { get; set; }
    public string? ProductName { get; set; }
    public string? ProductCode { get; set; }
    public string? ProductSku { get; set; }
    public int? Quantity { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? ItemDiscount { get; set; }
    public decimal? ItemDiscountPercentage { get; set; }
    public decimal? ItemTotal { get; set; }
    public string? ItemNote { get; set; }
    public string? ProductGlobalId { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
