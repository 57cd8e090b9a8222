using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// Counts of an organization's records, one row per organization.
/// </summary>
public class OrganizationStats
{
    [Key]
    public long OrganizationId { get; set; }
    public int? CustomerCount { get; set; }
    public int? EmployeeCount { get; set; }
    public int? ProductCount { get; set; }
    public int? SupplierCount { get; set; }
    public int? OrderCount { get; set; }
}
