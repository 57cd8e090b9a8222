/*
 * Wraps the web API for suppliers, supplier groups, purchase orders, receipts, purchase lists,
 * cost history and supplier addresses in async calls over one shared HttpClient. Read methods
 * build a GET URL from WebApiBaseUri, a resource path and an id and type query, then deserialize a
 * JSON array. Create and update send the item as JSON with POST or PUT, and delete sends it as the
 * body of a DELETE. Every call checks the status and reads the response body back as the entity
 * type, so a failed status throws HttpRequestException. No state is kept between calls.
 */
namespace BrideRen.Services;

using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using BrideRen.Models;
using Newtonsoft.Json;

public class SupplierService : BaseService, ISupplierService
{
    /// <summary>
    /// The HttpClient is handed to BaseService, and the httpClient and WebApiBaseUri members used
    /// by every method are inherited from it rather than declared here.
    /// </summary>
    public SupplierService(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<IEnumerable<Supplier>> GetSupplierList(int OrganizationId)
    {
        // The id is sent together with a type value. For example, OrganizationId 42 gives
        // WebApiBaseUri + "/api/supplier?id=42&type=all".
        var url = WebApiBaseUri + "/api/supplier?id=" + OrganizationId.ToString() + "&type=all";

        // GetFromJsonAsync throws HttpRequestException on a non-success status and returns null if
        // the body is the JSON literal null. The array is returned as an IEnumerable without being
        // copied.
        return await httpClient.GetFromJsonAsync<Supplier[]>(url);

    }

    public async Task<IEnumerable<SupplierGroup>> GetSupplierGroupList(int OrganizationId)
    {
        var url = WebApiBaseUri + "/api/suppliergroup?id=" + OrganizationId.ToString() + "&type=all";

        return await httpClient.GetFromJsonAsync<SupplierGroup[]>(url);

    }
    /// <summary>
    /// The four purchase order list calls share one endpoint and differ only in the type value
    /// (all, supplier, project or product), each paired with the matching id.
    /// </summary>
    public async Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderList(int OrganizationId)
    {
        var url = WebApiBaseUri + "/api/purchaseorder?id=" + OrganizationId.ToString() + "&type=all";

        return await httpClient.GetFromJsonAsync<PurchaseOrder[]>(url);

    }
    public async Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForSupplier(int SupplierId)
    {
        var url = WebApiBaseUri + "/api/purchaseorder?id=" + SupplierId.ToString() + "&type=supplier";

        return await httpClient.GetFromJsonAsync<PurchaseOrder[]>(url);

    }
    public async Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForProject(int ProjectId)
    {
        var url = WebApiBaseUri + "/api/purchaseorder?id=" + ProjectId.ToString() + "&type=project";

        return await httpClient.GetFromJsonAsync<PurchaseOrder[]>(url);
    }
    public async Task<IEnumerable<PurchaseOrder>> GetPurchaseOrderListForProduct(int ProductId)
    {

        var url = WebApiBaseUri + "/api/purchaseorder?id=" + ProductId.ToString() + "&type=product";

        return await httpClient.GetFromJsonAsync<PurchaseOrder[]>(url);

    }
    /// <summary>
    /// Takes no id, so only type=all is sent.
    /// </summary>
    public async Task<IEnumerable<PurchaseOrderStatus>> GetPurchaseOrderStatusList()
    {
        var url = WebApiBaseUri + "/api/purchaseorderstatus?type=all";

        return await httpClient.GetFromJsonAsync<PurchaseOrderStatus[]>(url);
    }
    public async Task<IEnumerable<PurchaseOrderReceipt>> GetReceiptList(int OrganizationId)
    {
        var url = WebApiBaseUri + "/api/purchaseorderreceipt?id=" + OrganizationId.ToString() + "&type=all";

        return await httpClient.GetFromJsonAsync<PurchaseOrderReceipt[]>(url);
    }
    public async Task<IEnumerable<PurchaseOrderReceipt>> GetReceiptListByYear(int OrganizationId, int Year)
    {
        // Adds a third query value after type=year. For example, OrganizationId 12 gives
        // "/api/purchaseorderreceipt?id=12&type=year&year=" followed by the digits of Year.
        var url = WebApiBaseUri + "/api/purchaseorderreceipt?id=" + OrganizationId.ToString() + "&type=year&year=" + Year.ToString();

        return await httpClient.GetFromJsonAsync<PurchaseOrderReceipt[]>(url);
    }

    /// <summary>
    /// Same id-and-type=all shape as the other organization lists, here for purchase lists.
    /// </summary>
    public async Task<IEnumerable<PurchaseList>> GetPurchaseList(int OrganizationId)
    {
        var url = WebApiBaseUri + "/api/purchaselist?id=" + OrganizationId.ToString() + "&type=all";

        return await httpClient.GetFromJsonAsync<PurchaseList[]>(url);
    }
    public async Task<SupplierGroup> CreateSupplierGroup(SupplierGroup item)
    {
        // As the list calls do, these check the status code; an error status throws
        // HttpRequestException before the body is read as a SupplierGroup.
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri+"/api/SupplierGroup", item);
        response.EnsureSuccessStatusCode();
        // ReadFromJsonAsync returns null if the body is the JSON literal null, and throws if the
        // body is not JSON for a SupplierGroup.
        return await response.Content.ReadFromJsonAsync<SupplierGroup>();
    }
    /// <summary>
    /// PUT goes to the same path as create; only the HTTP method tells the two apart.
    /// </summary>
    public async Task<SupplierGroup> UpdateSupplierGroup(SupplierGroup item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri+"/api/SupplierGroup", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<SupplierGroup>();
    }
    public async Task<SupplierGroup> DeleteSupplierGroup(SupplierGroup item)
    {
        // HttpClient.DeleteAsync takes no content, so the request is built by hand to carry the
        // item as a JSON body. That body is serialized with Newtonsoft, whose default keeps the C#
        // property casing, while PostAsJsonAsync and PutAsJsonAsync use the web defaults with
        // camel-case names.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri+"/api/SupplierGroup"),
            Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
        };

        // This response is disposed, as in create and update.
        using var response = await httpClient.SendAsync(request);

        response.EnsureSuccessStatusCode();
        // A success status with an empty body makes ReadFromJsonAsync throw, because there is no
        // JSON to read.
        return await response.Content.ReadFromJsonAsync<SupplierGroup>();

    }
    /// <summary>
    /// The supplier create, update and delete calls follow the same pattern as the supplier group
    /// calls, against /api/Supplier.
    /// </summary>
    public async Task<Supplier> CreateSupplier(Supplier item)
    {
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri+"/api/Supplier", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Supplier>();
    }
    public async Task<Supplier> UpdateSupplier(Supplier item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri+"/api/Supplier", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Supplier>();
    }
    public async Task<Supplier> DeleteSupplier(Supplier item)
    {
        // The DELETE is built by hand, as in DeleteSupplierGroup, so that the supplier can travel
        // in the body, again serialized by Newtonsoft rather than System.Text.Json.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri+"/api/Supplier"),
            Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
        };

        using var response = await httpClient.SendAsync(request);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Supplier>();

    }
    /// <summary>
    /// The purchase order writes repeat the same POST, PUT and body-carrying DELETE pattern against
    /// /api/PurchaseOrder.
    /// </summary>
    public async Task<PurchaseOrder> CreatePurchaseOrder(PurchaseOrder item)
    {
        using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri+"/api/PurchaseOrder", item);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<PurchaseOrder>();

    }
    public async Task<PurchaseOrder> UpdatePurchaseOrder(PurchaseOrder item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri+"/api/PurchaseOrder", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<PurchaseOrder>();
    }
    public async Task<PurchaseOrder> DeletePurchaseOrder(PurchaseOrder item)
    {
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri+"/api/PurchaseOrder"),
            Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
        };

        using var response = await httpClient.SendAsync(request);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<PurchaseOrder>();

    }

    /// <summary>
    /// The receipt calls use /api/PurchaseOrderReceipt, and the response is read back as a
    /// PurchaseOrderReceipt after the status check.
    /// </summary>
    public async Task<PurchaseOrderReceipt> UpdatePurchaseOrderReceipt(PurchaseOrderReceipt item)
    {
        using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri+"/api/PurchaseOrderReceipt", item);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<PurchaseOrderReceipt>();
    }
    public async Task<PurchaseOrderReceipt> DeletePurchaseOrderReceipt(PurchaseOrderReceipt item)
    {
        // As with the other deletes, the receipt is sent as a Newtonsoft-serialized JSON body on a
        // hand-built DELETE request.
        using var request = new HttpRequestMessage
        {
            Method = HttpMethod.Delete,
            RequestUri = new Uri(WebApiBaseUri+"/api/PurchaseOrderReceipt"),
            Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
        };

        using var response = await httpClient.SendAsync(request);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<PurchaseOrderReceipt>();

    }
    public async Task<IEnumerable<CostHistoryReport>> GetCostHistoryReport(string SupplierGlobalId)
    {
        // Calling ToString on a null SupplierGlobalId throws NullReferenceException before any
        // request is sent. The id is placed in the query as is, without URL escaping.
        var url = WebApiBaseUri + "/api/CostHistoryReport?id=" + SupplierGlobalId.ToString() + "&type=all";

        return await httpClient.GetFromJsonAsync<CostHistoryReport[]>(url);
    }
    public async Task<IEnumerable<PurchaseOrderItem>> GetPurchaseOrderItemListForPurchaseOrder(int PurchaseOrderId)
    {
        // Here the type value is PurchaseOrder and the id is a purchase order id, so the items of
        // one order are returned.
        var url = WebApiBaseUri + "/api/purchaseorderitem?id=" + PurchaseOrderId.ToString() + "&type=PurchaseOrder";

        return await httpClient.GetFromJsonAsync<PurchaseOrderItem[]>(url);
    }
    public async Task<IEnumerable<Address>> GetAddressList(string SupplierGlobalId)
    {

        // Unlike GetCostHistoryReport, the string id is concatenated directly, so a null id gives
        // "id=&type=supplier" instead of throwing. The id is not URL-escaped here either.
        var url = WebApiBaseUri + "/api/address?id=" + SupplierGlobalId + "&type=supplier";

        return await httpClient.GetFromJsonAsync<Address[]>(url);

    }
}
