/*
 * Wraps a REST web API for products and related records (inventory, categories, brands, tags, tag
 * links, statuses, search text, inventory reports, label queue entries, parent/child links) in
 * typed async calls. Every method builds its URL from the inherited WebApiBaseUri and sends it
 * through the inherited httpClient. Lists are fetched with GET and a query string of id plus a
 * type selector, and single records with a global id in the path. Creates use POST, updates PUT
 * and deletes DELETE, each sending the whole item as JSON and returning what the server sends
 * back.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using BrideRen.Models;
using Newtonsoft.Json;

namespace BrideRen.Services
{
  public class ProductService : BaseService, IProductService
  {
    /// <summary>
    /// The client goes straight to the base class; this class declares no fields of its own.
    /// </summary>
    public ProductService(HttpClient httpClient) : base(httpClient)
    {
    }

    /// <summary>
    /// GetFromJsonAsync throws HttpRequestException on a non-success status, and a JSON null body
    /// yields null rather than an empty list. The type value picks which list the shared
    /// /api/product endpoint returns, and id is read in that list's terms: OrganizationId 12
    /// requests /api/product?id=12&amp;type=all.
    /// </summary>
    public async Task<IEnumerable<Product>> GetProductList(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/product?id=" + OrganizationId.ToString() + "&type=all");
    }

	  /// <summary>
	  /// Same endpoint as the organization list, but type=tag makes id a tag id, so TagId 7 becomes
	  /// ?id=7&amp;type=tag.
	  /// </summary>
	  public async Task<IEnumerable<Product>> GetProductListByTagId(int TagId)
	  {
		  return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/product?id=" + TagId.ToString() + "&type=tag");
	  }

	  /// <summary>
	  /// type=pos selects a different list than type=all for the same organization id.
	  /// </summary>
	  public async Task<IEnumerable<Product>> GetProductListForPOS(int OrganizationId)
	  {
		  return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/product?id=" + OrganizationId.ToString() + "&type=pos");
	  }

	  /// <summary>
	  /// Here id is a product id rather than an organization id; the child variant below differs
	  /// only in sending type=child.
	  /// </summary>
	  public async Task<IEnumerable<Product>> GetParentProductList(int ProductId)
	  {
		  return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/product?id=" + ProductId.ToString() + "&type=parent");
	  }

	  public async Task<IEnumerable<Product>> GetChildProductList(int ProductId)
	  {
		  return await httpClient.GetFromJsonAsync<Product[]>(WebApiBaseUri + "/api/product?id=" + ProductId.ToString() + "&type=child");
	  }

	  /// <summary>
	  /// GlobalId is appended to the path as given, so a null or empty id requests /api/product/
	  /// with nothing after the slash.
	  /// </summary>
	  public async Task<Product> GetProduct(string GlobalId)
    {
      return await httpClient.GetFromJsonAsync<Product>(WebApiBaseUri + "/api/product/" + GlobalId);
    }

    public async Task<Product> CreateProduct(Product item)
    {
	    using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/product", item);
	    // An error status throws HttpRequestException. The returned Product is whatever the
	    // service sends back, typically the stored item with its server-assigned fields.
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<Product>();
    }

    /// <summary>
    /// PUT goes to the collection URL with no id in the path, so the record to change is identified
    /// only by what the serialized item carries.
    /// </summary>
    public async Task<Product> UpdateProduct(Product item)
    {
	    using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/product", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<Product>();
    }

    /// <summary>
    /// HttpClient's DeleteAsync sends no body, so the request message is built by hand to carry the
    /// item as JSON.
    /// </summary>
    public async Task<Product> DeleteProduct(Product item)
    {
      // The body is written with Newtonsoft.Json rather than the System.Text.Json used by
      // PostAsJsonAsync and PutAsJsonAsync, so attributes or naming rules of one library do not
      // carry over to the other; by default Newtonsoft keeps property names as declared while the
      // JSON helpers write camelCase. new Uri with a single string needs an absolute address, so
      // WebApiBaseUri must include scheme and host here.
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/product"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      // The using declarations dispose both the request and the response when the method returns.
      using var response = await httpClient.SendAsync(request);
      // An error status throws. An empty success body comes back as null or throws, depending on
      // the content.
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<Product>();
    }

    /// <summary>
    /// ItemId is sent as the id with type=all; inventory rows are only read, as this class has no
    /// create, update or delete call for them.
    /// </summary>
    public async Task<IEnumerable<ProductInventory>> GetProductInventoryList(int ItemId)
    {
      return await httpClient.GetFromJsonAsync<ProductInventory[]>(WebApiBaseUri + "/api/productinventory?id=" + ItemId.ToString() + "&type=all");
    }

    /// <summary>
    /// Same path form as GetProduct, on the productcategory endpoint.
    /// </summary>
    public async Task<ProductCategory> GetProductCategory(string GlobalId)
    {
      return await httpClient.GetFromJsonAsync<ProductCategory>(WebApiBaseUri + "/api/productcategory/" + GlobalId);
    }
    /// <summary>
    /// Category, brand, tag and inventory-report lists all take an organization id with type=all.
    /// </summary>
    public async Task<IEnumerable<ProductCategory>> GetProductCategoryList(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<ProductCategory[]>(WebApiBaseUri + "/api/productcategory?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<ProductCategory> CreateProductCategory(ProductCategory item)
    {
	    using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/productcategory", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductCategory>();
    }

    public async Task<ProductCategory> UpdateProductCategory(ProductCategory item)
    {
	    using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/productcategory", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductCategory>();
    }

    /// <summary>
    /// Follows the DeleteProduct pattern: a hand-built DELETE with a Newtonsoft body and an
    /// absolute Uri, against /api/productcategory.
    /// </summary>
    public async Task<ProductCategory> DeleteProductCategory(ProductCategory item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/productcategory"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductCategory>();
    }

    public async Task<IEnumerable<ProductBrand>> GetProductBrandList(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<ProductBrand[]>(WebApiBaseUri + "/api/productbrand?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<ProductBrand> CreateProductBrand(ProductBrand item)
    {
	    using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/productbrand", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductBrand>();
    }

    public async Task<ProductBrand> UpdateProductBrand(ProductBrand item)
    {
	    using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/productbrand", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductBrand>();
    }

    public async Task<ProductBrand> DeleteProductBrand(ProductBrand item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/productbrand"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductBrand>();
    }

    public async Task<IEnumerable<ProductTag>> GetProductTagList(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<ProductTag[]>(WebApiBaseUri + "/api/producttag?id=" + OrganizationId.ToString() + "&type=all");
    }

    public async Task<ProductTag> CreateProductTag(ProductTag item)
    {
	    using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/producttag", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductTag>();
    }

    public async Task<ProductTag> UpdateProductTag(ProductTag item)
    {
	    using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/producttag", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductTag>();
    }

    public async Task<ProductTag> DeleteProductTag(ProductTag item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/producttag"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductTag>();
    }

    /// <summary>
    /// The only list call with no query string, so the status list is not scoped by organization
    /// here.
    /// </summary>
    public async Task<IEnumerable<ItemStatus>> GetProductStatusList()
    {
      return await httpClient.GetFromJsonAsync<ItemStatus[]>(WebApiBaseUri + "/api/productstatus");
    }

    /// <summary>
    /// ResultType is trimmed and upper-cased before it goes into the URL, so " name " is sent as
    /// resulttype=NAME; a null ResultType throws NullReferenceException before any request is made.
    /// </summary>
    public async Task<IEnumerable<SearchText>> GetProductSearchList(int OrganizationId, string ResultType)
    {
    	return await httpClient.GetFromJsonAsync<SearchText[]>(WebApiBaseUri + "/api/productsearch?id=" + OrganizationId.ToString() + "&type=all&resulttype=" + ResultType.Trim().ToUpper());
    }

    /// <summary>
    /// Tag links for one item; they can only be created or deleted, as no update call exists for
    /// them.
    /// </summary>
    public async Task<IEnumerable<ProductTagItem>> GetProductTagItemList(int ItemId)
    {
      return await httpClient.GetFromJsonAsync<ProductTagItem[]>(WebApiBaseUri + "/api/producttagitem?id=" + ItemId.ToString() + "&type=all");
    }

    public async Task<ProductTagItem> CreateProductTagItem(ProductTagItem item)
    {
	    using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/producttagitem", item);
	    response.EnsureSuccessStatusCode();
	    return await response.Content.ReadFromJsonAsync<ProductTagItem>();
    }

    public async Task<ProductTagItem> DeleteProductTagItem(ProductTagItem item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/producttagitem"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductTagItem>();
    }

    public async Task<IEnumerable<InventoryReport>> GetInventoryReport(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<InventoryReport[]>(WebApiBaseUri + "/api/inventoryreport?id=" + OrganizationId.ToString() + "&type=all");
    }

    /// <summary>
    /// type=product narrows the shared labelqueue endpoint to product entries; id is still the
    /// organization id.
    /// </summary>
    public async Task<IEnumerable<LabelQueue>> GetLabelQueueList(int OrganizationId)
    {
      return await httpClient.GetFromJsonAsync<LabelQueue[]>(WebApiBaseUri + "/api/labelqueue?id=" + OrganizationId.ToString() + "&type=product");
    }

    public async Task<LabelQueue> CreateLabelQueue(LabelQueue item)
    {
      using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/labelqueue", item);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<LabelQueue>();
    }

    public async Task<LabelQueue> UpdateLabelQueue(LabelQueue item)
    {
      using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/labelqueue", item);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<LabelQueue>();
    }

    public async Task<LabelQueue> DeleteLabelQueue(LabelQueue item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/labelqueue"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<LabelQueue>();
    }

    /// <summary>
    /// Parent/child links, like tag links, have a create and a delete here but no update.
    /// </summary>
    public async Task<ProductParentChild> CreateParentChild(ProductParentChild item)
    {
      using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/productparentchild", item);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductParentChild>();
    }

    /// <summary>
    /// The whole link object goes in the DELETE body, so the link to remove is identified by its
    /// fields rather than by the URL.
    /// </summary>
    public async Task<ProductParentChild> DeleteParentChild(ProductParentChild item)
    {
      using var request = new HttpRequestMessage
      {
	      Method = HttpMethod.Delete,
	      RequestUri = new Uri(WebApiBaseUri + "/api/productparentchild"),
	      Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
      };
      using var response = await httpClient.SendAsync(request);
      response.EnsureSuccessStatusCode();
      return await response.Content.ReadFromJsonAsync<ProductParentChild>();
    }

  }
}
