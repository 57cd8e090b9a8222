/*
 * Entity class for a photo row, keyed by PhotoId. The row ties the photo to an organization and,
 * through optional ids, to an item, group, product category or store. All other columns are
 * nullable, so a row can exist with only its key set.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblPhoto
    {
        [Key]
        public long PhotoId { get; set; }
        public long? OrganizationId { get; set; }
        public long? ItemId { get; set; }
        public string? Filename { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public bool? IsDeleted { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public int? Size { get; set; }

        /// <summary>
        /// A second set of width, height and size fields, kept separately from Width, Height and
        /// Size so that both sets can be stored.
        /// </summary>
        public int? OriginalWidth { get; set; }
        public int? OriginalHeight { get; set; }
        public int? OriginalSize { get; set; }

        public string? ContentType { get; set; }
        public string? GlobalId { get; set; }
        public string? OriginalFilename { get; set; }
        public long? ObjectTypeId { get; set; }
        /// <summary>
        /// IsBlobDeleted is separate from IsDeleted, so the two flags can be set independently.
        /// </summary>
        public bool? IsBlobDeleted { get; set; }

        public string? Title { get; set; }
        public string? Description { get; set; }
        public long? PhotoGroupId { get; set; }
        public string? Tags { get; set; }
        /// <summary>
        /// Tags and TagIds are single strings, so any list they hold is packed into one column.
        /// </summary>
        public string? TagIds { get; set; }
        public string? GroupTitle { get; set; }
        public long? ProductCategoryId { get; set; }
        public long? StoreId { get; set; }
        public string? GroupTitle2 { get; set; }
    }
}
