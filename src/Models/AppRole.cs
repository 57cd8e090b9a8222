/*
 * A role row with a numeric key, two name fields and a description.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class AppRole
{
    [Key]
    public long AppRoleId { get; set; }

    public string AppRoleName { get; set; }

    public string RoleDescription { get; set; }

    public string RoleName { get; set; }
}
