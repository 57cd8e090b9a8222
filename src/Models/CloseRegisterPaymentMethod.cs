/*
 * Holds, for one register opening and one payment method, a calculated amount beside an actual
 * amount, the method's display name, update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class CloseRegisterPaymentMethod
{
    [Key]
    public long CloseRegisterPaymentMethodId { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? PaymentMethodId { get; set; }
    public string? PaymentMethod { get; set; }
    public decimal? CalculatedAmount { get; set; }
    public decimal? ActualAmount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
