/*
 * Row shape of an item brand: a long key, the brand name and a description, its organization id,
 * audit names and dates, and a deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblItemBrand
{
    [Key]
    public long ItemBrandId { get; set; }
    public string? Brand { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? Description { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public long? OrganizationId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
