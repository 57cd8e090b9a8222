/*
 * Row shape of an item status: only a long key and its name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table;

public class tblItemStatus
{
    [Key]
    public long ItemStatusId { get; set; }
    public string? ItemStatus { get; set; }
}
