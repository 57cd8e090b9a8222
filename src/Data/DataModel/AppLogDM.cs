/*
 * Lists every application log row returned by a parameterless stored procedure, running it
 * immediately and materializing the result as a list.
 */
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{

    public class AppLogDM : BaseDM
    {
        public AppLogDM(CDBDataContext context) : base(context)
        {

        }
        public List<AppLog> GetAllByAdmin()
        {
            return dbCDB.dsAppLog.FromSqlRaw("exec pr_SELECT_AppLogAllByAdmin").ToList();   
        }
    }
}
