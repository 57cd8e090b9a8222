/*
 * An organization row whose flags and store fields are nullable; DefaultOrderTypeId and
 * DefaultOutletId share names with the keys of OrderType and Outlet.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Organization
{
    [Key]
    public long OrganizationId { get; set; }
    public string? Name { get; set; }
    public string? GlobalId { get; set; }
    public string? TimeZoneCode { get; set; }
    public bool? IsInventory { get; set; }
    public bool? IsStore { get; set; }
    public string? StoreUriName { get; set; }
    public string? StoreDescription { get; set; }
    public long? DefaultOrderTypeId { get; set; }
    public long? DefaultOutletId { get; set; }
}
