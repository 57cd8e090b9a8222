/*
 * Entity holding one user account record: a string key, login and lockout counters, contact
 * confirmation flags, a primary organization, profile details and activity timestamps. It is plain
 * data with no behaviour, and the [Key] attribute marks Id as the primary key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models;

public partial class AspnetUser
{
    /// <summary>
    /// The null! initializer only silences the nullable warning, so Id must be set before the
    /// entity is saved.
    /// </summary>
    [Key]
    public string Id { get; set; } = null!;

    public string? UserName { get; set; }

    public string? Email { get; set; }

    public bool EmailConfirmed { get; set; }

    public int AccessFailedCount { get; set; }

    public bool LockoutEnabled { get; set; }

    public string? PhoneNumber { get; set; }

    public bool PhoneNumberConfirmed { get; set; }

    public bool TwoFactorEnabled { get; set; }

    public long? PrimaryOrganizationId { get; set; }

    public string? PrimaryOrganizationName { get; set; }

    public DateTime? AccountCreatedDate { get; set; }

    public long? AppUserId { get; set; }

    /// <summary>
    /// Roles is a single nullable string, not a collection.
    /// </summary>
    public string? Roles { get; set; }

    public DateTime? LastSuccessLoginDate { get; set; }

    public int? SuccessLoginCount { get; set; }

    public string? UserInitial { get; set; }

    public string? DisplayName { get; set; }

    public string? ProfilePhoto { get; set; }

    public string? ProfilePhotoUrl { get; set; }

    public DateTime? LastLogoffDate { get; set; }

    public DateTime? LastActiveDate { get; set; }

    public string? LoginStatus { get; set; }

    /// <summary>
    /// LastActiveDate and LastActiveDateUtc are separate properties, and nothing here keeps them in
    /// step.
    /// </summary>
    public DateTime? LastActiveDateUtc { get; set; }
}
