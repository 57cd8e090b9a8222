/*
 * Reads stores, store categories, products and search terms from the web API, sends quote requests
 * and store logs to the function endpoint, and fetches chart and visitor report data for an
 * organization. Store lookups identify a store by its UriName, which is always URL-encoded before
 * it goes into a path or query. GetStoreWithChild makes three GETs one after another and joins the
 * results into one Store, so it costs three round trips. Function calls add FunctionKey as the
 * code parameter. The only state is what BaseService provides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Web;
using BrideRen.Models;

namespace BrideRen.Services
{
    public class StoreService : BaseService, IStoreService
    {
        public StoreService(HttpClient httpClient) : base(httpClient)
        {

        }
        public async Task<IEnumerable<Store>> GetStoreList()
        {
            return await httpClient.GetFromJsonAsync<Store[]>(WebApiBaseUri + "/api/store?type=all");
        }
        public async Task<IEnumerable<StoreCategory>> GetStoreCategoryList()
        {
            return await httpClient.GetFromJsonAsync<StoreCategory[]>(WebApiBaseUri + "/api/storecategory?type=all");
        }
        public async Task<Store> GetStore(string UriName)
        {
            // HttpUtility.UrlEncode escapes reserved characters, so a name such as "a&b" is sent
            // as "a%26b" and cannot split the path or query.
            return await httpClient.GetFromJsonAsync<Store>(WebApiBaseUri + "/api/store/" + HttpUtility.UrlEncode(UriName) + "?type=all");
        }
        public async Task<Store> GetStoreWithChild(string UriName)
        {
            // The three requests are awaited in turn, and any error status throws before the store
            // is built, so no partly filled store is returned.
            var store = await httpClient.GetFromJsonAsync<Store>(WebApiBaseUri + "/api/store/" + HttpUtility.UrlEncode(UriName) + "?type=all");
            var productcategory = await httpClient.GetFromJsonAsync<ProductCategory[]>(WebApiBaseUri + "/api/storeproductcategory?id=" + HttpUtility.UrlEncode(UriName) + "&type=all");
            var products = await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/storeproduct?id=" + HttpUtility.UrlEncode(UriName) + "&type=all");

            // If any reply is JSON null, these lines throw. OrderBy is stable, so categories with
            // equal SortOrder keep the server's order, while products keep the server's order as
            // sent.
            store.ProductCategoryList = productcategory.OrderBy(a => a.SortOrder).ToList();
            store.ProductList = products.ToList();

            return store;
        }
        public async Task<IEnumerable<Product>> GetStoreProductListByCategory(string UriName, string Category)
        {
            // Both the store name and the category are encoded, so a category with spaces or "&"
            // stays one query value.
            return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/storeproduct?id=" + HttpUtility.UrlEncode(UriName) + "&category=" + HttpUtility.UrlEncode(Category) + "&type=all");
        }
        public async Task<IEnumerable<Product>> GetStoreProductListBySearch(string UriName, string SearchText)
        {
            return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/storeproduct?id=" + HttpUtility.UrlEncode(UriName) + "&searchtext=" + HttpUtility.UrlEncode(SearchText) + "&type=all");
        }
        public async Task<IEnumerable<SearchText>> GetProductSearchList(string UriName)
        {
            // Returns the search terms kept for the store, not products.
            return await httpClient.GetFromJsonAsync<SearchText[]>(WebApiBaseUri + "/api/storeproductsearch?id=" + HttpUtility.UrlEncode(UriName) + "&type=all");
        }
        public async Task<CartQuoteRequest> RequestQuote(CartQuoteRequest Body)
        {
            // Returns the CartQuoteRequest the function sends back, which may differ from the one
            // posted.
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htRequestQuote?code=" + FunctionKey, Body))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadFromJsonAsync<CartQuoteRequest>();
            }
        }
        public async Task<string> InsertAppStoreLog(AppStoreLog Body)
        {
            using (HttpResponseMessage response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htInsertAppStoreLog?code=" + FunctionKey, Body))
            {
                // As with marking activities, returns the reply body; an error status throws.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }
        public async Task<IEnumerable<ChartDataItem>> GetChartDataForStoreLogLast30Days(int OrganizationId)
        {
            // No dates are sent, so the server's chart type STORELOGLAST30DAYS alone sets the
            // 30-day window.
            return await httpClient.GetFromJsonAsync<ChartDataItem[]>(WebApiBaseUri + "/api/chart/" + OrganizationId.ToString() + "?charttype=STORELOGLAST30DAYS");
        }
        /// <summary>
        /// The "s" format has no time zone offset, so each DateTime's Kind is dropped and the
        /// server reads both values as given.
        /// </summary>
        public async Task<IEnumerable<StoreVisitorReport>> GetStoreVisitorReport(int OrganizationId, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            // The sortable "s" format is the same on every machine locale and keeps the time of day.
            return await httpClient.GetFromJsonAsync<StoreVisitorReport[]>(WebApiBaseUri + "/api/storevisitorreport/" + OrganizationId.ToString() + "?type=all&startdatetime=" + pStartDateTime.ToString("s") + "&enddatetime=" + pEndDateTime.ToString("s"));
        }
    }
}
