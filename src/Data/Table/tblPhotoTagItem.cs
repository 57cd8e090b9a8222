/*
 * Row shape joining a photo to a photo tag by their two ids, with audit fields; it has no
 * organization id or deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblPhotoTagItem
{
    [Key]
    public long PhotoTagItemId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public long? PhotoId { get; set; }
    public long? PhotoTagId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
