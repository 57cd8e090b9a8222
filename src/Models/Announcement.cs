/*
 * An announcement with a title, a message, an author name and audit fields, scoped by
 * OrganizationId and keyed by AnnouncementId.
 */
namespace BrideRen.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class Announcement
{
    /// <summary>
    /// UpdateType is NotMapped, so it travels with the object but is not stored as a column.
    /// </summary>
    [NotMapped]
    public string UpdateType { get; set; }
    [Key]
    public long AnnouncementId { get; set; }

    public string Title { get; set; }

    public string Message { get; set; }
    public string CreatedBy { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string CreatedByName { get; set; }

    public string GlobalId { get; set; }

    public long? OrganizationId { get; set; }
    public DateTime? UpdatedDate { get; set; }

    public string UpdatedBy { get; set; }

}
