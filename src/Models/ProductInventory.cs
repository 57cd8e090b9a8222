/*
 * Records one inventory change as an entity keyed by ItemInventoryId. It holds the quantity, the
 * previous and new counts, a note, creator fields and optional links to an order or a return
 * order.
 */
namespace BrideRen.Models;

public class ProductInventory
{
      /// <summary>
      /// UpdateType has no column because it is NotMapped.
      /// </summary>
      [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; }

    [System.ComponentModel.DataAnnotations.Key]
    public long ItemInventoryId { get; set; }
    public int? Quantity { get; set; }
    public string? Note { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? CreatedByName { get; set; }
    public string? CreatedBy { get; set; }
    public int? PreviousCount { get; set; }
    public int? NewCount { get; set; }
    public long? OrderId { get; set; }
    public long? OrderNumber { get; set; }
    public string? OrderGlobalId { get; set; }
    public long? ReturnOrderId { get; set; }
    public long? ReturnOrderNumber { get; set; }
    public string? ReturnOrderGlobalId { get; set; }
    
}
