/*
 * Lists return order line items by organization, customer or parent return order, each through one
 * stored procedure read into the ReturnOrderItem set with FromSqlRaw.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ReturnOrderItemDM : BaseDM
    {
        public ReturnOrderItemDM(CDBDataContext context) : base(context)
        {

        }

        public List<ReturnOrderItem> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            // ToList runs the procedure at once, so callers get a materialized list, which is
            // empty when no rows match.
            return dbCDB.dsReturnOrderItem.FromSqlRaw("exec pr_SELECT_ReturnOrderItemAllByOrgId @OrganizationId",
                pmOrganizationId).ToList();
        }

        public List<ReturnOrderItem> GetAllByCustomerId(int pCustomerId)
        {
            SqlParameter pmCustomerId = new SqlParameter("@CustomerId", pCustomerId);
            return dbCDB.dsReturnOrderItem.FromSqlRaw("exec pr_SELECT_ReturnOrderItemAllByCustomerId @CustomerId",
                pmCustomerId).ToList();
        }

        public List<ReturnOrderItem> GetAllByReturnOrderId(int pReturnOrderId)
        {
            SqlParameter pmReturnOrderId = new SqlParameter("@ReturnOrderId", pReturnOrderId);
            // Lines belonging to one return order, keyed by its id rather than by organization.
            return dbCDB.dsReturnOrderItem.FromSqlRaw("exec pr_SELECT_ReturnOrderItemAllByReturnOrderId @ReturnOrderId",
                pmReturnOrderId).ToList();
        }
    }
}
