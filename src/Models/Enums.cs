namespace BrideRen.Models
{
    public class Enums
    {
        /// <summary>
        /// Owner kinds of a photo; the values are the ObjectTypeId rows the schema seeds.
        /// </summary>
        public enum ObjectType : long
        {
            Item = 1,
            ProductCategory = 4,
            Store = 5
        }
    }
}
