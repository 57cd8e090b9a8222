/*
 * Holds one supplier with contact details, addresses, account and code, group id and name,
 * activity and file counts, audit fields and owning organization.
 */
using BrideRen.Helpers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class Supplier
    {
        /// <summary>
        /// [NotMapped] keeps UpdateType out of the database mapping, so it only travels with the
        /// object in memory.
        /// </summary>
        [NotMapped]
        public string? UpdateType { get; set; }

        /// <summary>
        /// [Key] makes SupplierId the primary key; every other property is nullable.
        /// </summary>
        [Key]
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
        /// The group is held as a plain id and name pair, with no navigation property to a group
        /// object.
        /// </summary>
        public long? SupplierGroupId { get; set; }
        public string? SupplierGroup { get; set; }
        public string? SupplierCode { get; set; }
        public int? ActivityCount { get; set; }
        public int? FileCount { get; set; }
        public string? ContactName { get; set; }
        public long? OrganizationId { get; set; }
        public string? AutoCompleteText { get; set; }
    }
}
