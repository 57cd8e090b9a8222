/*
 * Lists return orders by sales order, organization, product or customer, each through its own
 * stored procedure run via FromSqlRaw into the ReturnOrder set, and returns an empty list when
 * nothing matches.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ReturnOrderDM : BaseDM
    {
        public ReturnOrderDM(CDBDataContext context) : base(context)
        {

        }

        public List<ReturnOrder> GetAllBySalesOrderId(int pOrderId)
        {
            SqlParameter pmOrderId = new SqlParameter("@OrderId", pOrderId);
            // The id of the sales order being returned against goes in as @OrderId; result columns
            // must match the ReturnOrder mapping.
            return dbCDB.dsReturnOrder.FromSqlRaw("exec pr_SELECT_ReturnOrderAllBySalesOrderId @OrderId",
                pmOrderId).ToList();
        }

        public List<ReturnOrder> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsReturnOrder.FromSqlRaw("exec pr_SELECT_ReturnOrderAllByOrgId @OrganizationId",
                pmOrganizationId).ToList();
        }

        public List<ReturnOrder> GetAllByProductId(int pProductId)
        {
            SqlParameter pmProductId = new SqlParameter("@ProductId", pProductId);
            // The product id feeds a procedure named for items and is bound through the @ProductId
            // placeholder.
            return dbCDB.dsReturnOrder.FromSqlRaw("exec pr_SELECT_ReturnOrderAllByItemId @ProductId",
                pmProductId).ToList();
        }

        public List<ReturnOrder> GetAllByCustomerId(int pCustomerId)
        {
            SqlParameter pmCustomerId = new SqlParameter("@CustomerId", pCustomerId);
            // Scoped by customer, with no organization id passed alongside it.
            return dbCDB.dsReturnOrder.FromSqlRaw("exec pr_SELECT_ReturnOrderAllByCustomerId @CustomerId",
                pmCustomerId).ToList();
        }

    }
}
