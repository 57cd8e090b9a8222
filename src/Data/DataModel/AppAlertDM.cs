/*
 * Fetches app alerts through two stored procedures: one lists them all with no parameters, and one
 * returns a single alert by its integer id.
 */
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{

    public class AppAlertDM : BaseDM
    {

        public AppAlertDM(CDBDataContext context) : base(context)
        {

        }
        public List<AppAlert> GetAllByAdmin()
        {
            
            return   dbCDB.dsAppAlert.FromSqlRaw("exec pr_SELECT_AppAlertAllByAdmin").ToList();

        }
        public AppAlert GetById(int pAppAlertId)
        {
            SqlParameter pAppAlertIdX = new SqlParameter("@AppAlertId", pAppAlertId);

            // Returns null when the procedure returns nothing. More than one row throws
            // InvalidOperationException.
            return dbCDB.dsAppAlert.FromSqlRaw("exec pr_SELECT_AppAlertDetailByAppAlertId @AppAlertId", pAppAlertIdX).ToList().SingleOrDefault();

        }
    }
}
