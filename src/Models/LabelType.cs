/*
 * Holds a keyed row: a long id and an optional name.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class LabelType
{
    [Key]
    public long LabelTypeId { get; set; }
    public string? LabelTypeName { get; set; }
}
