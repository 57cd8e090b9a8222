/*
 * Records a visit to a store URI with the app version, the visitor's IP and IP version, city,
 * region, country code, time zone, UTC offset and currency.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class AppStoreLog
{
    [Key]
    public long AppStoreLogId { get; set; }

    public string AppVersion { get; set; }  

    public string StoreUriName { get; set; }  

    public string Uri { get; set; }

    public string Domain { get; set; }

    public string IP { get; set; }

    public string City { get; set; }

    public string Region { get; set; }

    public string CountryCode { get; set; }

    public string TimeZone { get; set; }

    public string UTCOffset { get; set; }

    public string Currency { get; set; }

    public string IPVersion { get; set; }

    /// <summary>
    /// UserOrgId is a non-nullable long, so an unset value is 0 rather than null.
    /// </summary>
    public long UserOrgId { get; set; }

}
