namespace BrideRen.Models;

/// <summary>
/// The caller's address as the outside look-up sees it.
/// </summary>
public class IPAddress
{
    public string? Ip { get; set; }
}
