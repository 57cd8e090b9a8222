/*
 * One report row per order, keyed by its GlobalId string, with order id and number, income
 * category, processed date, customer name and total.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class IncomeReport
{
    [Key]
    public string? GlobalId { get; set; }
    public long? OrderId { get; set; }
    public long? OrderNumber { get; set; }
    public long? IncomeCategoryId { get; set; }
    public string? Category { get; set; }
    public DateTime? OrderProcessedDate { get; set; }
    public string? CustomerName { get; set; }
    public decimal? OrderTotal { get; set; }
}
