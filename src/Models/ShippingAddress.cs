/*
 * Holds one saved shipping address: a label, two attention lines, street lines, city, state,
 * postal and country codes, a note and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class ShippingAddress
    {
        public long AddressId { get; set; }
        /// <summary>
        /// Label is the only string declared non-nullable; the others may be null.
        /// </summary>
        public string Label { get; set; }
        public string? Attn { get; set; }
        public string? Attn2 { get; set; }
        public string? Street { get; set; }
        public string? Street2 { get; set; }
        public string? City { get; set; }
        public string? StateCode { get; set; }
        public string? PostalCode { get; set; }
        public string? CountryCode { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string? GlobalId { get; set; }
        public string? Note { get; set; }
    }
}
