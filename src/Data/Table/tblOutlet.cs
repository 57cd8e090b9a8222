/*
 * Entity class for an outlet row, keyed by OutletId and tied to an organization through
 * OrganizationId. Its properties map to same-named columns and can all be null except the key.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblOutlet
    {
        [Key]
        public long OutletId { get; set; }
        public long? OrganizationId { get; set; }
        public decimal? SalesTaxRate { get; set; }
        public string? PhysicalAddress { get; set; }
        public string? PhysicalCity { get; set; }
        public string? PhysicalStateCode { get; set; }
        public string? PhysicalPostalCode { get; set; }
        public string? PhysicalCountryCode { get; set; }
        public string? Name { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? GlobalId { get; set; }
        public string? PhysicalPhoneNumber { get; set; }
        public bool? IsDeleted { get; set; }
        public string? TimeZoneCode { get; set; }
        public string? PhysicalEmail { get; set; }
        /// <summary>
        /// The map position is held as two decimals plus an integer zoom value, all optional.
        /// </summary>
        public decimal? PhysicalMapLat { get; set; }
        public decimal? PhysicalMapLng { get; set; }
        public int? PhysicalMapZoom { get; set; }
        /// <summary>
        /// Stored as a plain id with no navigation property.
        /// </summary>
        public long? DefaultRegisterId { get; set; }
    }
}
