/*
 * A quote to a customer with its number, version, status, expiry, money breakdown and tax rate,
 * plus the resulting order's id, number and date once converted. Two NotMapped properties carry a
 * CartQuote and a selected Customer that are not persisted.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    /// <summary>
    /// Carries no [Key] attribute; QuoteId is the id named after the class.
    /// </summary>
    public class Quote
    {
        /// <summary>
        /// CurrentUser has no NotMapped mark, unlike the two object properties below.
        /// </summary>
        public string CurrentUser { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public CartQuote CartQuote { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Customer SelectedCustomer { get; set; }
        public long QuoteId { get; set; }
        public long? OrganizationId { get; set; }
        public string GlobalId { get; set; }
        public string QueueMessage { get; set; }
        public DateTime? QuoteDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? QuoteStatusId { get; set; }
        public string QuoteStatus { get; set; }
        public DateTime? QuoteExpireDate { get; set; }
        public long? CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string QuoteNote { get; set; }
        public decimal? QuoteSubTotal { get; set; }
        public decimal? QuoteTax { get; set; }
        public decimal? QuoteTotal { get; set; }
        public decimal? QuoteDiscount { get; set; }
        public decimal? QuoteDiscountPercentage { get; set; }
        public decimal? QuoteShipping { get; set; }
        public decimal? QuoteTaxRate { get; set; }
        public long? QuoteRequestId { get; set; }
        /// <summary>
        /// QuoteNumberWithVersion is a separate string, and nothing in this class builds it from
        /// QuoteNumber and QuoteVersion.
        /// </summary>
        public long? QuoteNumber { get; set; }
        public int? QuoteVersion { get; set; }
        public string QuoteName { get; set; }
        public int? VersionCount { get; set; }
        public long? OrderId { get; set; }
        public long? OrderNumber { get; set; }
        public string OrderGlobalId { get; set; }
        /// <summary>
        /// ConvertedQuoteVersion is held apart from QuoteVersion, so the two may differ.
        /// </summary>
        public int? ConvertedQuoteVersion { get; set; }
        public DateTime? ConvertedDate { get; set; }
        public string QuoteNumberWithVersion { get; set; }
        public string OrderNote { get; set; }

    }
}
