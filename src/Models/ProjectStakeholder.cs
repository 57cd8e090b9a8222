/*
 * Links one stakeholder to a project under a role. The stakeholder may be given as a customer, an
 * employee or a supplier, each with an id and a name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class ProjectStakeholder
    {
        /// <summary>
        /// Not persisted, because of NotMapped.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long ProjectStakeholderId { get; set; }
        public string Role { get; set; }
        public string GlobalId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedByName { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public long? ProjectId { get; set; }
        public long? OrganizationId { get; set; }
        /// <summary>
        /// The three party ids are each independently nullable, and this class does not require
        /// exactly one of them to be set.
        /// </summary>
        public long? CustomerId { get; set; }
        public long? EmployeeId { get; set; }
        public long? SupplierId { get; set; }
        public string CustomerName { get; set; }
        public string EmployeeName { get; set; }
        public string SupplierName { get; set; }
        public string Note { get; set; }
    }
}
