/*
 * A state as a code and a name, with the code of its country.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class IsoState
{
    [Key]
    public string? StateCode { get; set; }
    public string? StateName { get; set; }
    public string? CountryCode { get; set; }
}
