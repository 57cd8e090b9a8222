/*
 * Holds one inventory row for an item, keyed by ItemInventoryId. It stores a quantity, the
 * previous and new counts, a note, and optional links to an order, a return order or a purchase
 * order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblItemInventory
    {
        [Key]
        public long ItemInventoryId { get; set; }
        public Nullable<long> ItemId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<int> Quantity { get; set; }
        public string Note { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// PreviousCount, Quantity and NewCount are stored as given; nothing here computes NewCount
        /// or checks it against the other two.
        /// </summary>
        public Nullable<int> PreviousCount { get; set; }
        public Nullable<int> NewCount { get; set; }
        public Nullable<long> OrderId { get; set; }
        public Nullable<long> ReturnOrderId { get; set; }
        public Nullable<long> PurchaseOrderId { get; set; }
    }
}
