/*
 * A department with its name and an employee count, plus update audit fields, the updater's name
 * and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Department
{
    [Key]
    public long DepartmentId { get; set; }
    public string? DepartmentName { get; set; }
    public int? EmployeeCount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
