/*
 * An order row keyed by OrderId that pairs each referenced id (status, type, register, outlet,
 * customer, assigned employee) with a text field for its name. Money sits in separate subtotal,
 * discount, tax, shipping and total amounts beside a discount percentage and a tax rate, and no
 * code here derives one from another. OpenRegisterId has the same name as OpenCloseRegister's key.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Order
{
    [Key]
    public long OrderId { get; set; }
    public long? OrderNumber { get; set; }
    public long? OrderStatusId { get; set; }
    public string? OrderStatus { get; set; }
    public long? OrderTypeId { get; set; }
    public string? OrderType { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? RegisterId { get; set; }
    public string? RegisterName { get; set; }
    public long? OutletId { get; set; }
    public string? OutletName { get; set; }
    public long? CustomerId { get; set; }
    public string? CustomerName { get; set; }
    public long? AssignedToEmployeeId { get; set; }
    public string? AssignedToEmployeeName { get; set; }
    public string? OrderNote { get; set; }
    public decimal? OrderSubTotal { get; set; }
    public decimal? OrderDiscount { get; set; }
    public decimal? OrderDiscountPercentage { get; set; }
    public decimal? OrderTax { get; set; }
    public decimal? OrderTaxRate { get; set; }
    public decimal? OrderShipping { get; set; }
    public decimal? OrderTotal { get; set; }
    /// <summary>
    /// Stored on the order; nothing here counts OrderItem rows to fill it.
    /// </summary>
    public int? ItemCount { get; set; }
    public bool? IsPaid { get; set; }
    public DateTime? OrderProcessedDate { get; set; }
    public DateTime? OrderCreatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
