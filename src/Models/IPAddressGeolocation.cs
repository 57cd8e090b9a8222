namespace BrideRen.Models;

/// <summary>
/// Where an address is, as the outside look-up places it.
/// </summary>
public class IPAddressGeolocation
{
    public string? Ip { get; set; }
    public string? City { get; set; }
    public string? Region { get; set; }
    public string? Country { get; set; }
    public decimal? Latitude { get; set; }
    public decimal? Longitude { get; set; }
}
