/*
 * Reads one item's inventory history by running a stored procedure through the shared context and
 * mapping each row to ProductInventory.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class ItemInventoryDM : BaseDM
    {
        public ItemInventoryDM(CDBDataContext context)
            : base(context)
        {

        }

        public List<ProductInventory> GetAllByItemId(int pItemId)
        {
            SqlParameter param1 = new SqlParameter("@ItemId", pItemId);

            return dbCDB.dsItemInventory.FromSqlRaw("exec pr_SELECT_ItemInventoryAllByItemId @ItemId", param1).ToList();
        }
    }
}
