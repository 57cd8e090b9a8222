/*
 * Reads and writes file records through an Entity Framework Core context. Every read runs a stored
 * procedure through FromSqlRaw on dsFile with one SqlParameter, and every write loads or creates a
 * tblFile entity and then calls SaveChanges at once. Writes find the row by GlobalId, and the
 * update, convert and remove methods do nothing when no row matches. Remove only sets IsDeleted,
 * so the row stays in tblFile. Dates come from DateHelper.GetLocalTime("PST"), and the acting user
 * comes from the caller's UpdatedBy.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class FileDM : BaseDM
    {
        public FileDM(CDBDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Each GetAllBy method follows one pattern: the id is bound as a named SqlParameter
        /// instead of being written into the SQL text, and ToList runs the procedure at once,
        /// giving an empty list when no rows come back.
        /// </summary>
        public List<Models.File> GetAllByOrgId(Int32 pOrgId)
        {
            var p0 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByOrgId @OrganizationId", p0).ToList();
        }

        public List<Models.File> GetAllByPurchaseOrderId(Int32 pPurchaseOrderId)
        {
            var p0 = new SqlParameter("@PurchaseOrderId", pPurchaseOrderId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByPurchaseOrderId @PurchaseOrderId", p0).ToList();
        }

        public List<Models.File> GetAllByActivityId(Int32 pActivityId)
        {
            var p0 = new SqlParameter("@ActivityId", pActivityId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByActivityId @ActivityId", p0).ToList();
        }

        public List<Models.File> GetAllBySupplierId(Int32 pSupplierId)
        {
            var p0 = new SqlParameter("@SupplierId", pSupplierId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllBySupplierId @SupplierId", p0).ToList();
        }

        public List<Models.File> GetAllByCustomerId(Int32 pCustomerId)
        {
            var p0 = new SqlParameter("@CustomerId", pCustomerId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByCustomerId @CustomerId", p0).ToList();
        }

        public List<Models.File> GetAllByEmployeeId(Int32 pEmployeeId)
        {
            var p0 = new SqlParameter("@EmployeeId", pEmployeeId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByEmployeeId @EmployeeId", p0).ToList();
        }

        public List<Models.File> GetAllByProjectId(Int32 pProjectId)
        {
            var p0 = new SqlParameter("@ProjectId", pProjectId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByProjectId @ProjectId", p0).ToList();
        }

        public List<Models.File> GetAllByProductId(Int32 pProductId)
        {
            var p0 = new SqlParameter("@ProductId", pProductId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByProductId @ProductId", p0).ToList();
        }

        public List<Models.File> GetAllByOrderId(Int32 pOrderId)
        {
            var p0 = new SqlParameter("@OrderId", pOrderId);

            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileAllByOrderId @OrderId", p0).ToList();
        }

        public Models.File GetByGlobalId(String pGlobalId)
        {
            var p0 = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the procedure before SingleOrDefault because EF Core cannot compose
            // further LINQ over an exec call. The result is null when no row comes back, and an
            // InvalidOperationException is thrown when two or more do.
            return dbCDB.dsFile.FromSqlRaw("exec pr_SELECT_FileDetailByGlobalId @GlobalId", p0).ToList().SingleOrDefault();
        }

        /// <summary>
        /// The GlobalId comes from the caller instead of being generated here, and it is the value
        /// returned; CreatedBy and UpdatedBy both take pFile.UpdatedBy.
        /// </summary>
        public String Add(Models.File pFile)
        {
            // Title removes every occurrence of ContentType from OriginalFilename, so "plan.pdf"
            // with ".pdf" becomes "plan". A null OriginalFilename throws NullReferenceException,
            // and a null or empty ContentType makes Replace throw.
            var tFile = new tblFile()
            {
                Filename = pFile.Filename,
                GlobalId = pFile.GlobalId,
                ContentType = pFile.ContentType,
                Size = pFile.Size,
                OriginalFilename = pFile.OriginalFilename,
                Title = pFile.OriginalFilename.Replace(pFile.ContentType, ""),
                ObjectTypeId = pFile.ObjectTypeId,
                OrganizationId = pFile.OrganizationId,
                PurchaseOrderId = pFile.PurchaseOrderId,
                ActivityId = pFile.ActivityId,
                SupplierId = pFile.SupplierId,
                CustomerId = pFile.CustomerId,
                ProductId = pFile.ProductId,
                ProjectId = pFile.ProjectId,
                EmployeeId = pFile.EmployeeId,
                FileTypeId = pFile.FileTypeId,
                OrderId = pFile.OrderId,
                IsDeleted = false,
                IsBlobDeleted = false,
                CreatedBy = pFile.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pFile.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblFile.Add(tFile);
            // SaveChanges runs the insert straight away, so the row exists before its GlobalId is
            // returned.
            dbCDB.SaveChanges();

            return tFile.GlobalId;
        }

        public void Update(Models.File pFile)
        {
            // SingleOrDefault throws if two rows share this GlobalId; when none matches, the
            // method returns without saving and without telling the caller.
            var tFile = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == pFile.GlobalId);
            if (tFile != null)
            {
                // Only Title, FileTypeId and the update stamps change; the file name, size and
                // every owning id keep their stored values.
                tFile.Title = StringHelper.GetValue(pFile.Title);
                tFile.FileTypeId = pFile.FileTypeId;
                tFile.UpdatedDate = DateHelper.GetLocalTime("PST");
                tFile.UpdatedBy = pFile.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void ConvertToPurchaseOrderAttachment(String pFileGlobalId, PurchaseOrder pPurchaseOrder)
        {
            var tFile = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == pFileGlobalId);
            if (tFile != null)
            {
                // Owner ids already on the row, such as SupplierId or CustomerId, are left as they
                // were; only the object type, file type and PurchaseOrderId are reassigned.
                tFile.ObjectTypeId = 6; // Purchase Order
                tFile.FileTypeId = 5; // Purchase Attachment
                tFile.PurchaseOrderId = pPurchaseOrder.PurchaseOrderId;
                tFile.UpdatedDate = DateHelper.GetLocalTime("PST");
                // The acting user comes from the purchase order, since the method receives only
                // the file's GlobalId and no File model.
                tFile.UpdatedBy = pPurchaseOrder.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void ConvertToSupplierAttachment(Models.File pFile)
        {
            var tFile = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == pFile.GlobalId);
            if (tFile != null)
            {
                // Unlike the purchase order conversion, FileTypeId is kept, so the file keeps
                // whatever file type it had.
                tFile.ObjectTypeId = 2; // Supplier
                tFile.SupplierId = pFile.SupplierId;
                tFile.UpdatedDate = DateHelper.GetLocalTime("PST");
                tFile.UpdatedBy = pFile.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void ConvertToCustomerAttachment(Models.File pFile)
        {
            var tFile = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == pFile.GlobalId);
            if (tFile != null)
            {
                tFile.ObjectTypeId = 3; // Cusotmer
                tFile.CustomerId = pFile.CustomerId;
                tFile.UpdatedDate = DateHelper.GetLocalTime("PST");
                tFile.UpdatedBy = pFile.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public void Remove(Models.File pFile)
        {
            var tFile = dbCDB.tblFile.SingleOrDefault(a => a.GlobalId == pFile.GlobalId);
            if (tFile != null)
            {
                // The row itself stays in the table, and IsBlobDeleted is not changed here.
                tFile.IsDeleted = true;
                tFile.UpdatedDate = DateHelper.GetLocalTime("PST");
                tFile.UpdatedBy = pFile.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
