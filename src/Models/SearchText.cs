/*
 * Wraps one search string in an object so it can be passed as a named field.
 */
namespace BrideRen.Models;

public class SearchText
{
    public string SearchTextName { get; set; }
}
