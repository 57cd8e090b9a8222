/*
 * A keyed row pairing a long id with an optional name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class ObjectType
{
    [Key]
    public long ObjectTypeId { get; set; }
    public string? ObjectTypeName { get; set; }
}
