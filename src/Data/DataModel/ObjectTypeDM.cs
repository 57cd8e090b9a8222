/*
 * Returns every row of the pr_SELECT_ObjectTypeAll stored procedure as ObjectType models, read
 * through the dsObjectType set of the shared context.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using BrideRen.Helpers;
using BrideRen.Models;
using BrideRen.Data.Table;

namespace BrideRen.Data.DataModel
{
    public class ObjectTypeDM : BaseDM
    {
        public ObjectTypeDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ObjectType> GetByAll()
        {
            return dbCDB.dsObjectType.FromSqlRaw("exec pr_SELECT_ObjectTypeAll").ToList();
        }
    }
}
