/*
 * Plain data class for an expense category, with a long primary key and nullable count and audit
 * fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace BrideRen.Models
{
    public class ExpenseCategory
    {
        /// <summary>
        /// Excluded from database mapping, so it is held only in memory and never stored.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
		[Key]
		public long ExpenseCategoryId { get; set; }
		public string Category { get; set; }
		public int? ExpenseCount { get; set; }
		public DateTime? UpdatedDate { get; set; }
		public string UpdatedBy { get; set; }
		public string UpdatedByName { get; set; }
		public string GlobalId { get; set; }
		public long? OrganizationId { get; set; }

	}

}
