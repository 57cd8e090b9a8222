/*
 * A page category row whose PageCount is a stored figure; nothing in this class recounts it from
 * Page rows.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class PageCategory
{
    [Key]
    public long PageCategoryId { get; set; }
    public string? PageCategoryName { get; set; }
    public int? PageCount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
