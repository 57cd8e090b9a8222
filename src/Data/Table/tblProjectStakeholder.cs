/*
 * Entity class linking a project to one stakeholder row, which carries optional supplier, customer
 * or employee ids.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblProjectStakeholder
    {
        [Key]
        public long ProjectStakeholderId { get; set; }
        public long? OrganizationId { get; set; }
        public long? ProjectId { get; set; }
        /// <summary>
        /// Role and GlobalId are non-nullable, so EF Core treats both columns as required.
        /// </summary>
        public string Role { get; set; } = null!;
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public bool? IsDeleted { get; set; }
        public string GlobalId { get; set; } = null!;
        public long? SupplierId { get; set; }
        public long? CustomerId { get; set; }
        public long? EmployeeId { get; set; }
        public string? Note { get; set; }
    }
}
