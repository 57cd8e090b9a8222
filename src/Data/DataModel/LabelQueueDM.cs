/*
 * Keeps a per-organization queue of items waiting for labels. Add turns an item GlobalId into its
 * integer id through an ItemDM built on the same context. It then either inserts a queue row or
 * raises the quantity of the live one. UpdateQuantity and Remove find a queue row by the row's own
 * GlobalId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;

namespace BrideRen.Data.DataModel
{
    public class LabelQueueDM : BaseDM
    {
        public LabelQueueDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<LabelQueue> GetAllByOrgId(int pOrgId)
        {
            var _Parameter_OrgId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsLabelQueue.FromSqlRaw("exec pr_SELECT_LabelQueueAllByOrgId @OrganizationId", _Parameter_OrgId).ToList();
        }

        public void Add(LabelQueue item)
        {
            ItemDM itemDM = new ItemDM(dbCDB);

            // Here item.GlobalId names the item, not a queue row as it does in UpdateQuantity and
            // Remove.
            int intItemId = itemDM.GetIdByGlobalId(item.GlobalId);

            // Only rows not marked deleted count, so an item removed earlier gets a fresh row with
            // a new GlobalId.
            var existRecord = dbCDB.tblLabelQueue.Where(a => a.OrganizationId == item.OrganizationId && a.ItemId == intItemId && a.IsDeleted == false).ToList();

            if (existRecord.Count() == 0)
            {
                tblLabelQueue tblLabelQueue = new tblLabelQueue
                {
                    OrganizationId = item.OrganizationId,
                    ItemId = intItemId,
                    Quantity = item.Quantity,
                    IsDeleted = false,
                    GlobalId = Guid.NewGuid().ToString().ToUpper(),
                    CreatedBy = item.UpdatedBy,
                    CreatedDate = DateHelper.GetLocalTime("PST"),
                    UpdatedBy = item.UpdatedBy,
                    UpdatedDate = DateHelper.GetLocalTime("PST")
                };

                dbCDB.tblLabelQueue.Add(tblLabelQueue);
                dbCDB.SaveChanges();
            }
            else
            {
                // Quantities add up: with 3 queued and item.Quantity 2, the stored value becomes
                // 5. If several live rows exist, only the first one returned is changed.
                var _itemUpdate = existRecord[0];

                var curQuantity = _itemUpdate.Quantity;
                var newQuantity = item.Quantity; 

                _itemUpdate.Quantity = curQuantity + newQuantity;
                _itemUpdate.UpdatedDate = DateHelper.GetLocalTime("PST");
                _itemUpdate.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void UpdateQuantity(LabelQueue item)
        {
            var _entity = dbCDB.tblLabelQueue.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {   
                // Replaces the quantity outright instead of adding to it as Add does.
                _entity.Quantity = item.Quantity;
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(LabelQueue item)
        {
            var _entity = dbCDB.tblLabelQueue.SingleOrDefault(a => a.GlobalId == item.GlobalId);

            if (_entity != null)
            {
                // The row stays in tblLabelQueue marked deleted, and the Add lookup then skips it.
                _entity.IsDeleted = true;
                _entity.UpdatedDate = DateHelper.GetLocalTime("PST");
                _entity.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

    }
}
