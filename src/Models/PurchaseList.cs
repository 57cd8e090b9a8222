/*
 * One entry in a list of items to buy: the item's identifiers and name, a quantity, sale and
 * purchase unit prices, a stock count, the supplier, and photo URLs in three variants.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class PurchaseList
    {
        /// <summary>
        /// NotMapped keeps this out of the persisted columns.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long PurchaseListId { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }  
        public string UpdatedByName { get; set; }  
        public long? ItemId { get; set; }
        public int? Quantity { get; set; }
        public string GlobalId { get; set; }  
        public string Name { get; set; }  
        public string Code { get; set; }  
        public string Sku { get; set; }  
        /// <summary>
        /// Sale and purchase prices per unit are kept as separate fields, and both are nullable.
        /// </summary>
        public decimal? PricePerUnitSale { get; set; }
        public decimal? PricePerUnitPurchase { get; set; }

        public string ItemGlobalId { get; set; }
        public int? InventoryCount { get; set; }
        public long? SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string ProfilePhotoUrl { get; set; }
        public string ProfilePhotoUrlM { get; set; }
        public string ProfilePhotoUrlS { get; set; }

    }
}
