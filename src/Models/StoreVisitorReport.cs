/*
 * Holds one logged store visit: app version, requested store name, URI and domain, the visitor's
 * IP with its location, time zone and currency, and creation stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class StoreVisitorReport
    {
        /// <summary>
        /// The string GlobalId, not the numeric AppStoreLogId, is marked as the key.
        /// </summary>
        [Key]
        public string GlobalId { get; set; }
        public long AppStoreLogId {  get; set; }
        public string? AppVersion {  get; set; }
        public string? StoreUriName { get; set; }
        public string? Uri {  get; set; }
        public string? Domain {  get; set; }
        public string? IP {  get; set; }
        public string? City {  get; set; }
        public string? Region { get; set; }
        public string? CountryCode {  get; set; }
        public string? TimeZone {  get; set; }
        public string? UTCOffset {  get; set; }
        public string? Currency {  get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? CreatedBy { get; set; }
        public string? IPVersion {  get; set; }
        public string? UserOrgId {  get; set; }
    }
}
