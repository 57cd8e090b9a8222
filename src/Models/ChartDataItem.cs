using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// One point of a chart: its label (a day) and its value.
/// </summary>
public class ChartDataItem
{
    [Key]
    public string? Label { get; set; }
    public decimal? Value { get; set; }
}
