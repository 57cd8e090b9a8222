/*
 * Customer record with code, several name fields, company, email, phone, note, the customer
 * group's id and name, four custom fields, creation date, update audit fields and organization id.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class Customer
{
    [Key]
    public long CustomerId { get; set; }
    public string? CustomerCode { get; set; }
    /// <summary>
    /// CustomerName and DisplayName are separate values beside FirstName and LastName; nothing here
    /// builds one from the others.
    /// </summary>
    public string? CustomerName { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? DisplayName { get; set; }
    public string? Company { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? AlternativeName { get; set; }
    public string? Note { get; set; }
    public long? CustomerGroupId { get; set; }
    public string? CustomerGroupName { get; set; }
    /// <summary>
    /// The four custom fields are free text with no fixed meaning in this class.
    /// </summary>
    public string? CustomField1 { get; set; }
    public string? CustomField2 { get; set; }
    public string? CustomField3 { get; set; }
    public string? CustomField4 { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? UpdatedBy { get; set; }
    public string? UpdatedByName { get; set; }
    public DateTime? UpdatedDate { get; set; }
    public string? GlobalId { get; set; }
    public long? OrganizationId { get; set; }
}
