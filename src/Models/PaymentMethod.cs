/*
 * A keyed row with a method name and an integer SortOrder.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class PaymentMethod
{
    [Key]
    public long PaymentMethodId { get; set; }
    public string? PaymentMethodName { get; set; }
    public int? SortOrder { get; set; }
}
