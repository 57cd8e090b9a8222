/*
 * A customer group with its name and a customer count carried as a plain value, plus update audit
 * fields, the updater's name and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class CustomerGroup
{
    [Key]
    public long CustomerGroupId { get; set; }
    public string? CustomerGroupName { get; set; }
    public int? CustomerCount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
