/*
 * A page row with title, body, description and a nullable IsPublished flag, tied to a category by
 * PageCategoryId with that category's name kept beside it in PageCategoryName.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Page
{
    [Key]
    public long PageId { get; set; }
    public string? Title { get; set; }
    public string? Body { get; set; }
    public string? Description { get; set; }
    public bool? IsPublished { get; set; }
    public long? PageCategoryId { get; set; }
    public string? PageCategoryName { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
