namespace BrideRen.Models;

/// <summary>
/// Asks for the next number of an organization's seed (Sku, OrderNumber, CustomerCode, ...).
/// </summary>
public class ObjectSeed
{
    public long? OrganizationId { get; set; }
    public string? ObjectName { get; set; }
    public long? SeedNumber { get; set; }
}
