/*
 * Holds one order status name and description keyed by OrderStatusId; WorkflowStep is a nullable
 * int, and nothing here enforces ordering or uniqueness on it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblOrderStatus
    {
        [Key]
        public long OrderStatusId { get; set; }
        public string OrderStatus { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public Nullable<int> WorkflowStep { get; set; }
        public string Description { get; set; }
    }
}
