/*
 * Row shape of a project: a name, code, description and start and end dates, plus organization id,
 * audit fields and a deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblProject
{
    [Key]
    public long ProjectId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? Description { get; set; }
    /// <summary>
    /// Both project dates are nullable, so a row may hold either, both or neither.
    /// </summary>
    public DateTime? EndDate { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public string? Name { get; set; }
    public long? OrganizationId { get; set; }
    public string? ProjectCode { get; set; }
    public DateTime? StartDate { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
