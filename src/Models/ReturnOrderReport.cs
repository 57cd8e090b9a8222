/*
 * Summarises one return order for report listings: status, totals, register, outlet, customer,
 * assigned employee and a payment method label, with GlobalId as the EF Core key.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class ReturnOrderReport
{
    /// <summary>
    /// EF Core identifies tracked rows by this string, so two result rows with the same GlobalId
    /// would resolve to one tracked instance.
    /// </summary>
    [Key]
    public string GlobalId { get; set; }
    public long? OrderId { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? ReturnOrderStatusId { get; set; }
    public string ReturnOrderStatus { get; set; }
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
