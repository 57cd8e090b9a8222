/*
 * Holds one product type row keyed by ItemProductTypeId, with store display settings, a code and a
 * ParentId that can point at another type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblItemProductType
    {
        [Key]
        public long ItemProductTypeId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public string ProductType { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public string GlobalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsStoreDisplay { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public string Description { get; set; }
        public string DefaultPhoto { get; set; }
        /// <summary>
        /// IsTopLevel and ParentId are independent; nothing here requires a top-level type to have
        /// a null ParentId, or stops a type from naming itself as its parent.
        /// </summary>
        public Nullable<bool> IsTopLevel { get; set; }
        public Nullable<long> ParentId { get; set; }
        public string Code { get; set; }
    }
}
