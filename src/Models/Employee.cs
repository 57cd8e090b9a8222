/*
 * An employee with code, names, title, contact details, description, and the department's id and
 * name, plus update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Employee
{
    [Key]
    public long EmployeeId { get; set; }
    public string? EmployeeCode { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? PreferredName { get; set; }
    public string? Title { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? Description { get; set; }
    public long? DepartmentId { get; set; }
    /// <summary>
    /// DepartmentName travels beside DepartmentId as its own value, so each must be set on its own.
    /// </summary>
    public string? DepartmentName { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
