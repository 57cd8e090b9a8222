/*
 * A task with a name, description, status id and status text, sort order, archive flag, and audit
 * stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace BrideRen.Models
{
    public class ProjectTask
    {
        /// <summary>
        /// NotMapped keeps this out of the persisted columns.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long TaskId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public long? OrganizationId { get; set; }
        public long? TaskStatusId { get; set; }
        public string TaskStatus { get; set; }
        public string GlobalId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        /// <summary>
        /// SortOrder and IsArchived are nullable, so a task can have no position or archive state
        /// set.
        /// </summary>
        public int? SortOrder { get; set; }
        public bool? IsArchived {  get; set; }
         
    }
}
