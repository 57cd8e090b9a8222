/*
 * Links products as parent and child through rows in tblItemParentChild. Both directions of the
 * link are read through stored procedures that take an item id. Add stores one link with a fresh
 * uppercase GUID and returns that GUID. Remove later finds the link by that value and marks it
 * deleted.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class ItemParentChildDM : BaseDM
    {
        public ItemParentChildDM(CDBDataContext context)
            : base(context)
        {

        }

        /// <summary>
        /// Lists the children of the given item. The reverse direction, its parents, comes from
        /// GetParentAllByItemId.
        /// </summary>
        public List<ProductParentChild> GetChildAllByItemId(int pItemId)
        {
            SqlParameter param1 = new SqlParameter("@ItemId", pItemId);

            return dbCDB.dsItemParentChild.FromSqlRaw("exec pr_SELECT_ItemChildAllByItemId @ItemId", param1).ToList();
        }

        public List<ProductParentChild> GetParentAllByItemId(int pItemId)
        {
            SqlParameter param1 = new SqlParameter("@ItemId", pItemId);

            return dbCDB.dsItemParentChild.FromSqlRaw("exec pr_SELECT_ItemParentAllByItemId @ItemId", param1).ToList();
        }

        /// <summary>
        /// The product ids from the model are stored as the parent and child item ids. The
        /// organization and user come from the same model.
        /// </summary>
        public string Add(ProductParentChild item)
        {
            tblItemParentChild dt = new tblItemParentChild();
            dt.ParentItemId = item.ParentProductId;
            dt.ChildItemId = item.ChildProductId;
            dt.IsDeleted = false;
            dt.OrganizationId = item.OrganizationId;
            dt.CreatedBy = item.UpdatedBy;
            dt.CreatedDate = DateHelper.GetLocalTime("PST");
            dt.UpdatedBy = item.UpdatedBy;
            dt.UpdatedDate = DateHelper.GetLocalTime("PST");
            dt.GlobalId = Guid.NewGuid().ToString().ToUpper();
            dbCDB.tblItemParentChild.Add(dt);
            dbCDB.SaveChanges();

            return dt.GlobalId;
        }


        public void Remove(ProductParentChild item)
        {
            // Matches on ProductParentChildGlobalId, the value returned by Add. When no link
            // matches, nothing is changed.
            tblItemParentChild? dt = dbCDB.tblItemParentChild.Where(a => a.GlobalId == item.ProductParentChildGlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.IsDeleted = true;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
