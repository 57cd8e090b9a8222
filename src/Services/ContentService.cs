/*
 * Wraps a remote web API's content resources (photos, photo groups, tags, files, file types,
 * object types, pages, page categories and photo-tag links) as async calls over the HttpClient
 * handed to the base class. Read calls build a query URL from WebApiBaseUri, where the type
 * parameter tells the API how to read the id value, and deserialize a JSON array. Create and
 * update calls send the item as JSON with POST or PUT. Delete calls send the item as a JSON body
 * on a hand-built DELETE request. Three default-photo calls go to FunctionBaseUri with FunctionKey
 * instead, and no call depends on another having run first.
 */
using BrideRen.Models;
using Newtonsoft.Json;
using System.Net.Http.Json;
using System.Text;

namespace BrideRen.Services
{

    /// <summary>
    /// Every member reads httpClient, WebApiBaseUri, FunctionBaseUri or FunctionKey, none of which
    /// is declared in this class, and the class adds no fields of its own.
    /// </summary>
    public class ContentService : BaseService, IContentService
    {
        /// <summary>
        /// The client goes straight to the base constructor, which is where the httpClient used by
        /// every method below comes from.
        /// </summary>
        public ContentService(HttpClient httpClient) : base(httpClient)
        {

        }

        // Photo
        public async Task<IEnumerable<Photo>> GetPhotoList(int OrganizationId)
        {
            // GetFromJsonAsync throws HttpRequestException on a non-success status, so callers see
            // failures as exceptions rather than an empty list. A JSON null body yields null, not
            // an empty sequence. Organization 7 gives /api/photo?id=7&type=all.
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<IEnumerable<Photo>> GetPhotoListByTagName(int OrganizationId, string TagName)
        {
            // TagName is the only free-text value put into a URL in this class, so it is escaped:
            // a tag "red & white" becomes red%20%26%20white and cannot split into extra query
            // parameters. A null tag is sent as an empty tagname= instead of making
            // EscapeDataString throw ArgumentNullException.
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + OrganizationId.ToString() + "&type=tagname&tagname=" + Uri.EscapeDataString(TagName ?? string.Empty));
        }

        public async Task<IEnumerable<Photo>> GetPhotoListByCategoryId(int OrganizationId, int CategoryId)
        {
            // Both ids are ints, so their text needs no escaping. The organization stays in id and
            // the category travels in its own parameter, e.g. organization 3 and category 12 give
            // ?id=3&type=category&categoryid=12.
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + OrganizationId.ToString() + "&type=category" + "&categoryid=" + CategoryId.ToString());
        }

        public async Task<IEnumerable<Photo>> GetPhotoListByObjectTypeId(int OrganizationId, int ObjectTypeId)
        {
            // Same shape as the category filter, with the object type id placed in objecttypeid.
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + OrganizationId.ToString() + "&type=object" + "&objecttypeid=" + ObjectTypeId.ToString());
        }

        public async Task<IEnumerable<Photo>> GetPhotoListForProductCategory(int ProductCategoryId)
        {
            // Here id carries the product category id, not an organization id, and only the type
            // value tells the API how to read it. The product and store variants below follow the
            // same pattern.
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + ProductCategoryId.ToString() + "&type=productcategory");
        }

        public async Task<IEnumerable<Photo>> GetPhotoListForProduct(int ProductId)
        {
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + ProductId.ToString() + "&type=product");
        }
        public async Task<IEnumerable<Photo>> GetPhotoListForStore(int StoreId)
        {
            return await httpClient.GetFromJsonAsync<Photo[]>(WebApiBaseUri + "/api/photo?id=" + StoreId.ToString() + "&type=store");
        }

        // Photo Group    
        public async Task<IEnumerable<PhotoGroup>> GetPhotoGroupList(int OrganizationId)
        {
            // Photo groups, photo tags, file types, pages and page categories are each listed per
            // organization with the same id plus type=all query; only the resource path and
            // element type differ.
            return await httpClient.GetFromJsonAsync<PhotoGroup[]>(WebApiBaseUri + "/api/photogroup?id=" + OrganizationId.ToString() + "&type=all");
        }

        // Photo Tag
        public async Task<IEnumerable<PhotoTag>> GetPhotoTagList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<PhotoTag[]>(WebApiBaseUri + "/api/phototag?id=" + OrganizationId.ToString() + "&type=all");
        }

        // File
        public async Task<IEnumerable<BrideRen.Models.File>> GetFileList(int OrganizationId)
        {
            // The fully qualified BrideRen.Models.File avoids a clash with System.IO.File, which
            // implicit usings bring into scope. The methods that follow swap in supplier, purchase
            // order, project, customer, employee, product, activity or order ids with a matching
            // type value.
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + OrganizationId.ToString() + "&type=all");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForSupplier(int SupplierId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + SupplierId.ToString() + "&type=supplier");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForPurchaseOrder(int PurchaseOrderId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + PurchaseOrderId.ToString() + "&type=purchaseorder");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForProject(int ProjectId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + ProjectId.ToString() + "&type=project");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForCustomer(int CustomerId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + CustomerId.ToString() + "&type=customer");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForEmployee(int EmployeeId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + EmployeeId.ToString() + "&type=employee");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForProduct(int ProductId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + ProductId.ToString() + "&type=product");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForActivity(int ActivityId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + ActivityId.ToString() + "&type=activity");
        }

        public async Task<IEnumerable<BrideRen.Models.File>> GetFileListForOrder(int OrderId)
        {
            return await httpClient.GetFromJsonAsync<BrideRen.Models.File[]>(WebApiBaseUri + "/api/file?id=" + OrderId.ToString() + "&type=order");
        }

        // File Type
        public async Task<IEnumerable<FileType>> GetFileTypeList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<FileType[]>(WebApiBaseUri + "/api/filetype?id=" + OrganizationId.ToString() + "&type=all");
        }

        // Object Type
        public async Task<IEnumerable<ObjectType>> GetObjectTypeList()
        {
            // Object types are the only list fetched without an id, so this call's result does not
            // vary by organization.
            return await httpClient.GetFromJsonAsync<ObjectType[]>(WebApiBaseUri + "/api/objecttype?type=all");
        }

        // Page
        public async Task<IEnumerable<Page>> GetPageList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<Page[]>(WebApiBaseUri + "/api/page?id=" + OrganizationId.ToString() + "&type=all");
        }

        // Page Category
        public async Task<IEnumerable<PageCategory>> GetPageCategoryList(int OrganizationId)
        {
            return await httpClient.GetFromJsonAsync<PageCategory[]>(WebApiBaseUri + "/api/pagecategory?id=" + OrganizationId.ToString() + "&type=all");
        }

        // CreatePhotoGroup
        public async Task<PhotoGroup> CreatePhotoGroup(PhotoGroup item)
        {
            // Create and update serialize with System.Text.Json and read the server's reply back
            // as the saved item. The status code is never checked, so an error response's body
            // still reaches ReadFromJsonAsync. That call throws JsonException if the body is not
            // valid JSON for the type, and returns null for a JSON null. The using disposes the
            // response after the body is read.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/PhotoGroup", item);
            return await response.Content.ReadFromJsonAsync<PhotoGroup>();
        }

        // UpdatePhotoGroup
        public async Task<PhotoGroup> UpdatePhotoGroup(PhotoGroup item)
        {
            // PUT goes to the same collection URL as POST, with no id in the path, so the fields
            // inside the item are all that identify the record being updated.
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/PhotoGroup", item);
            return await response.Content.ReadFromJsonAsync<PhotoGroup>();
        }

        // DeletePhotoGroup
        public async Task<PhotoGroup> DeletePhotoGroup(PhotoGroup item)
        {
            // HttpClient.DeleteAsync takes no content, so the DELETE is built by hand to carry the
            // item as a JSON body. This body is written with Newtonsoft.Json while POST and PUT
            // use System.Text.Json. The two honor different attributes and naming settings, so a
            // model change can alter the delete payload differently from the create payload.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/PhotoGroup"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            // As with create and update, the status is not checked before the reply is read back
            // as the deleted item.
            var response = await httpClient.SendAsync(request);
            PhotoGroup data = await response.Content.ReadFromJsonAsync<PhotoGroup>();

            return data;
        }

        // CreatePhotoTag
        public async Task<PhotoTag> CreatePhotoTag(PhotoTag item)
        {
            // Tag create, update and delete mirror the photo group calls. Only the /api/PhotoTag
            // path and the element type change, including the Newtonsoft-serialized DELETE body.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/PhotoTag", item);
            return await response.Content.ReadFromJsonAsync<PhotoTag>();
        }

        // UpdatePhotoTag
        public async Task<PhotoTag> UpdatePhotoTag(PhotoTag item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/PhotoTag", item);
            return await response.Content.ReadFromJsonAsync<PhotoTag>();
        }

        // DeletePhotoTag
        public async Task<PhotoTag> DeletePhotoTag(PhotoTag item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/PhotoTag"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            PhotoTag data = await response.Content.ReadFromJsonAsync<PhotoTag>();

            return data;
        }

        // CreateFileType
        public async Task<FileType> CreateFileType(FileType item)
        {
            // File type calls repeat the same POST, PUT and hand-built DELETE pattern against
            // /api/FileType.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/FileType", item);
            return await response.Content.ReadFromJsonAsync<FileType>();
        }

        // UpdateFileType
        public async Task<FileType> UpdateFileType(FileType item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/FileType", item);
            return await response.Content.ReadFromJsonAsync<FileType>();
        }

        // DeleteFileType
        public async Task<FileType> DeleteFileType(FileType item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/FileType"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            FileType data = await response.Content.ReadFromJsonAsync<FileType>();

            return data;
        }

        // CreatePageCategory
        public async Task<PageCategory> CreatePageCategory(PageCategory item)
        {
            // Page category calls repeat the same pattern against /api/PageCategory.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/PageCategory", item);
            return await response.Content.ReadFromJsonAsync<PageCategory>();
        }

        // UpdatePageCategory
        public async Task<PageCategory> UpdatePageCategory(PageCategory item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/PageCategory", item);
            return await response.Content.ReadFromJsonAsync<PageCategory>();
        }

        // DeletePageCategory
        public async Task<PageCategory> DeletePageCategory(PageCategory item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/PageCategory"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            PageCategory data = await response.Content.ReadFromJsonAsync<PageCategory>();

            return data;

        }

        // CreatePage
        public async Task<Page> CreatePage(Page item)
        {
            // Page calls repeat the same pattern against /api/Page.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/Page", item);
            return await response.Content.ReadFromJsonAsync<Page>();
        }

        // UpdatePage
        public async Task<Page> UpdatePage(Page item)
        {
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Page", item);
            return await response.Content.ReadFromJsonAsync<Page>();
        }

        // DeletePage
        public async Task<Page> DeletePage(Page item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Page"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            Page data = await response.Content.ReadFromJsonAsync<Page>();

            return data;

        }

        #region File
        // UpdateFile
        public async Task<BrideRen.Models.File> UpdateFile(BrideRen.Models.File item)
        {
            // Files and photos have update and delete calls in this class but no create call.
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/File", item);
            return await response.Content.ReadFromJsonAsync<BrideRen.Models.File>();
        }

        // DeleteFile
        public async Task<BrideRen.Models.File> DeleteFile(BrideRen.Models.File item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/File"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            BrideRen.Models.File data = await response.Content.ReadFromJsonAsync<BrideRen.Models.File>();

            return data;

        }

        #endregion

        #region Photo
        // UpdatePhoto
        public async Task<Photo> UpdatePhoto(Photo item)
        {
            // Photo update uses System.Text.Json like the other PUT calls, while DeletePhoto below
            // serializes the same Photo type with Newtonsoft.Json.
            using var response = await httpClient.PutAsJsonAsync(WebApiBaseUri + "/api/Photo", item);
            return await response.Content.ReadFromJsonAsync<Photo>();
        }

        // DeletePhoto
        public async Task<Photo> DeletePhoto(Photo item)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/Photo"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            Photo data = await response.Content.ReadFromJsonAsync<Photo>();

            return data;
        }
        #endregion

        #region Methods
        // UpdateDefaultPhotoForProductCategory
        public async Task<string> UpdateDefaultPhotoForProductCategory(Photo Body)
        {
            // These three calls go to FunctionBaseUri rather than WebApiBaseUri, with FunctionKey
            // appended unescaped as the code query value. The result is
            // HttpResponseMessage.ToString(), which describes the status line and headers but not
            // the response body. A failed status is returned as that text instead of being thrown.
            using var response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htUpdateDefaultPhotoForProductCategory?code=" + FunctionKey, Body);
            return response.ToString();
        }

        // UpdateDefaultPhotoForProduct
        public async Task<string> UpdateDefaultPhotoForProduct(Photo Body)
        {
            // Same shape as the product category call with a different function name. The returned
            // string is still only a status summary, so any output from the function cannot be
            // read through this method.
            using var response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htUpdateDefaultPhotoForProduct?code=" + FunctionKey, Body);
            return response.ToString();
        }

        // UpdateDefaultPhotoForStore
        public async Task<string> UpdateDefaultPhotoForStore(Photo Body)
        {
            // Same as the two calls above, aimed at the store function. A non-success status again
            // comes back as text rather than an exception.
            using var response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htUpdateDefaultPhotoForStore?code=" + FunctionKey, Body);
            return response.ToString();
        }

        #endregion

        #region PhotoTagItem
        public async Task<IEnumerable<PhotoTagItem>> GetPhotoTagItemList(int PhotoId)
        {
            // Unlike the other list calls, the photo id is a path segment and only type goes in
            // the query, e.g. photo 42 gives /api/phototagitem/42?type=all.
            return await httpClient.GetFromJsonAsync<PhotoTagItem[]>(WebApiBaseUri + "/api/phototagitem/" + PhotoId.ToString() + "?type=all");
        }

        // AddTagToPhoto
        public async Task<PhotoTagItem> AddTagToPhoto(PhotoTagItem item)
        {
            // Adding a tag posts the PhotoTagItem object itself rather than a photo or a tag, and
            // the reply is read back as a PhotoTagItem.
            using var response = await httpClient.PostAsJsonAsync(WebApiBaseUri + "/api/PhotoTagItem", item);
            return await response.Content.ReadFromJsonAsync<PhotoTagItem>();
        }

        // RemoveTagFromPhoto
        public async Task<PhotoTagItem> RemoveTagFromPhoto(PhotoTagItem item)
        {
            // Removing sends the whole PhotoTagItem in the DELETE body, serialized with
            // Newtonsoft.Json like the other deletes, because the URL carries no id.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(WebApiBaseUri + "/api/PhotoTagItem"),
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")
            };

            var response = await httpClient.SendAsync(request);
            // The reply is read as a PhotoTagItem whatever the status code, so an error body that
            // is not valid JSON for that type throws here.
            PhotoTagItem data = await response.Content.ReadFromJsonAsync<PhotoTagItem>();

            return data;

        }


        #endregion

    }
}
