/*
 * Lists an organization's shared links by running one stored procedure through FromSqlRaw; the
 * result columns must match the SharedLink mapping, and no rows yield an empty list.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class SharedLinkDM : BaseDM
    {
        public SharedLinkDM(CDBDataContext context) : base(context)
        {

        }

        public List<SharedLink> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsSharedLink.FromSqlRaw("exec pr_SELECT_SharedLinkAllByOrgId @OrganizationId",
                pmOrganizationId).ToList();
        }

    }
}
