/*
 * Holds one store category with its name, global id and a count of stores.
 */
namespace BrideRen.Models
{
    public class StoreCategory
    {
        public long StoreCategoryId { get; set; }
        public string? StoreCategoryName { get; set; }
        public string? GlobalId { get; set; }
        public int? StoreCount { get; set; }
    }
}
