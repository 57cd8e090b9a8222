/*
 * A balance of one financial account on a date, with the account's name, a note and a description,
 * plus update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class FinancialAccountBalance
{
    [Key]
    public long FinancialAccountBalanceId { get; set; }
    public long? FinancialAccountId { get; set; }
    public string? FinancialAccountName { get; set; }
    /// <summary>
    /// A nullable decimal, so a missing amount comes as null rather than zero.
    /// </summary>
    public decimal? BalanceAmount { get; set; }
    public DateTime? BalanceDate { get; set; }
    public string? BalanceNote { get; set; }
    public string? BalanceDescription { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
