/*
 * One report row per customer: its name, number of orders and order total.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class CustomerSalesReport
{
    [Key]
    public long CustomerId { get; set; }
    public string? CustomerName { get; set; }
    public int? OrderCount { get; set; }
    public decimal? OrderTotal { get; set; }
}
