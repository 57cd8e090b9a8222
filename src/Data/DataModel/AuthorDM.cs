/*
 * Lists one organization's authors by running a stored procedure with the organization id bound as
 * a SqlParameter, materializing all returned rows into a list immediately.
 */
using BrideRen.Data.Table;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class AuthorDM : BaseDM
    {

        public AuthorDM(CDBDataContext context) : base(context)
        {

        }
        public List<Author> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return dbCDB.dsAuthor.FromSqlRaw("exec pr_SELECT_AuthorAllByOrgId @OrganizationId", pOrganizationId).ToList();

        }



    }
}
