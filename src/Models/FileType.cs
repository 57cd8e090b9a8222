/*
 * Data class for a file category, with a name, a nullable file count, a system flag and audit
 * fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace BrideRen.Models
{
    public class FileType
    {
        [NotMapped]
        public string UpdateType { get; set; }
		[Key]
		public long FileTypeId { get; set; }
		public string FileTypeName { get; set; }
		public DateTime? UpdatedDate { get; set; }
		public string UpdatedBy { get; set; }
		public string UpdatedByName { get; set; }
		public string GlobalId { get; set; }
		public int? FileCount { get; set; }
		/// <summary>
		/// Not nullable, unlike the other numeric fields, so it defaults to zero when unset.
		/// </summary>
		public int IsSystem { get; set; }
		public long? OrganizationId { get; set; }

	}

}
