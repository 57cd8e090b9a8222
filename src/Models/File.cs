/*
 * Data class describing a stored file, with its name, content type, size and URL, nullable links
 * to several kinds of records, and audit fields; it holds no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace BrideRen.Models
{
    public class File
    {
        /// <summary>
        /// Ignored by database mapping, so it is never persisted.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
		[Key]
		public long FileId { get; set; }
		/// <summary>
		/// Each owner link is a nullable id, so a file may be tied to any, several or none of these
		/// records.
		/// </summary>
		public long? PurchaseOrderId { get; set; }
		public long? ActivityId { get; set; }
		public long? CustomerId { get; set; }
		public long? EmployeeId { get; set; }
		public long? OrganizationId { get; set; }
		public string Filename { get; set; }
		public string OriginalFilename { get; set; }
		public string ContentType { get; set; }
		public int? Size { get; set; }
		public string GlobalId { get; set; }
		public long? ObjectTypeId { get; set; }
		public string ObjectType { get; set; }

		public string CreatedByName { get; set; }
		public DateTime? CreatedDate { get; set; }
		public string UpdatedByName { get; set; }
		public string UpdatedBy { get; set; }
		public DateTime? UpdatedDate { get; set; }
		/// <summary>
		/// Nullable like Size; nothing here derives one value from the other.
		/// </summary>
		public int? SizeKb { get; set; }
		public string FileUrl { get; set; }
		public string Title { get; set; }
		public long? SupplierId { get; set; }
		public string FileType { get; set; }
		public long? FileTypeId { get; set; }
		public long? ProductId { get; set; }
		public long? ProjectId { get; set; }
		public long? OrderId { get; set; }

	}

}
