/*
 * Reads order line items through stored procedures that fill dsOrderItem on the shared context.
 * The items can be filtered by organization, by order, by open state or by order date. Each method
 * passes its values as SqlParameter objects and returns the whole result as a list, which is empty
 * when the procedure yields no rows.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrderItemDM : BaseDM
    {
        public OrderItemDM(CDBDataContext context) : base(context)
        {
        }

        public List<OrderItem> GetAllOpenByOrgId(int pOrgId)
        {

            SqlParameter pOrgId1 = new SqlParameter("@OrganizationId", pOrgId);

            // Each placeholder in the exec text binds to the SqlParameter with the same name, and
            // the procedure receives the values by position.
            var mDS = dbCDB.dsOrderItem.FromSqlRaw("exec pr_SELECT_OrderItemAllOpenByOrgId @OrganizationId", pOrgId1).ToList();

            return mDS;
        }
        public List<OrderItem> GetAllByOrgIdOrderDate(int pOrgId, DateTime pOrderDate)
        {

            SqlParameter pOrgId1 = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pOrderDate1 = new SqlParameter("@OrderDate", pOrderDate);

            var mDS = dbCDB.dsOrderItem.FromSqlRaw("exec pr_SELECT_OrderItemAllByOrgIdOrderDate @OrganizationId, @OrderDate", pOrgId1, pOrderDate1).ToList();

            return mDS;
        }
        public List<OrderItem> GetAllByOrgIdOrderDateRange(int pOrgId, DateTime pStartDate, DateTime pEndDate)
        {

            SqlParameter pOrgId1 = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pStartDate1 = new SqlParameter("@StartDate", pStartDate);
            SqlParameter pEndDate1 = new SqlParameter("@EndDate", pEndDate);

            // The start and end dates are passed positionally to the procedure, so swapping them
            // in the exec text would swap the bounds of the range.
            var mDS = dbCDB.dsOrderItem.FromSqlRaw("exec pr_SELECT_OrderItemAllByOrgIdOrderDateRange @OrganizationId, @StartDate, @EndDate", pOrgId1, pStartDate1, pEndDate1).ToList();

            return mDS;
        }
        public List<OrderItem> GetAllByOrderId(int pOrderId)
        {

            SqlParameter pOrderIdPrm = new SqlParameter("@OrderId", pOrderId);

            var mDS = dbCDB.dsOrderItem.FromSqlRaw("exec pr_SELECT_OrderItemAllByOrderId @OrderId", pOrderIdPrm).ToList();

            return mDS;
        }
        public List<OrderItem> GetAllByOrgId(int pOrgId)
        {

            SqlParameter pOrgId1 = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrderItem.FromSqlRaw("exec pr_SELECT_OrderItemAllByOrgId @OrganizationId", pOrgId1).ToList();

            return mDS;
        }
    }
}
