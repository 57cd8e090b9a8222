/*
 * A summary row for the application: name and version, plus counts of users, roles, organizations,
 * customers, products, orders and activities. Each count is nullable, so an absent count stays
 * null rather than zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class AppInfo
{
    [Key]
    public long AppInfoId { get; set; }

    public string Name { get; set; }
    public string Version { get; set; }
    public int? AppUserCount { get; set; }
    public int? AppRoleCount { get; set; }
    public int? OrganizationCount { get; set; }
    public int? CustomerCount { get; set; }
    public int? ProductCount { get; set; }
    public int? OrderCount { get; set; }
    public int? ActivityCount { get; set; }
}
