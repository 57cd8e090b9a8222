/*
 * Describes one activity category within an organization, with audit fields and an activity count;
 * ActivityTypeId is the key.
 */
namespace BrideRen.Models;


using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class ActivityType
{
    [NotMapped]
    public string UpdateType { get; set; }

    /// <summary>
    /// Id and Name are NotMapped, so only ActivityTypeId and ActivityTypeName are stored for
    /// identity and label.
    /// </summary>
    [NotMapped]
    public int Id { get; set; }
    [NotMapped]
    public string Name { get; set; }

    [Key]
    public long ActivityTypeId { get; set; }

    public string ActivityTypeName { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public string UpdatedBy { get; set; }
    public string UpdatedByName { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string GlobalId { get; set; }

    public int? ActivityCount { get; set; }

    public long? OrganizationId { get; set; }
}
