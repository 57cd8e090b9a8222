/*
 * One way to reach a customer: a label, the contact method's value, a note and the customer's id,
 * plus update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class ContactMethod
{
    [Key]
    public long ContactMethodId { get; set; }
    public string? Label { get; set; }
    public string? ContactMethodName { get; set; }
    public string? Note { get; set; }
    public long? CustomerId { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
