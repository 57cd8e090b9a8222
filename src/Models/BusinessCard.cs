using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

/// <summary>
/// A business card is a file row (tblFile) kept for a customer or a supplier.
/// </summary>
public class BusinessCard
{
    [Key]
    public long FileId { get; set; }
    public string? Filename { get; set; }
    public string? OriginalFilename { get; set; }
    public string? ContentType { get; set; }
    public string? FileUrl { get; set; }
    public string? Title { get; set; }
    public long? CustomerId { get; set; }
    public long? SupplierId { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
