/*
 * A purchase order from a supplier: its order numbers, dates, money breakdown, payment details,
 * status, project and expense-category links, and audit stamps. Status is held both as an id with
 * its text and as separate submitted, received and paid flags with their dates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class PurchaseOrder
    {
        /// <summary>
        /// NotMapped keeps this out of the persisted columns.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long PurchaseOrderId { get; set; }
        public long? SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string SupplierGlobalId { get; set; }
        public long? OrganizationId { get; set; }
        /// <summary>
        /// OrderTotal is stored alongside the subtotal, shipping, tax and discount parts, and this
        /// class does not derive it from them.
        /// </summary>
        public decimal? OrderTotal { get; set; }
        public DateTime? PurchaseOrderDate { get; set; }
        /// <summary>
        /// There are two order identifiers: OrderNumber as text and PurchaseOrderNumber as a
        /// nullable long.
        /// </summary>
        public string OrderNumber { get; set; }
        public string GlobalId { get; set; }
        public bool? IsPaid { get; set; }
        public string Note { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string Description { get; set; }
        public long? BillingPeriodId { get; set; }
 
        public string BillingPeriod { get; set; }
        public long? PurchaseOrderNumber { get; set; }
        public int? AttachmentCount { get; set; }
        public bool? IsExpense { get; set; }

        public DateTime? ReceivedDate { get; set; }
        public DateTime? PaidDate { get; set; }
        public DateTime? SubmittedDate { get; set; }
        public long? PurchaseOrderStatusId { get; set; }
        public string PurchaseOrderStatus { get; set; }

        public decimal? OrderSubTotal { get; set; }
        public decimal? OrderShipping { get; set; }
        public decimal? OrderTax { get; set; }
        public decimal? OrderDiscount { get; set; }

         public bool? IsAutoPay { get; set; }

       
        public string PaymentReferenceNumber { get; set; }

        public long? PaymentFinancialAccountId { get; set; }

        public string PaymentFinancialAccount { get; set; }
         public long? ProjectId { get; set; }

        public string ProjectName { get; set; }
        public int? PurchaseOrderDateYear { get; set; }
        public long? ExpenseCategoryId { get; set; }
        public string ExpenseCategoryName { get; set; }
        public bool? IsSubmitted { get; set; }
        public bool? IsReceived { get; set; }
        /// <summary>
        /// Apart from the key, RowNumber is the only non-nullable number here, so it defaults to
        /// zero when not set.
        /// </summary>
        public int RowNumber { get; set; }

    }
}
