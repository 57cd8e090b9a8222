/*
 * Describes a product entity keyed by ItemId. Supplier, product type and brand each appear both as
 * an id and as a display name. It also holds sale and purchase prices, inventory counts, store
 * display settings and three profile photo url fields. Only UpdateType is excluded from mapping;
 * InventoryAdjustmentReason and NewInventoryCount sit beside the stored fields.
 */
namespace BrideRen.Models;

public class Product
{
/// <summary>
/// NotMapped: UpdateType exists on the object only and has no column.
/// </summary>
[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; }

    public string? InventoryAdjustmentReason { get; set; }
    /// <summary>
    /// Unlike InventoryCount, this is a non-nullable int, so it reads 0 when unset.
    /// </summary>
    public int NewInventoryCount { get; set; }

    [System.ComponentModel.DataAnnotations.Key]
    public long ItemId { get; set; }
    public string? Name { get; set; }
    public string? Sku { get; set; }
    public long? SupplierId { get; set; }
    public string? Supplier { get; set; }
    public long? ProductTypeId { get; set; }
    public string? ProductType { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public string? GlobalId { get; set; }   
    public long? BrandId { get; set; }
    public string? Brand { get; set; }
    /// <summary>
    /// Prices are nullable decimals, so a missing price stays null rather than 0.
    /// </summary>
    public decimal? PricePerUnitSale { get; set; }  
    public decimal? PricePerUnitPurchase { get; set; }
    public string? Code { get; set; }
    public int? InventoryCount { get; set; }
    public bool? IsInventory { get; set; }
    public long? ItemStatusId { get; set; }
    public string? ItemStatus { get; set; }
    public string? Description { get; set; }
    public string? Tags { get; set; }
    public string? TagIds { get; set; }
    public string? ProfilePhotoUrl { get; set; }
    public string? ProfilePhotoUrlM { get; set; }
    public string? ProfilePhotoUrlS { get; set; }
    public string? NameWithSku { get; set; }
    public int? ReorderCount { get; set; } 
    public string? Author { get; set; }
    public string? Isbn { get; set; }  
    public string? Isbn13 { get; set; }        
    public bool IsStoreDisplay { get; set; }    
    public int SortOrder { get; set; }
    public bool IsFeatured { get; set; }
    public string? SearchName { get; set; }
    public string? SearchKeyword { get; set; }
    public long? OrganizationId { get; set; }
    public string? CreatedBy { get; set; }
    /// <summary>
    /// IsQuoteItem is an int, not a bool, and defaults to 0.
    /// </summary>
    public int IsQuoteItem {get; set;}   
    public string? AutoCompleteText {get; set;}
    public string? ItemParentChildGlobalId { get; set; }
    public string? ProductTypeGlobalId { get; set; }
}
