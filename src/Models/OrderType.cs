/*
 * A keyed lookup row holding only an id and a name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class OrderType
{
    [Key]
    public long OrderTypeId { get; set; }
    public string? OrderTypeName { get; set; }
}
