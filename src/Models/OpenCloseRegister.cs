/*
 * Keeps two mirrored halves, open and close, each with a date, a person, a note, an amount and
 * counts for ten denominations from 1 cent to 100 dollars, plus update stamps, GlobalId and
 * OrganizationId. Every field but the key is nullable, so a row can hold an open half while the
 * close half stays empty.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// One session of a register, from its opening to its closing.
/// </summary>
public class OpenCloseRegister
{
    [Key]
    public long OpenRegisterId { get; set; }
    public long? RegisterId { get; set; }
    public string? RegisterName { get; set; }
    public DateTime? OpenDate { get; set; }
    public string? OpenBy { get; set; }
    public string? OpenNote { get; set; }
    /// <summary>
    /// Held apart from the counts: four 25-cent coins and three 1-dollar bills make 4.00, yet
    /// nothing here sums the counts or checks this amount against them.
    /// </summary>
    public decimal? OpenAmount { get; set; }
    public int? OpenCount1Cent { get; set; }
    public int? OpenCount5Cent { get; set; }
    public int? OpenCount10Cent { get; set; }
    public int? OpenCount25Cent { get; set; }
    public int? OpenCount1Dollar { get; set; }
    public int? OpenCount5Dollar { get; set; }
    public int? OpenCount10Dollar { get; set; }
    public int? OpenCount20Dollar { get; set; }
    public int? OpenCount50Dollar { get; set; }
    public int? OpenCount100Dollar { get; set; }
    public DateTime? CloseDate { get; set; }
    public string? CloseBy { get; set; }
    public string? CloseNote { get; set; }
    public decimal? CloseAmount { get; set; }
    public int? CloseCount1Cent { get; set; }
    public int? CloseCount5Cent { get; set; }
    public int? CloseCount10Cent { get; set; }
    public int? CloseCount25Cent { get; set; }
    public int? CloseCount1Dollar { get; set; }
    public int? CloseCount5Dollar { get; set; }
    public int? CloseCount10Dollar { get; set; }
    public int? CloseCount20Dollar { get; set; }
    public int? CloseCount50Dollar { get; set; }
    public int? CloseCount100Dollar { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
