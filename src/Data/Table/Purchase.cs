/*
 * Entity Framework classes for purchase order rows and purchase order status rows. Each property
 * maps to a column of the same name, and [Key] marks the primary key. A purchase order refers to
 * its status only by the PurchaseOrderStatusId value, since neither class declares a navigation
 * property.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblPurchaseOrder
    {
        [Key]
        public long PurchaseOrderId { get; set; }
        public long? SupplierId { get; set; }
        public long? OrganizationId { get; set; }
        public decimal? OrderTotal { get; set; }
        public DateTime? PurchaseOrderDate { get; set; }
        /// <summary>
        /// OrderNumber is a non-nullable string, so EF Core treats the column as required. The
        /// null! initializer only quiets the compiler until a value is set.
        /// </summary>
        public string OrderNumber { get; set; } = null!;
        public bool? IsDeleted { get; set; }
        public string? GlobalId { get; set; }
        public bool? IsPaid { get; set; }
        public string? Note { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public string? Description { get; set; }
        public long? BillingPeriodId { get; set; }
        public long? PurchaseOrderNumber { get; set; }
        public bool? IsExpense { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public DateTime? PaidDate { get; set; }
        public DateTime? SubmittedDate { get; set; }
        /// <summary>
        /// Holds the key of a tblPurchaseOrderStatus row. The status must be looked up by this id,
        /// because no navigation property is declared.
        /// </summary>
        public long? PurchaseOrderStatusId { get; set; }
        public decimal? OrderSubTotal { get; set; }
        public decimal? OrderShipping { get; set; }
        public decimal? OrderTax { get; set; }
        public decimal? OrderDiscount { get; set; }
        public bool? IsAutoPay { get; set; }
        public long? ExpenseCategoryId { get; set; }
        public string? PaymentReferenceNumber { get; set; }
        public long? PaymentFinancialAccountId { get; set; }
        public long? ProjectId { get; set; }
    }

    public class tblPurchaseOrderStatus
    {
        /// <summary>
        /// Status keys use long, matching the long? PurchaseOrderStatusId column on
        /// tblPurchaseOrder.
        /// </summary>
        [Key]
        public long PurchaseOrderStatusId { get; set; }
        public string? PurchaseOrderStatus { get; set; }
        public DateTime? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public int? WorkflowStep { get; set; }
    }
}
