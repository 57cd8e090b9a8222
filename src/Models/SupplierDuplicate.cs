/*
 * Holds the same supplier fields as Supplier, in the same order, but without OrganizationId or
 * AutoCompleteText and with no [Key] attribute on SupplierId.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class SupplierDuplicate
    {
        /// <summary>
        /// UpdateType is excluded from the database mapping and exists only on the in-memory
        /// object.
        /// </summary>
        [NotMapped]
        public string? UpdateType { get; set; }
        /// <summary>
        /// SupplierId is the only non-nullable property, so it reads 0 until assigned.
        /// </summary>
        public long SupplierId { get; set; }
        public string? Name { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public string? UpdatedByName { get; set; }
        public int? ProductCount { get; set; }
        public int? PurchaseOrderCount { get; set; }
        public string? GlobalId { get; set; }
        public string? ContactFirstName { get; set; }
        public string? ContactLastName { get; set; }
        public string? ContactCompany { get; set; }
        public string? ContactEmail { get; set; }
        public string? ContactPhone { get; set; }
        public string? ContactMobile { get; set; }
        public string? ContactFax { get; set; }
        public string? ContactWebsite { get; set; }
        public string? Note { get; set; }
        public string? PhysicalAddress { get; set; }
        public string? BillingAddress { get; set; }
        public string? Description { get; set; }
        public string? Account { get; set; }
        /// <summary>
        /// The group reference is a plain id and name pair.
        /// </summary>
        public long? SupplierGroupId { get; set; }
        public string? SupplierGroup { get; set; }
        public string? SupplierCode { get; set; }
        public int? ActivityCount { get; set; }
        public int? FileCount { get; set; }
        public string? ContactName { get; set; }

    }
}
