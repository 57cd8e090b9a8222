/*
 * Describes a product category entity keyed by CategoryId that can sit under a parent. The
 * parent's id, name, sort order and global id are kept beside the category's own fields, along
 * with a child count and display settings.
 */
namespace BrideRen.Models;

public class ProductCategory
{
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public string? UpdateType { get; set; } 

    [System.ComponentModel.DataAnnotations.Key]
    public long CategoryId { get; set; }
    public string? CategoryName { get; set; }
    public int? ProductCount { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public string? GlobalId { get; set; }
    /// <summary>
    /// These two are non-nullable, so an unset category reads as hidden with sort order 0.
    /// </summary>
    public bool IsStoreDisplay { get; set; }
    public int SortOrder { get; set; }
    public long? OrganizationId { get; set; }
    public string? CreatedBy { get; set; }
    public string? Description { get; set; }
    public string? DefaultPhotoUrl { get; set; }
    public string? DefaultPhotoUrlM { get; set; }
    public string? DefaultPhotoUrlS { get; set; }
    /// <summary>
    /// IsTopLevel is a separate non-nullable flag; nothing here ties it to ParentId being null.
    /// </summary>
    public bool IsTopLevel { get; set; }
    public long? ParentId { get; set; }
    public string? ParentName { get; set; }
    public string? Code { get; set; }    
    public string? FullName { get; set; }  
    public int? ParentSortOrder  { get; set; }
    public string? ParentGlobalId { get; set; }
    public int? ChildCount { get; set; }
}
