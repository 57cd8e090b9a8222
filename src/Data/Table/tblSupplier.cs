/*
 * Row shape of a supplier: name, code, description, note, account and physical address, a set of
 * contact fields and a supplier group id, plus organization id, audit fields and a deletion flag.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblSupplier
{
    [Key]
    public long SupplierId { get; set; }
    public string? Account { get; set; }
    public string? ContactCompany { get; set; }
    public string? ContactEmail { get; set; }
    public string? ContactFax { get; set; }
    public string? ContactFirstName { get; set; }
    public string? ContactLastName { get; set; }
    public string? ContactMobile { get; set; }
    /// <summary>
    /// ContactName is its own column beside ContactFirstName and ContactLastName; nothing in this
    /// class builds one from the others.
    /// </summary>
    public string? ContactName { get; set; }
    public string? ContactPhone { get; set; }
    public string? ContactWebsite { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    public string? Description { get; set; }
    public string? GlobalId { get; set; }
    public bool? IsDeleted { get; set; }
    public string? Name { get; set; }
    public string? Note { get; set; }
    public long? OrganizationId { get; set; }
    public string? PhysicalAddress { get; set; }
    public string? SupplierCode { get; set; }
    /// <summary>
    /// A plain nullable long with no navigation property or foreign-key attribute on it.
    /// </summary>
    public long? SupplierGroupId { get; set; }
    public string? UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
