/*
 * Fetches one organization's statistics row through a stored procedure. The result is materialized
 * before SingleOrDefault, so no rows give null and more than one row throws.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Data.DataModel
{
    public class OrganizationStatsDM : BaseDM
    {
        public OrganizationStatsDM(CDBDataContext context) : base(context)
        {
        }

        public OrganizationStats GetByOrgId(int pOrgId)
        {

            SqlParameter pOrgId1 = new SqlParameter("@OrganizationId", pOrgId);

            var mDS = dbCDB.dsOrganizationStats.FromSqlRaw("exec pr_SELECT_OrganizationStatsByOrgId @OrganizationId", pOrgId1).ToList().SingleOrDefault();

            return mDS;
        }
    }
}
