/*
 * A customer's request for a quote: contact details and note, request date, status and number,
 * times the requestor and merchant emails were sent, merchant contact details, and its line items.
 * A CartQuote travels with it but is kept out of persistence by NotMapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class QuoteRequest
    {
        [NotMapped]
        public CartQuote Quote { get; set; }
        /// <summary>
        /// Items starts as an empty list, so a new request has a non-null Items until something
        /// assigns null.
        /// </summary>
        public List<QuoteRequestItem> Items { get; set; } = new List<QuoteRequestItem>();
        public long QuoteRequestId { get; set; }
        public long? OrganizationId { get; set; }
        public string GlobalId { get; set; }
        public string QueueMessage { get; set; }
        public string CustomerName { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerNote { get; set; }
        public DateTime? RequestDate { get; set; }

        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? QuoteRequestStatusId { get; set; }
        
        public string QuoteRequestStatus { get; set; }
        public long? QuoteRequestNumber { get; set; }
        public DateTime? RequestorEmailSent { get; set; }
        public DateTime? MerchantEmailSent { get; set; }


        /// <summary>
        /// RequestDateString is a separate text field beside RequestDate, and this class does not
        /// format one from the other.
        /// </summary>
        public string RequestDateString { get; set; }
        public string MerchantName { get; set; }
        public string MerchantAddressLine1 { get; set; }
        public string MerchantAddressLine2 { get; set; }
        public string MerchantPhone { get; set; }
        public string MerchantEmail { get; set; }



    }
}
