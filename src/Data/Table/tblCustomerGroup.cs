/*
 * Row shape of a customer group: a long key, the group name, its organization id, audit names and
 * dates, and a nullable deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblCustomerGroup
{
    [Key]
    public long CustomerGroupId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? CustomerGroup { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public long? OrganizationId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
