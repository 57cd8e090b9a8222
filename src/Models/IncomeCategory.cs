/*
 * An income category with its text and a count of incomes, plus update audit fields, the updater's
 * name and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class IncomeCategory
{
    [Key]
    public long IncomeCategoryId { get; set; }
    public string? Category { get; set; }
    public int? IncomeCount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
