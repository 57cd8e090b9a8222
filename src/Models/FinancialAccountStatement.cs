using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// One ledger entry of an account with the running balance after it.
/// </summary>
public class FinancialAccountStatement
{
    [Key]
    public long FinancialAccountLedgerId { get; set; }
    public long? FinancialAccountId { get; set; }
    public DateTime? EntryDate { get; set; }
    public decimal? EntryAmount { get; set; }
    public string? EntryDescription { get; set; }
    public string? ReferenceNumber { get; set; }
    public decimal? Balance { get; set; }
    public string? GlobalId { get; set; }
}
