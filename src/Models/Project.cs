/*
 * A project within an organization: its code, name, start and end dates, audit stamps, and counts
 * of related activities, files, purchase orders and stakeholders.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class Project
    {
        /// <summary>
        /// Excluded from the persisted columns by NotMapped.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public long? OrganizationId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string GlobalId { get; set; }
        /// <summary>
        /// The counts are nullable ints, so a missing count stays null instead of reading as zero.
        /// </summary>
        public int? ActivityCount { get; set; }

        public int? FileCount { get; set; }
        public int? PurchaseOrderCount { get; set; }

        public int? StakeholderCount { get; set; }

        public string AutoCompleteText { get; set; }
    }
}
