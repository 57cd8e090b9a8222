/*
 * Fetches search text entries for an organization from pr_SELECT_ProductSearchTextList, filtered
 * by a result type the caller supplies. Returns only their SearchTextName values, in the order the
 * procedure gives them.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class ProductSearchDM : BaseDM
    {
        public ProductSearchDM(CDBDataContext context) : base(context) { }

        public List<String> GetAllByOrgId(int pOrgId, String pResultType)
        {
            List<String> lResult = new List<String>();

            SqlParameter p1 = new SqlParameter("@OrganizationId", pOrgId);
            SqlParameter p2 = new SqlParameter("@ResultType", pResultType);
            var productSearch = dbCDB.dsProductSearch.FromSqlRaw("exec pr_SELECT_ProductSearchTextList @OrganizationId, @ResultType", p1, p2).ToList();
            // When no rows come back, the result is an empty list, not null.
            foreach (ProductSearchText item in productSearch)
            {
                lResult.Add(item.SearchTextName);
            }

            return lResult;
        }
    }
}
