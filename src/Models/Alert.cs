/*
 * A short alert message with a category, keyed by the string GlobalId rather than a numeric id.
 */
namespace BrideRen.Models;

using System.ComponentModel.DataAnnotations;

public class Alert
{
    [Key]
    public string GlobalId { get; set; }

    public string AlertCategory { get; set; }

    public string AlertMessage { get; set; }

}
