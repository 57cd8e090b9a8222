/*
 * Reads product categories through stored procedures and writes them through the tracked
 * tblItemProductType set of the shared CDBDataContext. Reads return ProductCategory rows mapped
 * from the dsItemProductType set. Add, Update and Remove build or load tblItemProductType
 * entities, and each change is committed by its own SaveChanges call. Rows are matched by an
 * uppercase GUID GlobalId, and removal only sets IsDeleted, so the row stays in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Helpers;
using BrideRen.Models;
using BrideRen.Data.Table;

namespace BrideRen.Data.DataModel
{
    public class ItemProductTypeDM : BaseDM
    {
        public ItemProductTypeDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ProductCategory> GetAllByOrgId(int pOrgId)
        {
            var _Parameter_OrgId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsItemProductType.FromSqlRaw("exec pr_SELECT_ItemProductTypeAllByOrgId @OrganizationId", _Parameter_OrgId).ToList();
        }

        public ProductCategory GetByGlobalId(string pGlobalId)
        {
            var _Parameter_GlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the EXEC first, because EF Core cannot add further operators onto raw
            // stored-procedure SQL. SingleOrDefault then works in memory, giving null when no row
            // comes back and throwing when two or more do.
            return dbCDB.dsItemProductType.FromSqlRaw("exec pr_SELECT_ItemProductTypeDetailByGlobalId @GlobalId", _Parameter_GlobalId).ToList().SingleOrDefault();
        }

        public void UpdateDefaultPhotoIfNone(long pItemProductTypeId, string pPhotoFilename)
        { 
            var _Parameter_ItemProductTypeId = new SqlParameter("@ItemProductTypeId", pItemProductTypeId);
            // A null filename is sent as DBNull.Value because a SqlParameter whose Value is null
            // counts as not supplied, and the call would fail.
            var _Parameter_PhotoFilename = new SqlParameter("@PhotoFilename", (object)pPhotoFilename ?? DBNull.Value);

            dbCDB.Database.ExecuteSqlRaw("exec pr_UPDATE_ProductCategoryDefaultPhotoIfNone @ItemProductTypeId, @PhotoFilename", _Parameter_ItemProductTypeId, _Parameter_PhotoFilename);
        }

        public string Add(ProductCategory item)
        {
            // CreatedBy is copied from item.UpdatedBy, and the created and updated times come from
            // two separate GetLocalTime calls, so they may differ slightly.
            tblItemProductType tblItemProductType = new tblItemProductType
            {
                ProductType = StringHelper.GetValue(item.CategoryName),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                IsStoreDisplay = item.IsStoreDisplay,
                SortOrder = item.SortOrder,
                Description = item.Description,
                IsTopLevel = item.IsTopLevel,
                Code = StringHelper.GetValue(item.Code),
                ParentId = IntegerHelper.GetValue(item.ParentId),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };

            dbCDB.tblItemProductType.Add(tblItemProductType);
            dbCDB.SaveChanges();

            // The GlobalId is made here, so returning it is how callers learn the key of the new
            // row.
            return tblItemProductType.GlobalId;
        }

        public void Update(ProductCategory item)
        {
            // An unknown GlobalId makes Update a silent no-op. OrganizationId, GlobalId, IsDeleted
            // and the Created fields are never changed here.
            var _entity = dbCDB.tblItemProductType.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {
                _entity.ProductType = StringHelper.GetValue(item.CategoryName);
                _entity.IsStoreDisplay = item.IsStoreDisplay;
                _entity.SortOrder = item.SortOrder;
                _entity.Description = item.Description;
                _entity.IsTopLevel = item.IsTopLevel;
                _entity.Code = StringHelper.GetValue(item.Code);
                _entity.ParentId = IntegerHelper.GetValue(item.ParentId);
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(ProductCategory item)
        {
            var _entity = dbCDB.tblItemProductType.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {
                _entity.IsDeleted = true;
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

    }
}
