/*
 * Links a parent and a child customer by id; it carries both its own GlobalId and a separate
 * CustomerParentChildGlobalId, plus update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class CustomerParentChild
{
    [Key]
    public long CustomerParentChildId { get; set; }
    public string? CustomerParentChildGlobalId { get; set; }
    public long? ParentCustomerId { get; set; }
    public long? ChildCustomerId { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
