/*
 * Aggregates one date's sales, with order count, item count, tax and total, all nullable and keyed
 * by GlobalId.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class SalesDailyReport
{
    [Key]
    public string GlobalId { get; set; }
    public DateTime? OrderDate { get; set; }
    public int? OrderCount { get; set; }
    public decimal? OrderTax{ get; set; }
    public decimal? OrderTotal { get; set; }
    public int? OrderItemCount { get; set; }
}
