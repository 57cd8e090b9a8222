/*
 * One report row per ledger entry, keyed by the nullable GlobalId string rather than the entry's
 * id, with account id and name, date, amount, description and reference.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class FinancialAccountLedgerReport
{
    [Key]
    public string? GlobalId { get; set; }
    public long? FinancialAccountLedgerId { get; set; }
    public long? FinancialAccountId { get; set; }
    public string? FinancialAccountName { get; set; }
    public DateTime? EntryDate { get; set; }
    public decimal? EntryAmount { get; set; }
    public string? EntryDescription { get; set; }
    public string? ReferenceNumber { get; set; }
}
