/*
 * Returns every store category the parameterless procedure yields, so this file needs no
 * SqlParameter and imports no SqlClient.
 */
using BrideRen.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class StoreCategoryDM : BaseDM
    {

        public StoreCategoryDM(CDBDataContext context) : base(context)
        {

        }

        public List<StoreCategory> GetAll()
        {
            return dbCDB.dsStoreCategory.FromSqlRaw("exec pr_SELECT_StoreCategoryAll").ToList();
        }
    }
}
