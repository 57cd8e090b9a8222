/*
 * Row shape of an employee: names, code, title, contact details, a description and a department
 * id, plus organization id, audit fields and a deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblEmployee
{
    [Key]
    public long EmployeeId { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    /// <summary>
    /// The department's id is a plain nullable long; this class has no navigation property or
    /// foreign-key attribute tying it to tblDepartment.
    /// </summary>
    public long? DepartmentId { get; set; }
    public string? Description { get; set; }
    public string? Email { get; set; }
    public string? EmployeeCode { get; set; }
    public string? FirstName { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public string? LastName { get; set; }
    public long? OrganizationId { get; set; }
    public string? Phone { get; set; }
    public string? PreferredName { get; set; }
    public string? Title { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
