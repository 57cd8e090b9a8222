/*
 * Describes a photo tag entity keyed by PhotoTagId. Apart from the key, every column may be null.
 */
namespace BrideRen.Models;

public class PhotoTag
{
    /// <summary>
    /// UpdateType is NotMapped, so EF never reads or writes it.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; } 

    [System.ComponentModel.DataAnnotations.Key]
    public long PhotoTagId { get; set; }

    public string? Tag { get; set; }
    public int? PhotoCount { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }

}
