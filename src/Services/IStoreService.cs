/*
 * Declares asynchronous storefront reads and writes. Most are keyed by a store's UriName string
 * rather than an organization id, while log charts and visitor reports are keyed by organization
 * id. Quote requests take and return a CartQuoteRequest, and log inserts return a string.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IStoreService
    {
        Task<IEnumerable<BrideRen.Models.Store>> GetStoreList();
        Task<IEnumerable<BrideRen.Models.StoreCategory>> GetStoreCategoryList();
        Task<BrideRen.Models.Store> GetStore(string UriName);
        Task<BrideRen.Models.Store> GetStoreWithChild(string UriName);
        Task<IEnumerable<BrideRen.Models.Product>> GetStoreProductListByCategory(String UriName, String Category);
        Task<IEnumerable<BrideRen.Models.Product>> GetStoreProductListBySearch(String UriName, String SearchText);
        /// <summary>
        /// Unlike IProductService.GetProductSearchList, takes only the store's UriName and no
        /// result type.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.SearchText>> GetProductSearchList(String UriName);
        Task<BrideRen.Models.CartQuoteRequest> RequestQuote(BrideRen.Models.CartQuoteRequest Body);
        Task<string> InsertAppStoreLog(BrideRen.Models.AppStoreLog Body);
        Task<IEnumerable<BrideRen.Models.ChartDataItem>> GetChartDataForStoreLogLast30Days(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.StoreVisitorReport>> GetStoreVisitorReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime);
    }
}
