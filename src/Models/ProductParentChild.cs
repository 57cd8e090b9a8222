/*
 * Stores one link from a parent product to a child product, with an organization id and
 * last-update stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class ProductParentChild
    {

        [NotMapped]
        public string UpdateType { get; set; }
        /// <summary>
        /// Unlike the nullable stamps, both product ids are plain long and default to zero when
        /// unset.
        /// </summary>
        public long ParentProductId { get; set; }
        public long ChildProductId { get; set; }
        [Key]
        public long ProductParentChildId { get; set; }

        public string ProductParentChildGlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
    }
}
