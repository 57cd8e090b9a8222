/*
 * A country as a code and a name, keyed by the code.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class IsoCountry
{
    [Key]
    public string? CountryCode { get; set; }
    public string? CountryName { get; set; }
}
