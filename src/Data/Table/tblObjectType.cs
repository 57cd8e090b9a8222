/*
 * Holds one object type name keyed by ObjectTypeId, with two nullable flags, IsForPhoto and
 * IsForFile, that are independent of each other.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblObjectType
    {
        [Key]
        public long ObjectTypeId { get; set; }
        public string ObjectType { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public Nullable<bool> IsForPhoto { get; set; }
        public Nullable<bool> IsForFile { get; set; }
    }
}
