/*
 * Holds purchase order lines in two shapes. PurchaseOrderItem is a keyed line with item details,
 * ordered and received quantities, prices and photo URLs. PurchaseOrderItemRow is a flat per-order
 * summary whose number, date and total are non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class PurchaseOrderItem
    {
        [Key]
        public long PurchaseOrderItemId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? PurchaseOrderId { get; set; }
        public long? ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string ItemSku { get; set; }
        public int? Quantity { get; set; }
        public decimal? UnitPrice { get; set; }
        public string ItemNote { get; set; }
        public decimal? ItemTotal { get; set; }
        public string GlobalId { get; set; }
        public string ProductGlobalId { get; set; }
        public string ProductName { get; set; }
        public string ProfilePhotoUrl { get; set; }
        public string ProfilePhotoUrlM { get; set; }
        public string ProfilePhotoUrlS { get; set; }
        public long? OrganizationId { get; set; }
        /// <summary>
        /// QuantityReceived sits beside Quantity, so the ordered and received counts are kept
        /// apart.
        /// </summary>
        public int? QuantityReceived { get; set; }
        /// <summary>
        /// UnitPriceSell is held separately from UnitPrice.
        /// </summary>
        public decimal? UnitPriceSell { get; set; }

    }
    /// <summary>
    /// Has no [Key] attribute. An unset PODate defaults to DateTime.MinValue and OrderTotal to
    /// zero.
    /// </summary>
    public class PurchaseOrderItemRow
    {
        public int RowNumber { get; set; }
        public DateTime PODate { get; set; }
        public string Description { get; set; }

        public string OrderNumber { get; set; }

        public string PaymentReferenceNumber { get; set; }
        public decimal OrderTotal { get; set; }
    }
}
