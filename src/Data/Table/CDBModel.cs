/*
 * Row classes for the tbl* sets of CDBDataContext, each a plain class of auto-properties with one
 * [Key] property and no behavior. Links between rows are held only as nullable long Id columns
 * with no navigation properties, so EF Core infers no relationships or foreign keys among these
 * classes, and callers join on the Ids themselves. Audit fields, GlobalId and IsDeleted are
 * ordinary columns, and nothing here fills or checks them.
 */
using BrideRen.Data.Table;
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
	public class tblActivity
    {
        /// <summary>
        /// [Key] names the primary key explicitly. Because it is a non-nullable long, EF Core by
        /// convention generates its value on insert: an ActivityId left at 0 is filled in from the
        /// database on SaveChanges, while a non-zero value is sent as given.
        /// </summary>
        [Key]
        public long ActivityId { get; set; }
        public long? ActivityTypeId { get; set; }
        public long? OrganizationId { get; set; }
        public long? CustomerId { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        /// <summary>
        /// IsDeleted is a three-state flag, and the context defines no query filter, so queries
        /// return rows whatever its value. A filter of IsDeleted != true keeps rows where the flag
        /// is false or null, whereas IsDeleted == false keeps only the false ones.
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string GlobalId { get; set; }
        /// <summary>
        /// Start and end are independent nullable columns. Nothing here requires EndDateTime to
        /// come after StartDateTime or clears the times when IsFullDay is true.
        /// </summary>
        public DateTime? StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public string Link { get; set; }
        public bool? IsCompleted { get; set; }
        public bool? IsFullDay { get; set; }
        public long? SupplierId { get; set; }
        public long? AssignedTo { get; set; }
        public long? ProjectId { get; set; }
    }

    public class tblActivityType
    {
        [Key]
        public long ActivityTypeId { get; set; }
        public string ActivityType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? OrganizationId { get; set; }
        public string GlobalId { get; set; }
        public bool? IsDeleted { get; set; }
    }

    /// <summary>
    /// An address can carry both CustomerId and SupplierId. This code enforces neither having
    /// only one of them set nor having at least one set.
    /// </summary>
    public class tblAddress
    {
        [Key]
        public long AddressId { get; set; }
        public long? CustomerId { get; set; }
        public long? AddressTypeId { get; set; }
        public string Label { get; set; }
        public string Attn { get; set; }
        public string Attn2 { get; set; }
        public string Street { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string StateCode { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public bool? IsDeleted { get; set; }
        public string GlobalId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string Note { get; set; }
        public long? OrganizationId { get; set; }
        public bool? IsShippingAddress { get; set; }
        public bool? IsBillingAddress { get; set; }
        public long? SupplierId { get; set; }

    }

    public class tblAnnouncement
    {
        [Key]
        public long AnnouncementId { get; set; }
        public long? OrganizationId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public bool? IsDeleted { get; set; }
        public string GlobalId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
    }

    public class tblBillingPeriod
    {
        [Key]
        public long BillingPeriodId { get; set; }
        public string BillingPeriod { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string Description { get; set; }
    }

    public class tblCloseRegisterPaymentMethod
    {
        [Key]
        public long CloseRegisterPaymentMethodId { get; set; }
        public long? OpenRegisterId { get; set; }
        public long? PaymentMethodId { get; set; }
        /// <summary>
        /// The context configures no precision for these decimal columns, so the database
        /// provider's default decimal type applies. Values with more fractional digits than that
        /// type holds may be rounded or rejected on save. The difference between CalculatedAmount
        /// and ActualAmount is not computed here.
        /// </summary>
        public decimal? CalculatedAmount { get; set; }
        public decimal? ActualAmount { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public long? OrganizationId { get; set; }
        public bool? IsDeleted { get; set; }
    }
    public class tblContactMethod
    {
        [Key]
        public long ContactMethodId { get; set; }
        public string ContactMethod { get; set; }
        public long? CustomerId { get; set; }
        public string Label { get; set; }
        public string Note { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string GlobalId { get; set; }
        public bool? IsDeleted { get; set; }
        public long? OrganizationId { get; set; }
    }

    public class tblCustomer
    {
        [Key]
        public long CustomerId { get; set; }
        public long? OrganizationId { get; set; }
        public long? CustomerGroupId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string CustomerCode { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string CustomField1 { get; set; }
        public string CustomField2 { get; set; }
        public string CustomField3 { get; set; }
        public string CustomField4 { get; set; }
        public string Note { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string GlobalId { get; set; }
        public bool? IsDeleted { get; set; }
        /// <summary>
        /// These primary address Ids are plain columns. Nothing ties them to a tblAddress row with
        /// the same CustomerId, or keeps them in step with that address's IsShippingAddress and
        /// IsBillingAddress flags.
        /// </summary>
        public long? PrimaryShippingAddressId { get; set; }
        public long? PrimaryBillingAddressId { get; set; }
        public string AlternativeName { get; set; }
        /// <summary>
        /// DisplayName is stored, not derived. Nothing here builds it from FirstName, LastName or
        /// Company, so it holds whatever the last writer set.
        /// </summary>
        public string DisplayName { get; set; }
    }

}
