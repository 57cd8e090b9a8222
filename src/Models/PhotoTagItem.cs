/*
 * Pairs a PhotoTagId with a PhotoId and carries the tag text and both global ids alongside.
 */
namespace BrideRen.Models;

public class PhotoTagItem
{
    [System.ComponentModel.DataAnnotations.Key]
    public long PhotoTagItemId { get; set; }
    /// <summary>
    /// Unlike the text fields, these ids are non-nullable and read as zero when unset.
    /// </summary>
    public long PhotoTagId { get; set; }
    public long PhotoId { get; set; }

    public string? Tag { get; set; }
    public string? TagGlobalId { get; set; }
    public string? PhotoGlobalId { get; set; }

    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
}
