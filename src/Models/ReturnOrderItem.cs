/*
 * Describes one returned line as plain data: the product, quantity, unit price, totals with and
 * without discount, and links to its return order and to an order item.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class ReturnOrderItem
    {
        public ReturnOrderItem()
        {
        }

        [Key]
        public long ReturnOrderItemId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string ProductSku { get; set; }
        public int? Quantity { get; set; }
        public decimal? UnitPrice { get; set; }
        public string ItemNote { get; set; }
        public decimal? ItemTotal { get; set; }
        public decimal? ItemTotalWithoutDiscount { get; set; }
        public string GlobalId { get; set; }
        public string ProductGlobalId { get; set; }
        /// <summary>
        /// ReturnOrderId and OrderItemId are nullable ids with no key or relation attribute, so
        /// nothing in this class requires them to be set.
        /// </summary>
        public long? ReturnOrderId { get; set; }
        public long? OrderItemId { get; set; }
    }
}
