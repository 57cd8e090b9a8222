/*
 * Stores a named link for an organization, with an optional SortOrder for arranging links in a
 * list.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class SharedLink
{
    [Key]
    public long SharedLinkId { get; set; }
    public string Name { get; set; }
    public string Link { get; set; }
    public int? SortOrder { get; set; }
    public long? OrganizationId { get; set; }
}
