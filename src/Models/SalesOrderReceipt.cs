/*
 * Represents one row of a sales receipt. The row carries the order header, status and type,
 * discounts at order and item level, totals, register, outlet and customer, the outlet address
 * with receipt header and footer text, and one product line. Unlike the return receipt, it has its
 * own key, so EF Core can track each row individually.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class SalesOrderReceipt
{
    /// <summary>
    /// The key is SalesOrderReceiptId rather than OrderId, so one order can appear in several rows,
    /// for example one per product line, without identity clashes.
    /// </summary>
    [Key] 
    public long SalesOrderReceiptId { get; set; }
    public long OrderId { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? OrderStatusId { get; set; }
    public string OrderStatus { get; set; }
    public long? CustomerId { get; set; }
    public decimal? OrderDiscount { get; set; }
    public string OrderNote { get; set; }
    public decimal? OrderSubTotal { get; set; }
    public decimal? OrderTax { get; set; }
    public decimal? OrderShipping { get; set; }
    public decimal? OrderTotal { get; set; }
    public string CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
    /// <summary>
    /// Discounts exist as both amounts and percentages, here at order level and further down per
    /// item; this class computes neither from the other.
    /// </summary>
    public decimal? OrderDiscountPercentage { get; set; }
    public decimal? OrderTaxRate { get; set; }
    public string GlobalId { get; set; }
    public long? OrganizationId { get; set; }
    public long? RegisterId { get; set; }
    public string RegisterName { get; set; }
    public long? OutletId { get; set; }
    public string OutletName { get; set; }
    public string CustomerName { get; set; }
    public DateTime? OrderProcessedDate { get; set; }
    /// <summary>
    /// OrderParkedDate sits beside OrderProcessedDate, and either can be null.
    /// </summary>
    public DateTime? OrderParkedDate { get; set; }
    public string CustomerPhone { get; set; }
    public int? ItemCount { get; set; }
    public long? OrderNumber { get; set; }
    public long? AssignedToEmployeeId { get; set; }
    public string AssignedToEmployeeName { get; set; }
    public decimal? SalesTaxRate { get; set; }
    public string PhysicalAddress { get; set; }
    public string PhysicalCity { get; set; }
    public string PhysicalStateCode { get; set; }
    public string PhysicalPostalCode { get; set; }
    public string PhysicalCountryCode { get; set; }
    public string PhysicalPhoneNumber { get; set; }
    public string SalesReceiptHeaderText { get; set; }
    public string SalesReceiptFooterText { get; set; }
    public long? ProductId { get; set; }
    public string ProductCode { get; set; }
    public string ProductName { get; set; }
    public string ProductSku { get; set; }
    public int? Quantity { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? ItemDiscount { get; set; }
    public decimal? ItemDiscountPercentage { get; set; }
    public decimal? ItemTotal { get; set; }
    public string ItemNote { get; set; }
    public long? OrderTypeId { get; set; }
    public string OrderType { get; set; }
    /// <summary>
    /// UtcOffset is a double rather than a TimeSpan, and no date here is adjusted by it.
    /// </summary>
    public double? UtcOffset { get; set; }
    public string TimeZoneCode { get; set; }
    public DateTime? OrderCreatedDate { get; set; }
    public string OrderCreatedBy { get; set; }
    public string OrderCreatedByName { get; set; }

}
