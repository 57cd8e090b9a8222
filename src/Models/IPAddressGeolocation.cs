namespace BrideRen.Models;

/// <summary>
/// Where an address is, as the outside look-up places it.
/// </summary>
public class IPAddressGeolocation
{
    public string? Ip { get; set; }
}
