/*
 * Row shape of a file type: a long key, the type's name, its organization id, audit names and
 * dates, and a nullable deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblFileType
{
    [Key]
    public long FileTypeId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? FileType { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public long? OrganizationId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
