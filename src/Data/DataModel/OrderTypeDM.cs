/*
 * Returns the order types of one organization by running a stored procedure that fills
 * dsOrderType, with the organization id passed as a SqlParameter and all rows materialized into a
 * list.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrderTypeDM : BaseDM
    {
        public OrderTypeDM(CDBDataContext context) : base(context)
        {
        }

        public List<OrderType> GetAllByOrgId(int pOrgId)
        {

            SqlParameter pOrgIdPrm = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrderType.FromSqlRaw("exec pr_SELECT_OrderTypeAllByOrgId @OrganizationId", pOrgIdPrm).ToList();

            return mDS;
        }
    }
}
