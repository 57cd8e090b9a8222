/*
 * Read-only access to an organization's purchase lists: runs pr_SELECT_PurchaseListAllByOrgId with
 * the organization id as a parameter and maps each row to PurchaseList.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class PurchaseListDM : BaseDM
    {
        public PurchaseListDM(CDBDataContext context) : base(context) { }

        public List<PurchaseList> GetAllByOrgId(int pOrgId)
        {
            SqlParameter p1 = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsPurchaseList.FromSqlRaw("exec pr_SELECT_PurchaseListAllByOrgId @OrganizationId", p1).ToList();
        }
    }
}
