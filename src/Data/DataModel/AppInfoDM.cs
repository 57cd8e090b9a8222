/*
 * Returns the application info row from a parameterless stored procedure: null when it yields
 * none, and an exception when it yields several.
 */
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace BrideRen.Data.DataModel
{

    public class AppInfoDM : BaseDM
    {

        public AppInfoDM(CDBDataContext context) : base(context)
        {

        }

        public AppInfo GetByAdmin()
        {
            return dbCDB.dsAppInfo.FromSqlRaw("exec pr_SELECT_AppInfoDetailByAdmin").ToList().SingleOrDefault();
        }   

    }
}
