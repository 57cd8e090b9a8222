/*
 * Loads register rows by organization or by global id through stored procedures run with
 * FromSqlRaw, so each result set's columns must match the Register mapping.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class RegisterDM : BaseDM
    {
        public RegisterDM(CDBDataContext context) : base(context)
        {

        }

        public List<Register> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsRegister.FromSqlRaw("exec pr_SELECT_RegisterAllByOrgId @OrganizationId",
                pmOrganizationId).ToList();
        }

        public Register GetByGlobalId(string pGlobalId)
        {
            SqlParameter pmGlobalId = new SqlParameter("@GlobalId", pGlobalId);
            // ToList runs before SingleOrDefault so that EF Core does not try to compose a query
            // over an exec statement; two matching rows throw InvalidOperationException, and none
            // gives null.
            var result = dbCDB.dsRegister.FromSqlRaw("exec pr_SELECT_RegisterDetailByGlobalId @GlobalId",
                pmGlobalId).ToList().SingleOrDefault();
            return result;
        }

        public Register GetRegister(int pOrgId)
        {
            // Uses the same procedure as GetAllByOrgId; the first row, in the order the procedure
            // returns them, is kept, and an empty result gives null.
            SqlParameter pmOrganizationId = new SqlParameter("@OrganizationId", pOrgId);
            var result = dbCDB.dsRegister.FromSqlRaw("exec pr_SELECT_RegisterAllByOrgId @OrganizationId",
                pmOrganizationId).ToList();
            if (result.Count > 0) return result[0];
            return null;
        }
    }
}
