/*
 * One line of a quote: the product's id, name, SKU and code, unit price, quantity, line total,
 * discount as an amount and as a percentage, and audit stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class QuoteItem
    {
        [Key]
        public long QuoteItemId { get; set; }
        public long? QuoteId { get; set; }
        public long? ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductSku { get; set; }
        public string ProductCode { get; set; }
        public decimal? PricePerUnit { get; set; }
        public int? Quantity { get; set; }
        
        /// <summary>
        /// ItemTotal is stored as given, not computed from PricePerUnit and Quantity in this class.
        /// </summary>
        public decimal? ItemTotal { get; set; }
        public string GlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public decimal? ItemDiscount { get; set; }
        public decimal? ItemDiscountPercentage { get; set; }

        /// <summary>
        /// Name, Sku and Code exist as separate fields alongside ProductName, ProductSku and
        /// ProductCode.
        /// </summary>
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Code { get; set; }

    }
}
