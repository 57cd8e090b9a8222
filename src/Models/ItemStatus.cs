/*
 * An item status as a long key and its name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class ItemStatus
{
    [Key]
    public long ItemStatusId { get; set; }
    public string? ItemStatusName { get; set; }
}
