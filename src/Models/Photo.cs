/*
 * A photo row storing the current file name, content type, width, height and size beside the
 * original file name, width, height and size. Titles and two group titles describe it, and
 * nullable ids for object type, group, item, product category and store link it to other rows;
 * nothing here requires just one of them.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Photo
{
    [Key]
    public long PhotoId { get; set; }
    public string? Filename { get; set; }
    public string? OriginalFilename { get; set; }
    public string? ContentType { get; set; }
    public int? Width { get; set; }
    public int? Height { get; set; }
    public int? Size { get; set; }
    public int? OriginalWidth { get; set; }
    public int? OriginalHeight { get; set; }
    public int? OriginalSize { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public string? GroupTitle { get; set; }
    public string? GroupTitle2 { get; set; }
    public long? ObjectTypeId { get; set; }
    public long? PhotoGroupId { get; set; }
    public long? ItemId { get; set; }
    public long? ProductCategoryId { get; set; }
    public long? StoreId { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
