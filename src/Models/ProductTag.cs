/*
 * A tag for products, with a product count, creation and update stamps, and an organization id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class ProductTag
    {
        /// <summary>
        /// NotMapped excludes this from the persisted columns, so it lives only on the object.
        /// </summary>
        [NotMapped]
        public string UpdateType { get; set; }
        [Key]
        public long ItemTagId { get; set; }
        public string Tag { get; set; }
        public int? ProductCount { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }  
        public string UpdatedByName { get; set; }  
        public string GlobalId { get; set; }
        public long? OrganizationId { get; set; }
        public string CreatedBy { get; set; }  
        public DateTime? CreatedDate { get; set; }  
    }
}
