using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// One queued label entry: the item's id, product name and SKU, a quantity, plus update audit
/// fields, the updater's name and organization id.
/// </summary>
public class LabelQueue
{
    [Key]
    public long LabelQueueId { get; set; }
    public long? ItemId { get; set; }
    public string? ProductName { get; set; }
    public string? Sku { get; set; }
    public int? Quantity { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
