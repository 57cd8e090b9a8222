/*
 * Holds one item as plain properties keyed by ItemId: name, SKU and code, sale and purchase
 * prices, stock and reorder counts, store display and sort settings, tags, source-data fields and
 * book fields such as Author and the two ISBN strings. The class has no logic, so every value is
 * stored as assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblItem
    {
        [Key]
        public long ItemId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public string Name { get; set; }
        public string Sku { get; set; }
        public Nullable<long> ItemProductTypeId { get; set; }
        public Nullable<long> SupplierId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string GlobalId { get; set; }
        public Nullable<long> ItemBrandId { get; set; }
        /// <summary>
        /// PricePerUnitSale and PricePerUnitPurchase are independent decimal? values, and nothing
        /// here derives one from the other.
        /// </summary>
        public Nullable<decimal> PricePerUnitSale { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<decimal> PricePerUnitPurchase { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// InventoryCount, IsInventory and ReorderCount are stored separately, and the class keeps
        /// no rule between them.
        /// </summary>
        public Nullable<int> InventoryCount { get; set; }
        public Nullable<bool> IsInventory { get; set; }
        public Nullable<long> ItemStatusId { get; set; }
        public string Description { get; set; }
        public string ProfilePhoto { get; set; }
        /// <summary>
        /// Tags and TagIds are two plain strings that the class neither parses nor keeps in step
        /// with each other.
        /// </summary>
        public string Tags { get; set; }
        public string TagIds { get; set; }
        public Nullable<int> ReorderCount { get; set; }
        public string SourceDataId { get; set; }
        public string DataSource { get; set; }
        public string Author { get; set; }
        public string Isbn { get; set; }
        public string Isbn13 { get; set; }
        public Nullable<bool> IsStoreDisplay { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public Nullable<bool> IsFeatured { get; set; }
        public string SearchKeyword { get; set; }
    }
}
