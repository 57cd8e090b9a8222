/*
 * A text entry against an OrderId with its creator and creation date; it has no update fields and
 * no OrganizationId.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class OrderModificationHistory
{
    [Key]
    public long OrderModificationHistoryId { get; set; }
    public long? OrderId { get; set; }
    public string? Description { get; set; }
    public string? CreatedBy { get; set; }
    public string? CreatedByName { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? GlobalId { get; set; }
}
