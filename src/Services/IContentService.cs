/*
 * Declares the asynchronous operations over photos, files, pages and their groupings. Photo and
 * file lists are fetched either for a whole organization or for one owning record, such as a
 * product, store, supplier or order, identified by its int id. Groups, tags, file types, page
 * categories and pages have full create, update and delete calls. Existing photos and files can
 * only be updated or deleted here, and tags are linked to photos through PhotoTagItem records.
 */
using BrideRen.Models;        

namespace BrideRen.Services
{
    public interface IContentService
    {
        Task<IEnumerable<Photo>> GetPhotoList(int OrganizationId);
        Task<IEnumerable<Photo>> GetPhotoListByTagName(int OrganizationId, string TagName);
        Task<IEnumerable<Photo>> GetPhotoListByCategoryId(int OrganizationId, int CategoryId);
        Task<IEnumerable<Photo>> GetPhotoListByObjectTypeId(int OrganizationId, int ObjectTypeId);
        /// <summary>
        /// These three take only the owning record's id, with no organization id alongside it.
        /// </summary>
        Task<IEnumerable<Photo>> GetPhotoListForProductCategory(int ProductCategoryId);
        Task<IEnumerable<Photo>> GetPhotoListForProduct(int ProductId);
        Task<IEnumerable<Photo>> GetPhotoListForStore(int StoreId);
        Task<IEnumerable<PhotoGroup>> GetPhotoGroupList(int OrganizationId);
        Task<IEnumerable<PhotoTag>> GetPhotoTagList(int OrganizationId);
        /// <summary>
        /// File here is the model type from BrideRen.Models, not System.IO.File.
        /// </summary>
        Task<IEnumerable<File>> GetFileList(int OrganizationId);
        Task<IEnumerable<File>> GetFileListForSupplier(int SupplierId);
        Task<IEnumerable<File>> GetFileListForPurchaseOrder(int PurchaseOrderId);
        Task<IEnumerable<File>> GetFileListForProject(int ProjectId);
        Task<IEnumerable<File>> GetFileListForCustomer(int CustomerId);
        Task<IEnumerable<File>> GetFileListForEmployee(int EmployeeId);
        Task<IEnumerable<File>> GetFileListForProduct(int ProductId);
        Task<IEnumerable<File>> GetFileListForActivity(int ActivityId);
        Task<IEnumerable<File>> GetFileListForOrder(int OrderId);
        Task<IEnumerable<FileType>> GetFileTypeList(int OrganizationId);  
        Task<IEnumerable<Page>> GetPageList(int OrganizationId);
        Task<IEnumerable<PageCategory>> GetPageCategoryList(int OrganizationId);
        /// <summary>
        /// This is the only list call with no parameters, so object types are not filtered by
        /// organization in this contract.
        /// </summary>
        Task<IEnumerable<ObjectType>> GetObjectTypeList();
        Task<PhotoGroup> CreatePhotoGroup(PhotoGroup item);
        Task<PhotoGroup> UpdatePhotoGroup(PhotoGroup item);
        Task<PhotoGroup> DeletePhotoGroup(PhotoGroup item);
        Task<PhotoTag> CreatePhotoTag(PhotoTag item);
        Task<PhotoTag> UpdatePhotoTag(PhotoTag item);
        Task<PhotoTag> DeletePhotoTag(PhotoTag item);
        Task<FileType> CreateFileType(FileType item);
        Task<FileType> UpdateFileType(FileType item);
        Task<FileType> DeleteFileType(FileType item);
        Task<PageCategory> CreatePageCategory(PageCategory item);
        Task<PageCategory> UpdatePageCategory(PageCategory item);
        Task<PageCategory> DeletePageCategory(PageCategory item);
        Task<Page> CreatePage(Page item);
        Task<Page> UpdatePage(Page item);
        Task<Page> DeletePage(Page item);
        Task<File> UpdateFile(File item);
        Task<File> DeleteFile(File item);
        Task<Photo> UpdatePhoto(Photo item);
        Task<Photo> DeletePhoto(Photo item);
        /// <summary>
        /// Setting a default photo takes a Photo body and returns a string rather than the updated
        /// model, unlike UpdatePhoto.
        /// </summary>
        Task<string> UpdateDefaultPhotoForProductCategory(Photo Body);
        Task<string> UpdateDefaultPhotoForProduct(Photo Body);
        Task<string> UpdateDefaultPhotoForStore(Photo Body);
        Task<IEnumerable<PhotoTagItem>> GetPhotoTagItemList(int PhotoId);
        /// <summary>
        /// Tagging links a tag and a photo through a PhotoTagItem, and RemoveTagFromPhoto undoes
        /// that link. GetPhotoTagItemList returns the links for one photo id.
        /// </summary>
        Task<PhotoTagItem> AddTagToPhoto(PhotoTagItem item);
        Task<PhotoTagItem> RemoveTagFromPhoto(PhotoTagItem item);         
    }
}
