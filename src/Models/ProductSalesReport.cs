/*
 * Carries one product's sales figures (an item count and an amount), keyed by a string GlobalId
 * rather than by the nullable ProductId.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class ProductSalesReport
    {
        [Key]
        public string GlobalId { get; set; }
        public long? ProductId { get; set; }
        public string ProductSku { get; set; }

        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public int? ItemCount { get; set; }
        public decimal? ItemAmount { get; set; }
    }
}
