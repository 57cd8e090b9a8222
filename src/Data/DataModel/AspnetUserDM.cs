/*
 * Reads identity user rows through three stored procedures, all mapped into AspnetUser. One
 * fetches a user by GlobalId, one lists all users, and one lists the rows its procedure returns
 * for login failures.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class AspnetUserDM : BaseDM
    {

        public AspnetUserDM(CDBDataContext context) : base(context)
        {

        }
        public AspnetUser GetByGlobalId(string pGlobalId)
        {
            SqlParameter pGlobalIX = new SqlParameter("@GlobalId", pGlobalId);

            // Returns null when there is no row. Several rows make SingleOrDefault throw.
            return dbCDB.dsAspnetUser.FromSqlRaw("exec pr_SELECT_AspnetUserDetailByGlobalId @GlobalId", pGlobalIX).ToList().SingleOrDefault();
        }
        public List<AspnetUser> GetAllByAdmin()
        {
           return dbCDB.dsAspnetUser.FromSqlRaw("exec pr_SELECT_AspnetUserAllByAdmin").ToList();
        }
        public List<AspnetUser> GetAllLoginFailure()
        {
           return dbCDB.dsAspnetUser.FromSqlRaw("exec pr_SELECT_LoginFailureAllByAdmin").ToList();
        }

    }
}
