/*
 * Returns every row produced by the pr_SELECT_ItemStatusAll stored procedure as ItemStatus models,
 * read through the dsItemStatus set of the shared context.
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
    public class ItemStatusDM : BaseDM
    {
        public ItemStatusDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ItemStatus> GetByAll()
        {
            return dbCDB.dsItemStatus.FromSqlRaw("exec pr_SELECT_ItemStatusAll").ToList();
        }
    }
}
