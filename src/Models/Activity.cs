/*
 * Holds one activity record: its type, schedule, completion state and links to a customer,
 * supplier, project, assignee and organization, plus audit fields. The data annotations mark the
 * primary key and one property kept out of database mapping.
 */
namespace BrideRen.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class Activity
{

    /// <summary>
    /// NotMapped keeps UpdateType out of the mapped columns, so it is carried on the object but not
    /// stored.
    /// </summary>
    [NotMapped]
    public string UpdateType { get; set; }
    [Key]
    public long ActivityId { get; set; }

    public long? ActivityTypeId { get; set; }

    public string ActivityType { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public string UpdatedBy { get; set; }
    public string CreatedBy { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string GlobalId { get; set; }

    public string Name { get; set; }

    public string Note { get; set; }

    public long? CustomerId { get; set; }

    public string CustomerName { get; set; }

    public DateTime? StartDateTime { get; set; }

    public DateTime? EndDateTime { get; set; }

    /// <summary>
    /// The date and time text is held apart from StartDateTime and EndDateTime, and nothing in this
    /// class keeps the strings and the DateTime values in step.
    /// </summary>
    public string StartDateTimeDate { get; set; }
    public string StartDateTimeTime { get; set; }

    public string EndDateTimeDate { get; set; }
    public string EndDateTimeTime { get; set; }


    public long? OrganizationId { get; set; }

    public string Link { get; set; }

    public bool? IsCompleted { get; set; }

    public bool? IsFullDay { get; set; }

    public string ActivityStatus { get; set; }

    public int? AttachmentCount { get; set; }

    public long? SupplierId { get; set; }
    public long? AssignedTo { get; set; }
    public long? ProjectId { get; set; }

    public string AssignedToName { get; set; }
    public int? ActivityStatusId { get; set; }
    public string ProjectName { get; set; }
    public string SupplierName { get; set; }

}
