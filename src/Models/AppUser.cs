/*
 * Holds a user account: organization link, e-mail, names, status, invitation and confirmation
 * state, failed-access count, profile photo, linked employee details, roles and last activity,
 * with audit fields. AppUserId is the key.
 */
namespace BrideRen.Models;

using System;
using System.ComponentModel.DataAnnotations;

public class AppUser
{
    [Key]
    public long AppUserId { get; set; }

    public long? OrganizationId { get; set; }

    public string Email { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string GlobalId { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string UpdatedBy { get; set; }
    public string UpdatedByName { get; set; }

    public DateTime? UpdatedDate { get; set; }

    /// <summary>
    /// EmailConfirmed is nullable, so null stays distinct from an explicit false.
    /// </summary>
    public bool? EmailConfirmed { get; set; }

    public DateTime? AccountCreatedDate { get; set; }
    public int? AccessFailedCount { get; set; }

    public long? AppUserStatusId { get; set; }

    public string AppUserStatus { get; set; }

    public DateTime? InviteSendDate { get; set; }

    /// <summary>
    /// Roles is a single string, so all of a user's roles are held in one value.
    /// </summary>
    public string Roles { get; set; }

    public string UserInitial { get; set; }
    public string DisplayName { get; set; }
    public string ProfilePhoto { get; set; }
    public string ProfilePhotoUrl { get; set; }
    public long? EmployeeId { get; set; }
    public string EmployeeName { get; set; }
    public string EmployeeProfilePhotoUrl { get; set; }
    public string EmployeeNameInitial { get; set; }
    /// <summary>
    /// LastActiveDate and LastActiveDateUtc are separate fields, and nothing here derives one from
    /// the other.
    /// </summary>
    public DateTime? LastLogoffDate { get; set; }
    public DateTime? LastActiveDate { get; set; }
    public string LoginStatus { get; set; }
    public DateTime? LastActiveDateUtc { get; set; }
    public string OrganizationName { get; set; }
    public long? OrganizationTypeId { get; set; }
    public string OrganizationType { get; set; }
    public string AboutMe { get; set; }
}
