/*
 * One report row per employee: the name, number of orders and order total.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class EmployeeSalesReport
{
    [Key]
    public long EmployeeId { get; set; }
    public string? EmployeeName { get; set; }
    public int? OrderCount { get; set; }
    public decimal? OrderTotal { get; set; }
}
