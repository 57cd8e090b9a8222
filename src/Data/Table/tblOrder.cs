/*
 * Holds one order as plain data keyed by OrderId. It covers status, customer, register session,
 * money fields, the dates and users for processing, parking, voiding and creation, payment and
 * income details, and fulfilment flags.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblOrder
    {
        [Key]
        public long OrderId { get; set; }
        public Nullable<long> OrderStatusId { get; set; }
        /// <summary>
        /// OpenRegisterId refers to a tblOpenRegister row by value only, because no navigation
        /// property or foreign-key attribute is declared.
        /// </summary>
        public Nullable<long> OpenRegisterId { get; set; }
        public Nullable<long> CustomerId { get; set; }
        public Nullable<decimal> OrderDiscount { get; set; }
        public string OrderNote { get; set; }
        /// <summary>
        /// OrderSubTotal, OrderTax, OrderShipping, OrderDiscount and OrderTotal are stored
        /// independently, and the class never adds them up. A total of 100 with a subtotal of 90
        /// and no tax is accepted as it stands.
        /// </summary>
        public Nullable<decimal> OrderSubTotal { get; set; }
        public Nullable<decimal> OrderTax { get; set; }
        public Nullable<decimal> OrderShipping { get; set; }
        public Nullable<decimal> OrderTotal { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        /// <summary>
        /// OrderDiscountPercentage and OrderTaxRate have no link to the amount fields, so changing
        /// a rate here does not change OrderDiscount or OrderTax.
        /// </summary>
        public Nullable<decimal> OrderDiscountPercentage { get; set; }
        public Nullable<decimal> OrderTaxRate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string GlobalId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public Nullable<System.DateTime> OrderProcessedDate { get; set; }
        public Nullable<System.DateTime> OrderParkedDate { get; set; }
        /// <summary>
        /// OrderNumber is a nullable long separate from the key OrderId, and this class does not
        /// generate it.
        /// </summary>
        public Nullable<long> OrderNumber { get; set; }
        public Nullable<long> OrderTypeId { get; set; }
        public Nullable<bool> IsPaid { get; set; }
        public string OrderProcessedBy { get; set; }
        public Nullable<long> AssignedToEmployeeId { get; set; }
        public Nullable<System.DateTime> OrderVoidDate { get; set; }
        public string OrderVoidBy { get; set; }
        public Nullable<long> IncomeToFinancialAccountId { get; set; }
        public Nullable<bool> IsIncome { get; set; }
        public string IncomeReferenceNumber { get; set; }
        public Nullable<long> IncomeCategoryId { get; set; }
        public Nullable<bool> IsFulfilled { get; set; }
        public Nullable<bool> IsDelivered { get; set; }
        public Nullable<long> QuoteId { get; set; }
        public string QueueMessage { get; set; }
        /// <summary>
        /// OrderCreatedDate and OrderCreatedBy are separate from the CreatedDate and CreatedBy
        /// audit fields, so the two pairs can hold different values.
        /// </summary>
        public Nullable<System.DateTime> OrderCreatedDate { get; set; }
        public string OrderCreatedBy { get; set; }
    }
}
