namespace BrideRen.Models;

/// <summary>
/// One choice of a drop-down list.
/// </summary>
public class DropDownListItem
{
    public string? Value { get; set; }
    public string? Text { get; set; }
}
