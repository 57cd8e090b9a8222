/*
 * Holds one label queue row: an item id and a quantity, with organization, audit and deletion
 * fields, keyed by LabelQueueId.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblLabelQueue
    {
        [Key]
        public long LabelQueueId { get; set; }
        public Nullable<long> OrganizationId { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public Nullable<long> ItemId { get; set; }
        /// <summary>
        /// Quantity is int? with no range check, so zero, negative and null values are all
        /// accepted.
        /// </summary>
        public Nullable<int> Quantity { get; set; }
        public string GlobalId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
    }
}
