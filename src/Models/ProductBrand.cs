/*
 * Describes a product brand entity keyed by ItemBrandId, with an optional description, a product
 * count and created and updated audit fields.
 */
namespace BrideRen.Models;

public class ProductBrand
{
    /// <summary>
    /// Not mapped, so EF Core ignores UpdateType.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; } 

    [System.ComponentModel.DataAnnotations.Key]
    public long ItemBrandId { get; set; }
    public string? Brand { get; set; }
    public int? ProductCount { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public string? GlobalId { get; set; }
    public string? Description { get; set; }
    public long? OrganizationId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
}
