/*
 * Records one assignment of a tag to an item, keeping the tag id, a copy of the tag text, and
 * creation stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class ProductTagItem
    {
        [NotMapped]
        public string UpdateType { get; set; }

        [Key]
        public long ItemTagItemId { get; set; }
        /// <summary>
        /// ItemTagId is a required long, while ItemId is nullable.
        /// </summary>
        public long ItemTagId { get; set; }  
        public string Tag { get; set; }  
        public long? ItemId { get; set; }
        public DateTime? CreatedDate { get; set; }     
        public string CreatedBy { get; set; }  
        public string CreatedByName { get; set; }  
        public long? OrganizationId { get; set; }  

    }
}
