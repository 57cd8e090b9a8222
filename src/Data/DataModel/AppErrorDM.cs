/*
 * Lists all application error rows by running a parameterless stored procedure immediately and
 * returning its rows as a list.
 */
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class AppErrorDM : BaseDM
    {

        public AppErrorDM(CDBDataContext context) : base(context)
        {

        }
        public List<AppError> GetAllByAdmin()
        {
            return dbCDB.dsAppError.FromSqlRaw("exec pr_SELECT_AppErrorAllByAdmin").ToList();
        }
    }
}
