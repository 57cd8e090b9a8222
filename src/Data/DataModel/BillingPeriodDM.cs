/*
 * Loads every billing period row from tblBillingPeriod into memory and copies each one into a
 * BillingPeriod model.
 */
using BrideRen.Models;
using System.Collections.Generic;
using System.Linq;

namespace BrideRen.Data.DataModel
{

    public class BillingPeriodDM : BaseDM
    {

        public BillingPeriodDM(CDBDataContext context) : base(context)
        {

        }
        public List<BillingPeriod> GetByAll()
        {
            var items = this.dbCDB.tblBillingPeriod.ToList();
            var results = new List<BillingPeriod>();
            foreach (var item in items)
            {
                var result = new BillingPeriod();
                result.BillingPeriodId = item.BillingPeriodId;
                // The table's BillingPeriod column becomes BillingPeriodName. An empty table
                // yields an empty list, never null.
                result.BillingPeriodName = item.BillingPeriod;

                results.Add(result);
            }

            return results;
        }
     

    }
}
