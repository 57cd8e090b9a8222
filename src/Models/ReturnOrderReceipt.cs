/*
 * Describes one row of a return-order receipt query as a flat, read-only record. The row holds the
 * return order and its status, money totals, the register, outlet and customer, the outlet's
 * postal address, and the receipt header and footer text. It also holds a single product line with
 * quantity, unit price and item total. Because the type is marked keyless, EF Core never tracks or
 * saves these objects; they can only be read.
 */
namespace BrideRen.Models;

/// <summary>
/// Keyless means ReturnOrderId is an ordinary column here, not an identity, so rows with the same
/// ReturnOrderId are materialized as separate objects.
/// </summary>
[Microsoft.EntityFrameworkCore.Keyless]
public class ReturnOrderReceipt
{
     public long ReturnOrderId { get; set; }
     public long? OrderId { get; set; }
     public long? OpenRegisterId { get; set; }
     public long? ReturnOrderStatusId { get; set; }
     public string ReturnOrderStatus { get; set; }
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
     public decimal? OrderTaxRate { get; set; }
     public string GlobalId { get; set; }
     public long? OrganizationId { get; set; }
     public long? RegisterId { get; set; }
     public string RegisterName { get; set; }
     public long? OutletId { get; set; }
     public string OutletName { get; set; }
     public string CustomerName { get; set; }
     public DateTime? OrderProcessedDate { get; set; }
     public string CustomerPhone { get; set; }
     public int? ItemCount { get; set; }
     public long? OrderNumber { get; set; }
     public long? AssignedToEmployeeId { get; set; }
     public string AssignedToEmployeeName { get; set; }
     /// <summary>
     /// The fee is held both as an amount and as a percentage; nothing in this class derives one
     /// from the other.
     /// </summary>
     public decimal? RestockingFee { get; set; }
     public decimal? RestockingFeePercentage { get; set; }
     public decimal? SalesTaxRate { get; set; }
     public string PhysicalAddress { get; set; }
     public string PhysicalCity { get; set; }
     public string PhysicalStateCode { get; set; }
     public string PhysicalPostalCode { get; set; }
     public string PhysicalCountryCode { get; set; }
     public string PhysicalPhoneNumber { get; set; }
     public string SalesReceiptHeaderText { get; set; }
     public string SalesReceiptFooterText { get; set; }
     /// <summary>
     /// The product columns describe a single line item per row, sitting beside the order-level
     /// columns above.
     /// </summary>
     public long? ProductId { get; set; }
     public string ProductCode { get; set; }
     public string ProductName { get; set; }
     public string ProductSku { get; set; }
     public int? Quantity { get; set; }
     public decimal? UnitPrice { get; set; }
     public decimal? ItemTotal { get; set; }
     public string ItemNote { get; set; }
     /// <summary>
     /// UtcOffset and TimeZoneCode only travel with the row; no date in this class is converted, so
     /// each DateTime keeps whatever zone the query returned.
     /// </summary>
     public double? UtcOffset { get; set; }
     public string TimeZoneCode { get; set; }
     public DateTime? OrderCreatedDate { get; set; }
     public string OrderCreatedBy { get; set; }
     public string OrderCreatedByName { get; set; }
}
