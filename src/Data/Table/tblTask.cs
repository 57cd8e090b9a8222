/*
 * Entity class with only its long primary key, TaskId.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblTask
    {
        [Key]
        public long TaskId { get; set; }
    }
}
