/*
 * Holds one store row: its key, owning organization, payment-method flags, audit stamps, contact
 * and location details, counts and photo links, plus two lists that ride along in memory but are
 * excluded from database mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class Store
    {
        /// <summary>
        /// [Key] makes StoreId the primary key; OrganizationId, being non-nullable, holds 0 when
        /// never set.
        /// </summary>
        [Key]
        public long StoreId { get; set; }
        public long OrganizationId { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// Nullable flags have three states; BooleanHelper.GetBoolean collapses null to false where
        /// a plain bool is needed.
        /// </summary>
        public bool? IsProductionReady { get; set; }
        public bool? IsPaymentCheck { get; set; }
        public bool? IsPaymentCreditCard { get; set; }
        public bool? IsPaymentDebitCard { get; set; }
        public bool? IsPaymentGiftCard { get; set; }
        public long? OrganizationTypeId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public string? UpdatedByName { get; set; }
        public string? GlobalId { get; set; }
        public string? TimeZoneCode { get; set; }
        public string? TimeZoneName { get; set; }
        public string? StoreUriName { get; set; }
        public string? FacebookUrl { get; set; }
        public string? InstagramUrl { get; set; }
        public string? PhysicalAddress { get; set; }
        public string? PhysicalCity { get; set; }
        public string? PhysicalPostalCode { get; set; }
        public string? PhysicalStateCode { get; set; }
        public string? PhysicalPhoneNumber { get; set; }
        public string? PhysicalEmail { get; set; }
        public string? StoreDescription { get; set; }
        public string? StoreDomainName { get; set; }
        /// <summary>
        /// Counts are mapped values; nothing in this class keeps them in step with the lists below.
        /// </summary>
        public int? StoreProductCategoryCount { get; set; }
        public int? StoreProductCount { get; set; }
        public long? StoreCategoryId { get; set; }
        public string? StoreCategory { get; set; }
        public int? StoreIsFeaturedProductCount { get; set; }
        public int? StoreTransactionTypeId { get; set; }
        public string? StoreTransactionType { get; set; }
        public decimal? PhysicalMapLat { get; set; }
        public decimal? PhysicalMapLng { get; set; }
        public int? PhysicalMapZoom { get; set; }
        public string? PhotoUrl { get; set; }
        public string? PhotoUrlM { get; set; }
        public string? PhotoUrlS { get; set; }
        public bool? StoreIsHidePrice { get; set; }
        /// <summary>
        /// [NotMapped] keeps both lists out of the database mapping, so they stay null until code
        /// fills them.
        /// </summary>
        [NotMapped]
        public List<ProductCategory>? ProductCategoryList { get; set; }
        [NotMapped]
        public List<Product>? ProductList { get; set; }
    }
}
