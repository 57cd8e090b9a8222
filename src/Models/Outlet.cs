/*
 * An outlet row with a sales tax rate, a physical address split into street, city, state code,
 * postal code and country code, a phone number, update stamps and OrganizationId. Nothing here
 * fixes the scale of SalesTaxRate.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Outlet
{
    [Key]
    public long OutletId { get; set; }
    public string? Name { get; set; }
    public decimal? SalesTaxRate { get; set; }
    public string? PhysicalAddress { get; set; }
    public string? PhysicalCity { get; set; }
    public string? PhysicalStateCode { get; set; }
    public string? PhysicalPostalCode { get; set; }
    public string? PhysicalCountryCode { get; set; }
    public string? PhysicalPhoneNumber { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
