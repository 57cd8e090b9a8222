/*
 * A file attached to a purchase order as a receipt. It pairs file details (names, URL, content and
 * file type) with copies of the order's numbers, date, total, supplier and payment account.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class PurchaseOrderReceipt
    {
        [Key]
        public long PurchaseOrderReceiptId { get; set; }
        /// <summary>
        /// FileId is non-nullable and defaults to zero, while the link to the order,
        /// PurchaseOrderId, is nullable.
        /// </summary>
        public long FileId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Filename and OriginalFilename are separate fields and may hold different names.
        /// </summary>
        public string Filename { get; set; }
        public string OriginalFilename { get; set; }
        public long? ObjectTypeId { get; set; }
        public string FileUrl { get; set; }

        public string GlobalId { get; set; }
        public string ContentType { get; set; }
        public string FileType { get; set; }
        public long? PurchaseOrderId { get; set; }
        public long? PurchaseOrderNumber { get; set; }
        public string OrderNumber { get; set; }
        public string Description { get; set; }

        public DateTime? PurchaseOrderDate { get; set; }

        public decimal? OrderTotal { get; set; }
        public string PurchaseOrderGlobalId { get; set; }
        public long? SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string SupplierGlobalId { get; set; }

        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public long? PaymentFinancialAccountId { get; set; }
        public string Note { get; set; }
        public long? OrganizationId { get; set; }
    }
}
