using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// On a new entry LinkedLedgerId carries the account the paired entry is written to; a stored entry carries the paired entry's id.
/// </summary>
public class FinancialAccountLedger
{
    [Key]
    public long FinancialAccountLedgerId { get; set; }
    public long? FinancialAccountId { get; set; }
    public string? FinancialAccountName { get; set; }
    public long? LinkedLedgerId { get; set; }
    public DateTime? EntryDate { get; set; }
    public decimal? EntryAmount { get; set; }
    public string? EntryDescription { get; set; }
    public string? EntryNote { get; set; }
    public string? ReferenceNumber { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
