/*
 * Summarises one sales order for report listings: status, totals, register, outlet, customer,
 * assigned employee and a payment method label.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;
public class SalesReport
{
    /// <summary>
    /// GlobalId is the EF Core key; OrderId below is non-nullable but not the key, so uniqueness is
    /// expected only of GlobalId.
    /// </summary>
    [Key]
    public string GlobalId { get; set; }
    public long OrderId { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? OrderStatusId { get; set; }
    public string OrderStatus { get; set; }
    public long? CustomerId { get; set; }
    public decimal? OrderTotal { get; set; }
    public decimal? OrderTax { get; set; }
    public long? RegisterId { get; set; }
    public string RegisterName { get; set; }
    public long? OutletId { get; set; }
    public string OutletName { get; set; }
    public string CustomerName { get; set; }
    public DateTime? OrderProcessedDate { get; set; }
    public int? ItemCount{ get; set; }
    public long? OrderNumber { get; set; }
    public long? AssignedToEmployeeId { get; set; }
    public string AssignedToEmployeeName { get; set; }
    public string PaymentMethod { get; set; }
}
