/*
 * Holds one supplier group: its id, name, audit fields, owning organization and a count of
 * suppliers, plus an in-memory UpdateType excluded from database mapping.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class SupplierGroup
    {
        [NotMapped]
        public string? UpdateType { get; set; }

        public long SupplierGroupId { get; set; }
        public string? SupplierGroupName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public string? UpdatedByName { get; set; }
        public int? SupplierCount { get; set; }
        public string? GlobalId { get; set; }
        public long? OrganizationId { get; set; }

    }
}
