/*
 * Holds a billing period as a numeric key plus an optional name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models;

public partial class BillingPeriod
{
    [Key]
    public long BillingPeriodId { get; set; }

    public string? BillingPeriodName { get; set; }
}
