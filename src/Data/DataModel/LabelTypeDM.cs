/*
 * Returns every row of the pr_SELECT_LabelTypeAll stored procedure as LabelType models.
 * GetAllByActive takes no filter argument of its own.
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
    public class LabelTypeDM : BaseDM
    {
        public LabelTypeDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<LabelType> GetAllByActive()
        {
            return dbCDB.dsLabelType.FromSqlRaw("exec pr_SELECT_LabelTypeAll").ToList();
        }

    }
}
