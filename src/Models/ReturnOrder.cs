/*
 * Carries a return order as plain data with no behaviour of its own: customer, register and outlet
 * details, totals, status, the linked sales order, the restocking fee, and the return's items and
 * payments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class ReturnOrder
    {
        public ReturnOrder()
        {
        }

        /// <summary>
        /// Key marks ReturnOrderId as the primary key; OrderId, SalesOrderId and the other ids are
        /// plain nullable values, and nothing in this class ties them to other records.
        /// </summary>
        [Key]
        public long ReturnOrderId { get; set; }
        public long? OpenRegisterId { get; set; }
        public long? CustomerId { get; set; }
        public string CustomerEmail { get; set; }
        public string OrderNote { get; set; }
        public decimal? OrderSubTotal { get; set; }
        public decimal? OrderTax { get; set; }
        public decimal? OrderShipping { get; set; }
        public decimal? OrderTotal { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public decimal? OrderTaxRate { get; set; }
        public string GlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public long? RegisterId { get; set; }
        public string RegisterName { get; set; }
        public long? OutletId { get; set; }
        public string OutletName { get; set; }
        public string CustomerName { get; set; }
        public DateTime? OrderProcessedDate { get; set; }
        public string OrderProcessedByName { get; set; }
        public string CustomerPhone { get; set; }
        public int? ItemCount { get; set; }
        public DateTime? OrderProcessedDateDay { get; set; }
        public long? OrderNumber { get; set; }
        /// <summary>
        /// IsPaid is nullable while bIsPaid below is a plain bool; they are separate properties and
        /// nothing here keeps them in step.
        /// </summary>
        public bool? IsPaid { get; set; }
        public long? AssignedToEmployeeId { get; set; }
        public string AssignedToEmployeeName { get; set; }
        public long? OrderId { get; set; }
        public long? ReturnOrderStatusId { get; set; }
        public string ReturnOrderStatus { get; set; }
        public decimal? RestockingFee { get; set; }
        public decimal? RestockingFeePercentage { get; set; }
        public long? SalesOrderId { get; set; }
        public long? SalesOrderNumber { get; set; }
        public string SalesOrderGlobalId { get; set; }
        public decimal? SalesOrderTotal { get; set; }
        public decimal? OrderDiscount { get; set; }
        public int? OrderYear { get; set; }
        public DateTime? OrderCreatedDate { get; set; }
        public DateTime? PaymentCreatedDate { get; set; }
        public int IsRegisterClosed { get; set; }
        public string CurrentUser { get; set; }

        /// <summary>
        /// Unlike the nullable figures above, these values cannot be null and start at zero, or
        /// DateTime.MinValue for LastAccessed, on a new object.
        /// </summary>
        public decimal OrderDiscountPercentage { get; set; }
        public decimal ItemTotal { get; set; }
        public DateTime LastAccessed { get; set; }
        public int TimeToLiveInSeconds { get; set; }
        /// <summary>
        /// Items and PaymentItems start as empty lists, so a new order can be iterated or added to
        /// without a null check.
        /// </summary>
        public List<ReturnOrderItem> Items { get; set; } = new List<ReturnOrderItem>();
        public long OrderTypeId { get; set; }
        public bool bIsPaid { get; set; }
        public decimal PaymentAmountDue { get; set; }
        public decimal PaymentAmountPaid { get; set; }
        public decimal PaymentAmountReceived { get; set; }
        public decimal PaymentAmountOutstanding { get; set; }
        public List<Payment> PaymentItems { get; set; } = new List<Payment>();

        /// <summary>
        /// OrderItemList and PaymentList are public fields rather than properties and start as
        /// null, so code reading them must check for null first.
        /// </summary>
        public List<ReturnOrderItem> OrderItemList;
        public List<Payment> PaymentList;
    }
}
