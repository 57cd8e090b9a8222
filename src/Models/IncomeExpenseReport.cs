using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// Income and expense of one month of the year asked for.
/// </summary>
public class IncomeExpenseReport
{
    [Key]
    public int ReportMonth { get; set; }
    public decimal? IncomeTotal { get; set; }
    public decimal? ExpenseTotal { get; set; }
    public decimal? NetTotal { get; set; }
}
