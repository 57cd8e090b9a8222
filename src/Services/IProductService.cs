/*
 * Declares the asynchronous contract for products and their inventory, categories, brands, tags,
 * statuses, search entries, label queue and parent-child links. Products, categories, brands, tags
 * and label queue entries follow one pattern: a list keyed by organization id, then create, update
 * and delete calls that each take and return the same model. Tag links and parent-child links have
 * only create and delete, and a single product is looked up by global id string.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IProductService
    {
        Task<IEnumerable<BrideRen.Models.Product>> GetProductList(int OrganizationId);
        /// <summary>
        /// Parent and child lists are both keyed by a product id; the links themselves are written
        /// through CreateParentChild and DeleteParentChild below.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.Product>> GetParentProductList(int ProductId);
        Task<IEnumerable<BrideRen.Models.Product>> GetChildProductList(int ProductId);
        Task<IEnumerable<BrideRen.Models.Product>> GetProductListByTagId(int TagId);
        /// <summary>
        /// A separate POS list keyed by organization id, next to the general GetProductList.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.Product>> GetProductListForPOS(int OrganizationId);
        Task<BrideRen.Models.Product> GetProduct(string GlobalId);
        Task<BrideRen.Models.Product> CreateProduct(BrideRen.Models.Product item);
        Task<BrideRen.Models.Product> UpdateProduct(BrideRen.Models.Product item);
        Task<BrideRen.Models.Product> DeleteProduct(BrideRen.Models.Product item);
        /// <summary>
        /// Inventory rows are keyed by an item id, as is GetProductTagItemList below.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.ProductInventory>> GetProductInventoryList(int ItemId);
        Task<IEnumerable<BrideRen.Models.ProductCategory>> GetProductCategoryList(int OrganizationId);
        Task<BrideRen.Models.ProductCategory> CreateProductCategory(BrideRen.Models.ProductCategory item);
        Task<BrideRen.Models.ProductCategory> UpdateProductCategory(BrideRen.Models.ProductCategory item);
        Task<BrideRen.Models.ProductCategory> DeleteProductCategory(BrideRen.Models.ProductCategory item);
        Task<IEnumerable<BrideRen.Models.ProductBrand>> GetProductBrandList(int OrganizationId);
        Task<BrideRen.Models.ProductBrand> CreateProductBrand(BrideRen.Models.ProductBrand item);
        Task<BrideRen.Models.ProductBrand> UpdateProductBrand(BrideRen.Models.ProductBrand item);
        Task<BrideRen.Models.ProductBrand> DeleteProductBrand(BrideRen.Models.ProductBrand item);
        Task<IEnumerable<BrideRen.Models.ProductTag>> GetProductTagList(int OrganizationId);
        Task<BrideRen.Models.ProductTag> CreateProductTag(BrideRen.Models.ProductTag item);
        Task<BrideRen.Models.ProductTag> UpdateProductTag(BrideRen.Models.ProductTag item);
        Task<BrideRen.Models.ProductTag> DeleteProductTag(BrideRen.Models.ProductTag item);
        Task<IEnumerable<BrideRen.Models.ItemStatus>> GetProductStatusList();
        /// <summary>
        /// ResultType is a plain string; the signature gives no set of allowed values.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.SearchText>> GetProductSearchList(int OrganizationId, String ResultType);
        Task<IEnumerable<BrideRen.Models.ProductTagItem>> GetProductTagItemList(int ItemId);
        Task<BrideRen.Models.ProductTagItem> CreateProductTagItem(BrideRen.Models.ProductTagItem item);
        Task<BrideRen.Models.ProductTagItem> DeleteProductTagItem(BrideRen.Models.ProductTagItem item);
        /// <summary>
        /// The inventory report takes only an organization id, with no date range, unlike the order
        /// reports.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.InventoryReport>> GetInventoryReport(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.LabelQueue>> GetLabelQueueList(int OrganizationId);
        Task<BrideRen.Models.LabelQueue> CreateLabelQueue(BrideRen.Models.LabelQueue item);
        Task<BrideRen.Models.LabelQueue> UpdateLabelQueue(BrideRen.Models.LabelQueue item);
        Task<BrideRen.Models.LabelQueue> DeleteLabelQueue(BrideRen.Models.LabelQueue item);
        /// <summary>
        /// Parent-child links can be created and deleted but have no update method.
        /// </summary>
        Task<BrideRen.Models.ProductParentChild> CreateParentChild(BrideRen.Models.ProductParentChild item);
        Task<BrideRen.Models.ProductParentChild> DeleteParentChild(BrideRen.Models.ProductParentChild item);
    }
}
