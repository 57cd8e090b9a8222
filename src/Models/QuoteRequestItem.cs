/*
 * One line of a quote request, with product id, name, SKU and code, unit price, quantity, line
 * total and audit stamps, linked to its request by QuoteRequestId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class QuoteRequestItem
    {
        [Key]
        public long QuoteRequestItemId { get; set; }
        public long? QuoteRequestId { get; set; }
        public long? ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductSku { get; set; }
        public string ProductCode { get; set; }
        public decimal? PricePerUnit { get; set; }
        public int? Quantity { get; set; }
        /// <summary>
        /// ItemTotal is stored as given; nothing here multiplies PricePerUnit by Quantity.
        /// </summary>
        public decimal? ItemTotal { get; set; }
        public string GlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }

        /// <summary>
        /// Name, Sku and Code are separate from the Product-prefixed fields of the same kind.
        /// </summary>
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Code { get; set; }

    }
}
