/*
 * Holds a postal address with a label, two attention lines and two street lines, state, postal and
 * country codes, audit fields and optional owners. A customer or a supplier can be referenced,
 * each by a numeric id and by a global id.
 */
namespace BrideRen.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class Address
{
    [NotMapped]
    public string UpdateType { get; set; }
    [Key]
    public long AddressId { get; set; }

    public string Label { get; set; }

    public string Attn { get; set; }
    public string Attn2 { get; set; }
    public string Street { get; set; }
    public string Street2 { get; set; }
    public string City { get; set; }

    public string StateCode { get; set; }

    public string PostalCode { get; set; }

    public string CountryCode { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string UpdatedBy { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public string GlobalId { get; set; }

    public string Note { get; set; }

    /// <summary>
    /// The customer and supplier links are both nullable, and nothing here requires exactly one of
    /// them to be set.
    /// </summary>
    public long? CustomerId { get; set; }

    public string CustomerGlobalId { get; set; }

    public long? SupplierId { get; set; }

    public string SupplierGlobalId { get; set; }

    public long? AddressTypeId { get; set; }

    public string AddressType { get; set; }

    public long? OrganizationId { get; set; }
    /// <summary>
    /// The shipping and billing flags are nullable, so an unset flag reads as null rather than
    /// false.
    /// </summary>
    public bool? IsShippingAddress { get; set; }

    public bool? IsBillingAddress { get; set; }
    public string StateCodeText { get; set; }
}
