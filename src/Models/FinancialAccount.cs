/*
 * A financial account with its name and a balance amount, plus update audit fields, the updater's
 * name and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class FinancialAccount
{
    [Key]
    public long FinancialAccountId { get; set; }
    public string? FinancialAccountName { get; set; }
    public decimal? BalanceAmount { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
