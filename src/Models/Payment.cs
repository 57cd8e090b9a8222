/*
 * A payment row that can point at an OrderId, a ReturnOrderId and a register session, naming its
 * method both by id and as text. Amount, AmountReceived and AmountOutstanding are stored apart;
 * nothing here computes one from the others.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Payment
{
    [Key]
    public long PaymentId { get; set; }
    public long? OrderId { get; set; }
    public long? ReturnOrderId { get; set; }
    public long? OpenRegisterId { get; set; }
    public long? PaymentMethodId { get; set; }
    public string? PaymentMethod { get; set; }
    public decimal? Amount { get; set; }
    public decimal? AmountReceived { get; set; }
    public decimal? AmountOutstanding { get; set; }
    public DateTime? PaymentDate { get; set; }
    public string? ReferenceNumber { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
