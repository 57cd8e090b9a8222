/*
 * Row shape joining an item to an item tag by their two ids, with organization and audit fields;
 * unlike tblItemTag it has no deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblItemTagItem
{
    [Key]
    public long ItemTagItemId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public long? ItemId { get; set; }
    public long? ItemTagId { get; set; }
    public long? OrganizationId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
