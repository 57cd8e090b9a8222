/*
 * Returns the modification history rows for one order, looked up by the order's GlobalId string
 * through a stored procedure that fills dsOrderModificationHistory. An unknown id yields an empty
 * list, not null.
 */
using BrideRen.Data.Table;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrderModificationHistoryDM : BaseDM
    {
        public OrderModificationHistoryDM(CDBDataContext context) : base(context)
        {
        }

        public List<OrderModificationHistory> GetAllByOrderGlobalId(string pOrderGlobalId)
        {

            SqlParameter pOrderGlobalIdPrm = new SqlParameter("@OrderGlobalId", pOrderGlobalId);

            var mDS = dbCDB.dsOrderModificationHistory.FromSqlRaw("exec pr_SELECT_OrderModificationHistoryAllByOrderGlobalId @OrderGlobalId", pOrderGlobalIdPrm).ToList();

            return mDS;
        }
    }
}
