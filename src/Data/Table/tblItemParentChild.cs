/*
 * Row shape linking two items by their ids, one as parent and one as child, within an
 * organization, with audit names and dates and a nullable deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblItemParentChild
{
    [Key]
    public long ItemParentChildId { get; set; }
    public long? ChildItemId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public long? OrganizationId { get; set; }
    public long? ParentItemId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
