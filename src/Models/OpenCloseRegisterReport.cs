/*
 * Keyed like OpenCloseRegister by OpenRegisterId, but carries only the register, open and close
 * dates, people and amounts, without notes or denomination counts.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class OpenCloseRegisterReport
{
    [Key]
    public long OpenRegisterId { get; set; }
    public long? RegisterId { get; set; }
    public string? RegisterName { get; set; }
    public DateTime? OpenDate { get; set; }
    public string? OpenBy { get; set; }
    public decimal? OpenAmount { get; set; }
    public DateTime? CloseDate { get; set; }
    public string? CloseBy { get; set; }
    public decimal? CloseAmount { get; set; }
}
