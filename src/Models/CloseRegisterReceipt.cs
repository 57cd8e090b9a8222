/*
 * Joins a closing payment-method line with the register's name and its open and close dates, and
 * carries no audit or organization fields.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// One payment method line of a register's closing receipt.
/// </summary>
public class CloseRegisterReceipt
{
    [Key]
    public long CloseRegisterPaymentMethodId { get; set; }
    public long? OpenRegisterId { get; set; }
    public string? RegisterName { get; set; }
    public DateTime? OpenDate { get; set; }
    public DateTime? CloseDate { get; set; }
    public long? PaymentMethodId { get; set; }
    public string? PaymentMethod { get; set; }
    /// <summary>
    /// Both amounts are nullable and neither is derived from the other in this class.
    /// </summary>
    public decimal? CalculatedAmount { get; set; }
    public decimal? ActualAmount { get; set; }
}
