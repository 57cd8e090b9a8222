/*
 * Wraps a single nullable PosCommand string and declares no key attribute.
 */
namespace BrideRen.Models;

public class PosReceipt
{
    public string? PosCommand { get; set; }
}
