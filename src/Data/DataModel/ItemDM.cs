/*
 * Reads and writes product records through the shared database context inherited from BaseDM.
 * Reads run stored procedures whose rows map onto Product through the dsItem set. Writes load
 * tracked tblItem rows, change fields, and call SaveChanges. Inventory changes update the count on
 * the item row, then append a tblItemInventory history row holding the previous count, the new
 * count and their difference. Add creates an item with inventory off. When the product asks for
 * inventory, Add then calls EnableInventory and UpdateInventory in that order, so the starting
 * stock is logged as a change from zero.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class ItemDM : BaseDM
    {
        public ItemDM(CDBDataContext context)
            : base(context)
        {

        }

        /// <summary>
        /// The organization id travels as a SqlParameter, so the value is bound by the server
        /// instead of being pasted into the SQL text.
        /// </summary>
        public List<Product> GetAllByOrgId(int pOrgId)
        {
            SqlParameter param1 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsItem.FromSqlRaw("exec pr_SELECT_ItemAllByOrgId @OrganizationId", param1).ToList();
        }

        public List<Product> GetAllByTagId(int pTagId)
        {
            SqlParameter param1 = new SqlParameter("@TagId", pTagId);

            return dbCDB.dsItem.FromSqlRaw("exec pr_SELECT_ItemAllByTagId @TagId", param1).ToList();
        }

        public List<Product> GetAllForPOSByOrgId(int pOrgId)
        {
            SqlParameter param1 = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsItem.FromSqlRaw("exec pr_SELECT_ItemAllForPOSByOrgId @OrganizationId", param1).ToList();
        }

        /// <summary>
        /// ToList runs the procedure first. SingleOrDefault then gives null when it returns no row
        /// and throws when it returns more than one.
        /// </summary>
        public Product? GetByGlobalId(string pGlobalId)
        {
            SqlParameter param1 = new SqlParameter("@GlobalId", pGlobalId);

            return dbCDB.dsItem.FromSqlRaw("exec pr_SELECT_ItemDetailByGlobalId @GlobalId", param1).ToList().SingleOrDefault();
        }

        /// <summary>
        /// The procedure gets the item id and the file name. ExecuteSqlRaw's affected-row count is
        /// discarded.
        /// </summary>
        public void UpdateDefaultPhotoIfNone(long pItemId, string pPhotoFilename)
        {
            SqlParameter param1 = new SqlParameter("@ItemId", pItemId);
            SqlParameter param2 = new SqlParameter("@PhotoFilename", pPhotoFilename);

            dbCDB.Database.ExecuteSqlRaw("exec pr_UPDATE_ProductDefaultPhotoIfNone @ItemId, @PhotoFilename", param1, param2);
        }



        /// <summary>
        /// Queries the tblItem table directly rather than a procedure. Returns 0 when no row has
        /// this global id. SingleOrDefault throws if more than one row matches.
        /// </summary>
        public int GetIdByGlobalId(string strGlobalId)
        {
            tblItem? item = dbCDB.tblItem.Where(a => a.GlobalId == strGlobalId).SingleOrDefault();
            if (item == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(item.ItemId);
            }

        }

        /// <summary>
        /// Turns tracking on and resets the count to 0. Logs a history row whose PreviousCount,
        /// NewCount and Quantity are all 0.
        /// </summary>
        public void EnableInventory(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.ItemId == item.ItemId).SingleOrDefault();

            dt.IsInventory = true;
            dt.InventoryCount = 0;
            dt.UpdatedDate = DateHelper.GetLocalTime("PST");
            dt.UpdatedBy = item.UpdatedBy;
            // The item row is saved on its own before the history row is added, so the two writes
            // go through separate SaveChanges calls.
            dbCDB.SaveChanges();

            tblItemInventory dt2 = new tblItemInventory();
            dt2.PreviousCount = 0;
            dt2.NewCount = 0;
            dt2.Quantity = 0;
            dt2.Note = "Inventory Enabled";
            dt2.ItemId = dt.ItemId;
            dt2.CreatedBy = item.UpdatedBy;
            dt2.CreatedDate = DateHelper.GetLocalTime("PST");
            dt2.UpdatedBy = item.UpdatedBy;
            dt2.UpdatedDate = DateHelper.GetLocalTime("PST");
            dt2.IsDeleted = false;
            // The history row takes its organization from the stored item row, not from the
            // incoming product.
            dt2.OrganizationId = dt.OrganizationId;
            dbCDB.tblItemInventory.Add(dt2);
            dbCDB.SaveChanges();
        }

        /// <summary>
        /// Keeps the count from before zeroing so the history row shows what was removed. For
        /// example, a count of 7 logs PreviousCount 7, NewCount 0 and Quantity -7.
        /// </summary>
        public void DisableInventory(Product item)
        {
            int intCurrentInventoryCount = 0;
            tblItem? dt = dbCDB.tblItem.Where(a => a.ItemId == item.ItemId).SingleOrDefault();
            // A null count is treated as 0, which logs a zero change.
            if (dt.InventoryCount == null)
            {
                intCurrentInventoryCount = 0;
            }
            else
            {
                intCurrentInventoryCount = Convert.ToInt32(dt.InventoryCount);
            }

            dt.IsInventory = false;
            dt.InventoryCount = 0;
            dt.UpdatedDate = DateHelper.GetLocalTime("PST");
            dt.UpdatedBy = item.UpdatedBy;
            dbCDB.SaveChanges();

            tblItemInventory dt2 = new tblItemInventory();
            dt2.PreviousCount = intCurrentInventoryCount;
            dt2.NewCount = 0;
            dt2.Quantity = (intCurrentInventoryCount * -1);
            dt2.Note = "Inventory Disabled";
            dt2.ItemId = dt.ItemId;
            dt2.CreatedBy = item.UpdatedBy;
            dt2.CreatedDate = DateHelper.GetLocalTime("PST");
            dt2.UpdatedBy = item.UpdatedBy;
            dt2.UpdatedDate = DateHelper.GetLocalTime("PST");
            dt2.IsDeleted = false;
            dt2.OrganizationId = dt.OrganizationId;
            dbCDB.tblItemInventory.Add(dt2);
            dbCDB.SaveChanges();
        }

        /// <summary>
        /// Writes only when the new count differs from the stored one, and it also switches
        /// tracking on. For example, going from 5 to 8 logs Quantity 3, and going from 5 to 2 logs
        /// -3.
        /// </summary>
        public void UpdateInventory(Product item)
        {
            int intCurrentInventoryCount = 0;
            tblItem? dt = dbCDB.tblItem.Where(a => a.ItemId == item.ItemId).SingleOrDefault();
            // Convert.ToInt32 turns a null stored count into 0, so a null count is compared as
            // zero.
            intCurrentInventoryCount = Convert.ToInt32(dt.InventoryCount);

            if (intCurrentInventoryCount != item.NewInventoryCount)
            {
                dt.InventoryCount = item.NewInventoryCount;
                dt.IsInventory = true;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();

                string strNote = "";
                // A null or empty reason gives the plain note "Adjustment". Otherwise the reason
                // is appended after a colon.
                if (item.InventoryAdjustmentReason == null || item.InventoryAdjustmentReason == "")
                {
                    strNote = "Adjustment";
                }
                else
                {
                    strNote = "Adjustment: " + item.InventoryAdjustmentReason;
                }

                tblItemInventory dt2 = new tblItemInventory();
                dt2.PreviousCount = intCurrentInventoryCount;
                dt2.NewCount = item.NewInventoryCount;
                dt2.Quantity = item.NewInventoryCount - intCurrentInventoryCount;
                dt2.Note = strNote;
                dt2.ItemId = dt.ItemId;
                dt2.IsDeleted = false;
                dt2.OrganizationId = dt.OrganizationId;
                dt2.CreatedBy = item.UpdatedBy;
                dt2.CreatedDate = DateHelper.GetLocalTime("PST");
                dt2.UpdatedBy = item.UpdatedBy;
                dt2.UpdatedDate = DateHelper.GetLocalTime("PST");
                dbCDB.tblItemInventory.Add(dt2);
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the row by GlobalId and does nothing when no row matches.
        /// </summary>
        public void UpdateKeyword(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.GlobalId == item.GlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.SearchKeyword = StringHelper.GetValue(item.SearchKeyword);
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Changes only the sale price. The value is stored as given, without the CurrencyHelper
        /// step that Update and UpdateForStore apply.
        /// </summary>
        public void UpdatePricing(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.GlobalId == item.GlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.PricePerUnitSale = item.PricePerUnitSale;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        public string Add(Product item)
        {
            tblItem dt = new tblItem();
            dt.Name = StringHelper.GetValue(item.Name);
            dt.Code = StringHelper.GetValue(item.Code);
            dt.Sku = StringHelper.GetValue(item.Sku);
            dt.ItemProductTypeId = IntegerHelper.GetValue(item.ProductTypeId);
            dt.ItemBrandId = IntegerHelper.GetValue(item.BrandId);
            dt.SupplierId = IntegerHelper.GetValue(item.SupplierId);
            dt.ItemStatusId = IntegerHelper.GetValue(item.ItemStatusId);
            dt.Description = StringHelper.GetValue(item.Description);
            dt.IsStoreDisplay = item.IsStoreDisplay;
            // Inventory always starts off at 0 here, even when item.IsInventory is true. The
            // branch after the save turns it on.
            dt.IsInventory = false;
            dt.InventoryCount = 0;
            dt.SortOrder = IntegerHelper.GetValue(item.SortOrder);
            dt.IsDeleted = false;
            dt.OrganizationId = item.OrganizationId;
            // The uppercase GUID string becomes the item's key for later lookups in Update, Remove
            // and the other GlobalId-based methods, and it is what Add returns.
            dt.GlobalId = Guid.NewGuid().ToString().ToUpper();
            dt.Tags = "";
            dt.TagIds = "";
            dt.SearchKeyword = "";
            dt.IsFeatured = false;
            dt.PricePerUnitPurchase = item.PricePerUnitPurchase;
            dt.PricePerUnitSale = item.PricePerUnitSale;
            dt.CreatedBy = item.UpdatedBy;
            dt.CreatedDate = DateHelper.GetLocalTime("PST");
            dt.UpdatedBy = item.UpdatedBy;
            dt.UpdatedDate = DateHelper.GetLocalTime("PST");
            dbCDB.tblItem.Add(dt);
            // dt.ItemId is read only after this save. That is when a store-generated key becomes
            // available.
            dbCDB.SaveChanges();

            // The order matters: EnableInventory sets the count to 0 first, so UpdateInventory
            // compares 0 against NewInventoryCount. For example, a NewInventoryCount of 10 logs a
            // zero row followed by "Adjustment: Initial Quantity" with Quantity 10. A
            // NewInventoryCount of 0 logs only the zero row.
            if (item.IsInventory == true)
            {
                // Both inventory methods look the row up by ItemId, so the new key has to be
                // copied onto the product first.
                item.ItemId = dt.ItemId;
                item.InventoryAdjustmentReason = "Initial Quantity";
                EnableInventory(item);
                UpdateInventory(item);
            }

            return dt.GlobalId;
        }

        /// <summary>
        /// Edits the descriptive and price fields of the row found by GlobalId. Inventory fields,
        /// organization, tags and creation fields are left as they are. Nothing happens when no row
        /// matches.
        /// </summary>
        public void Update(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.GlobalId == item.GlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.Name = StringHelper.GetValue(item.Name);
                dt.Sku = StringHelper.GetValue(item.Sku);
                dt.Code = StringHelper.GetValue(item.Code);
                dt.ItemProductTypeId = IntegerHelper.GetValue(item.ProductTypeId);
                dt.ItemBrandId = IntegerHelper.GetValue(item.BrandId);
                dt.SupplierId = IntegerHelper.GetValue(item.SupplierId);
                // Unlike Add, the status id is assigned directly, without IntegerHelper.
                dt.ItemStatusId = item.ItemStatusId;
                dt.Description = StringHelper.GetValue(item.Description);
                dt.IsStoreDisplay = item.IsStoreDisplay;
                dt.IsFeatured = item.IsFeatured;
                dt.SortOrder = IntegerHelper.GetValue(item.SortOrder);
                dt.Isbn = StringHelper.GetValue(item.Isbn);
                dt.Isbn13 = StringHelper.GetValue(item.Isbn13);
                dt.Author = StringHelper.GetValue(item.Author);
                dt.PricePerUnitPurchase = CurrencyHelper.GetValue(item.PricePerUnitPurchase);
                dt.PricePerUnitSale = CurrencyHelper.GetValue(item.PricePerUnitSale);
                dt.ReorderCount = item.ReorderCount;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Changes only storefront display, featuring, sort order and sale price.
        /// </summary>
        public void UpdateForStore(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.GlobalId == item.GlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.IsStoreDisplay = item.IsStoreDisplay;
                dt.IsFeatured = item.IsFeatured;
                dt.SortOrder = IntegerHelper.GetValue(item.SortOrder);
                dt.PricePerUnitSale = CurrencyHelper.GetValue(item.PricePerUnitSale);
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Marks the row as deleted with IsDeleted instead of removing it, so it stays in the
        /// table.
        /// </summary>
        public void Remove(Product item)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.GlobalId == item.GlobalId).SingleOrDefault();

            if (dt != null)
            {
                dt.IsDeleted = true;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = item.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the row by numeric ItemId rather than GlobalId. Only UpdatedDate is stamped here;
        /// UpdatedBy is left as it was.
        /// </summary>
        public void UpdateProfilePhoto(int pId, string pProfilePhoto)
        {
            tblItem? dt = dbCDB.tblItem.Where(a => a.ItemId == pId).SingleOrDefault();

            if (dt != null)
            {
                dt.ProfilePhoto = pProfilePhoto;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dbCDB.SaveChanges();
            }
        }

    }
}
