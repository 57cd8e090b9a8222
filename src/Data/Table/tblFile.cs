/*
 * Holds one file record as plain properties with no behaviour, keyed by FileId. It carries
 * optional links to organization, customer, activity, purchase order, supplier, product, project,
 * employee and order rows, and none of these ids depends on another.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblFile
    {
        /// <summary>
        /// [Key] from System.ComponentModel.DataAnnotations marks FileId as the primary key for
        /// frameworks that read these attributes; a new instance starts at 0.
        /// </summary>
        [Key]
        public long FileId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public string? Filename { get; set; }
        public string OriginalFilename { get; set; }
        public string ContentType { get; set; }
        public string? CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsBlobDeleted { get; set; }
        /// <summary>
        /// Size is an int?, so it holds at most 2,147,483,647.
        /// </summary>
        public Nullable<int> Size { get; set; }
        public string GlobalId { get; set; }
        public Nullable<long> ObjectTypeId { get; set; }
        public Nullable<long> CustomerId { get; set; }
        public Nullable<long> ActivityId { get; set; }
        public Nullable<long> PurchaseOrderId { get; set; }
        public string Title { get; set; }
        public Nullable<long> FileTypeId { get; set; }
        public Nullable<long> SupplierId { get; set; }
        public Nullable<long> ProductId { get; set; }
        public Nullable<long> ProjectId { get; set; }
        public Nullable<long> EmployeeId { get; set; }
        public Nullable<long> OrderId { get; set; }
    }
}
