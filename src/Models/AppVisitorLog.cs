/*
 * Records a visit to an app: name, version, URI and domain, the visitor's IP and IP version,
 * location fields, time zone, UTC offset, currency and user name.
 */
namespace BrideRen.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class AppVisitorLog
{
    [Key]
    public long AppVisitorLogId { get; set; }

    public string AppName { get; set; }

    public string AppVersion { get; set; }  

    public string Uri { get; set; }  

    public string Domain { get; set; }

    public string IP { get; set; }  

    public string IPVersion { get; set; }  

    public string City { get; set; }  

    public string Region { get; set; }  

    public string CountryCode { get; set; }  

    public string TimeZone { get; set; }  

    public string UTCOffset { get; set; }  

    public string Currency { get; set; }  

    /// <summary>
    /// UserOrgId is a non-nullable long and is 0 when not set, unlike the nullable ids in the other
    /// models.
    /// </summary>
    public long UserOrgId { get; set; }

    public string Username { get; set; }
}
