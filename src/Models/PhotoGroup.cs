/*
 * Describes a photo group as an entity keyed by PhotoGroupId. Its name, audit and count fields are
 * all nullable.
 */
namespace BrideRen.Models;

public class PhotoGroup
{
    /// <summary>
    /// NotMapped keeps UpdateType out of the database mapping.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; } 

    [System.ComponentModel.DataAnnotations.Key]
    public long PhotoGroupId { get; set; }
    public string? PhotoGroupName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public int? PhotoCount { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
