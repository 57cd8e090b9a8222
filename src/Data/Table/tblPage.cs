/*
 * Row shape of a page: title, description, body text, a page category id and a published flag,
 * plus organization id, audit fields and a deletion flag; both flags are nullable.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblPage
{
    [Key]
    public long PageId { get; set; }
    public string? Body { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? Description { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public bool? IsPublished { get; set; }
    public long? OrganizationId { get; set; }
    public long? PageCategoryId { get; set; }
    public string? Title { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
