/*
 * Reads orders by running stored procedures that fill the dsOrder set on the shared context dbCDB.
 * Each method wraps its arguments in SqlParameter objects and materializes the result with ToList.
 * The two single-order lookups then take SingleOrDefault on that list and return null when no row
 * comes back. None of the methods here write to the database.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrderDM : BaseDM
    {
        public OrderDM(CDBDataContext context) : base(context)
        {
        }

        public Order GetByOrderId(int pOrderId)
        {

            SqlParameter pOrderIdPrm = new SqlParameter("@OrderId", pOrderId);

            // ToList has to come before SingleOrDefault because EF Core cannot add operators on
            // top of an exec call. With the rows in memory, zero rows give null and two or more
            // throw.
            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderDetailByOrderId @OrderId", pOrderIdPrm).ToList().SingleOrDefault();

            return mDS;
        }
        public Order GetByGlobalId(string pGlobalId)
        {

            SqlParameter pGlobalIdPrm = new SqlParameter("@GlobalId", pGlobalId);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderDetailByGlobalId @GlobalId", pGlobalIdPrm).ToList().SingleOrDefault();

            return mDS;
        }
        public List<Order> GetAllByOrgId(int pOrgId)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllByOrgId @OrganizationId", pOrgIdPrm).ToList();

            return mDS;
        }
        public List<Order> GetAllByProductId(int pItemId)
        {

            SqlParameter pItemIdPrm = new SqlParameter("@ItemId", pItemId);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllByItemId @ItemId", pItemIdPrm).ToList();

            return mDS;
        }
        public List<Order> GetAllByCustomerId(int pCustomerId)
        {

            SqlParameter pCustomerIdPrm = new SqlParameter("@CustomerId", pCustomerId);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllByCustomerId @CustomerId", pCustomerIdPrm).ToList();

            return mDS;
        }
        public List<Order> GetAllOpenByOrgId(int pOrgId)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllOpenByOrgId @OrganizationId", pOrgIdPrm).ToList();

            return mDS;
        }
        /// <summary>
        /// The full DateTime, time part included, is passed as is, and the procedure alone decides
        /// how it matches order dates.
        /// </summary>
        public List<Order> GetAllByOrgIdOrderDate(int pOrgId, DateTime pOrderDate)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pOrderDatePrm = new SqlParameter("@OrderDate", pOrderDate);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllByOrgIdOrderDate @OrganizationId, @OrderDate", pOrgIdPrm, pOrderDatePrm).ToList();

            return mDS;
        }
        /// <summary>
        /// The start and end dates reach the procedure by position in the exec text, so their order
        /// there fixes which one is the lower bound.
        /// </summary>
        public List<Order> GetAllByOrgIdOrderDateRange(int pOrgId, DateTime pStartDate, DateTime pEndDate)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter pStartDatePrm = new SqlParameter("@StartDate", pStartDate);
            SqlParameter pEndDatePrm = new SqlParameter("@EndDate", pEndDate);

            var mDS = dbCDB.dsOrder.FromSqlRaw("exec pr_SELECT_OrderAllByOrgIdOrderDateRange @OrganizationId, @StartDate, @EndDate", pOrgIdPrm, pStartDatePrm, pEndDatePrm).ToList();

            return mDS;
        }
    }
}
