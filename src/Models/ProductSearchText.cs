/*
 * Holds a single search phrase, which is also its key.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models
{
    public class ProductSearchText
    {
        [Key]
        public string SearchTextName { get; set; }

    }
}
