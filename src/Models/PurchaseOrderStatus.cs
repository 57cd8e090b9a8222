/*
 * Pairs a purchase order status id, which is its key, with its name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class PurchaseOrderStatus
    {
        [Key]  
        public long PurchaseOrderStatusId { get; set; }
        public string PurchaseOrderStatusName { get; set; }

    }
}
