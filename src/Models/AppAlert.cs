/*
 * Records an application alert tied to an object and, optionally, to an order. It tracks the
 * alert's lifecycle through nullable acknowledged, emailed and resolved flags, each with its own
 * date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models;

public class AppAlert
{
    [Key]
    public long AppAlertId { get; set; }

    public string AlertMessage { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string CreatedBy { get; set; }

    public bool? IsAcknowledged { get; set; }

    public bool? IsEmailSent { get; set; }

    /// <summary>
    /// ObjectTypeId, ObjectId and the ObjectType text together identify what the alert is about,
    /// and all three may be null.
    /// </summary>
    public long? ObjectTypeId { get; set; }

    public long? ObjectId { get; set; }

    public string ObjectType { get; set; }

    public long? OrderNumber { get; set; }

    public string OrderGlobalId { get; set; }

    public long? OrganizationId { get; set; }
    public DateTime? OrderDate { get; set; }
    public DateTime? EmailSentDate { get; set; }
    public DateTime? AcknowledgedDate { get; set; }
    public bool? IsResolved { get; set; }
    public DateTime? ResolvedDate { get; set; }
    public string ResolvedNote { get; set; }

}
