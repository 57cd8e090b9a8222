/*
 * Reads the order status rows for two lists, each filtering tblOrderStatus by a fixed set of ids.
 */
using BrideRen.Data.Table;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrderStatusDM : BaseDM
    {
        public OrderStatusDM(CDBDataContext context) : base(context)
        {
        }

        public List<tblOrderStatus> GetByAllForOrderList()
        {
            // Contains on the local array becomes an IN filter on OrderStatusId, and ids missing
            // from the table are simply not returned.
            long[] lstStatus = new long[] { 1, 2, 4, 5 };


            var mOrderStatuses = dbCDB.tblOrderStatus.Where(a => lstStatus.Contains(a.OrderStatusId)).ToList();

            return mOrderStatuses;
        }
        public List<tblOrderStatus> GetByAllForPOSOrderList()
        {
            // Uses the same set as the list above, but without id 1.
            long[] lstStatus = new long[] { 2, 4, 5 };

            var mOrderStatuses = dbCDB.tblOrderStatus.Where(a => lstStatus.Contains(a.OrderStatusId)).ToList();

            return mOrderStatuses;
        }
    }
}
