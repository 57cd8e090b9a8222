/*
 * Manages product tags and the links between tags and items for an organization. Tag reads go
 * through stored procedures into the dsItemTag set. Tag writes use tracked tblItemTag entities
 * keyed by an uppercase GUID GlobalId, and removal sets IsDeleted. Item links live in
 * tblItemTagItem. Each link change is saved first and then followed by pr_SCRIPT_FillTagsByItemId
 * for that item, so the procedure runs only after the link table already holds the change.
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
    public class ItemTagDM : BaseDM
    {
        public ItemTagDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ProductTag> GetAllByOrgId(int pOrgId)
        {
            var _Parameter_OrgId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsItemTag.FromSqlRaw("exec pr_SELECT_ItemTagAllByOrgId @OrganizationId", _Parameter_OrgId).ToList();
        }

        /// <summary>
        /// Uses a different procedure from GetAllByOrgId but maps into the same ProductTag shape.
        /// </summary>
        public List<ProductTag> GetItemAllByOrgId(int pOrgId)
        {
            var _Parameter_OrgId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsItemTag.FromSqlRaw("exec pr_SELECT_ItemTagItemAllByOrgId @OrganizationId", _Parameter_OrgId).ToList();
        }

        public List<ProductTag> GetItemAllByItemId(int pItemId)
        {
            var _Parameter_ItemId = new SqlParameter("@ItemId", pItemId);

            return dbCDB.dsItemTag.FromSqlRaw("exec pr_SELECT_ItemTagItemAllByItemId @ItemId", _Parameter_ItemId).ToList();
        }

        public ProductTag GetByGlobalId(string pGlobalId)
        {
            var _Parameter_GlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the EXEC before SingleOrDefault, which then returns null for no row and
            // throws for more than one.
            return dbCDB.dsItemTag.FromSqlRaw("exec pr_SELECT_ItemTagDetailByGlobalId @GlobalId", _Parameter_GlobalId).ToList().SingleOrDefault();
        }

        public string Add(ProductTag item)
        {
            tblItemTag tblItemTag = new tblItemTag
            {
                Tag = StringHelper.GetValue(item.Tag),
                IsDeleted = false,
                OrganizationId = item.OrganizationId,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),
            };

            dbCDB.tblItemTag.Add(tblItemTag);
            dbCDB.SaveChanges();

            return tblItemTag.GlobalId;
        }

        public void Update(ProductTag item)
        {
            // Only Tag and the Updated fields change, and an unknown GlobalId leaves everything
            // unchanged and raises no error.
            var _entity = dbCDB.tblItemTag.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {
                _entity.Tag = StringHelper.GetValue(item.Tag);
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(ProductTag item)
        {
            var _entity = dbCDB.tblItemTag.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {
                _entity.IsDeleted = true;
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public int AddTagToItem(ProductTagItem item)
        {
            // A link counts as existing when any row already pairs this ItemId with this
            // ItemTagId, whatever its other fields hold.
            var itemTagExist = dbCDB.tblItemTagItem.Where(a => a.ItemId == item.ItemId && a.ItemTagId == item.ItemTagId).ToList();

            if (itemTagExist.Count == 0)
            {                
                tblItemTagItem tblItemTagItem = new tblItemTagItem
                {
                    ItemId = item.ItemId,
                    ItemTagId = item.ItemTagId,
                    OrganizationId = item.OrganizationId,
                    CreatedBy = item.CreatedBy,
                    CreatedDate = DateHelper.GetLocalTime("PST"),
                    UpdatedBy = item.CreatedBy,
                    UpdatedDate = DateHelper.GetLocalTime("PST"),
                };

                dbCDB.tblItemTagItem.Add(tblItemTagItem);
                dbCDB.SaveChanges();

                var _Parameter_ItemId = new SqlParameter("@ItemId", item.ItemId);

                // The query is lazy, so ToList is what makes the procedure run, and the returned
                // rows are discarded.
                dbCDB.dsItemTag.FromSqlRaw("exec pr_SCRIPT_FillTagsByItemId @ItemId", _Parameter_ItemId).ToList().SingleOrDefault();

                // The key is read after SaveChanges so that any value the database generated for
                // it has already been written back to the entity.
                return Convert.ToInt32(tblItemTagItem.ItemTagItemId);
            }
            else
            {
                // -1 tells the caller that the pair was already linked and that nothing was
                // inserted or refilled.
                return -1 ;
            }
        }

        public void RemoveTagFromItem(ProductTagItem item)
        {
            // Unlike tag removal, this deletes the link row outright. SingleOrDefault throws if
            // the pair occurs in more than one row.
            var _entity = dbCDB.tblItemTagItem.SingleOrDefault(a => a.ItemId == item.ItemId && a.ItemTagId == item.ItemTagId);

            if (_entity != null)
            {
                int itemId = Convert.ToInt32(_entity.ItemId);

                dbCDB.Entry(_entity).State = EntityState.Deleted;
                dbCDB.SaveChanges();

                var _Parameter_ItemId = new SqlParameter("@ItemId", itemId);
                
                // Runs only when a link was deleted, after SaveChanges, using the ItemId read from
                // the deleted row.
                dbCDB.dsItemTag.FromSqlRaw("exec pr_SCRIPT_FillTagsByItemId @ItemId", _Parameter_ItemId).ToList().SingleOrDefault();
            }
        }

    }
}
