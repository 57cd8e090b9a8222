/*
 * Reads outlets through stored procedures mapped onto the dsOutlet set, and writes changes to the
 * tracked tblOutlet table, both through the dbCDB context handed to the base class. Reads return
 * model objects that are separate from the table entity. Update instead loads the table row,
 * copies fields onto it and saves.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

using BrideRen.Data.Table;
using BrideRen.Models;
using BrideRen.Helpers;

namespace BrideRen.Data.DataModel
{
    public class OutletDM : BaseDM
    {
        public OutletDM(CDBDataContext context) : base(context)
        {
            // inherit from parent
        }

        public List<Outlet> GetAllByOrgId(int pOrgId)
        {
            // The id goes in as a SqlParameter rather than being pasted into the SQL text, and its
            // name must match the @OrganizationId placeholder in the exec string.
            var lOrgId = new SqlParameter("@OrganizationId", pOrgId);

            var lOutlets = dbCDB.dsOutlet.FromSqlRaw("exec pr_SELECT_OutletAllByOrgId @OrganizationId", lOrgId).ToList();

            return lOutlets;
        }

        public Outlet? GetByGlobalId(string pGlobalId)
        {
            var lGid = new SqlParameter("@GlobalId", pGlobalId);

            var lOutlets = dbCDB.dsOutlet.FromSqlRaw("exec pr_SELECT_OutletDetailByGlobalId @GlobalId", lGid).ToList();

            // SingleOrDefault returns null when no row comes back and throws if the procedure
            // returns two or more.
            var x = lOutlets.SingleOrDefault();
            return x;
        }

        public Outlet? GetOutlet(int pOrgId)
        {
            var lOrgId = new SqlParameter("@OrganizationId", pOrgId);

            var lOutlets = dbCDB.dsOutlet.FromSqlRaw("exec pr_SELECT_OutletAllByOrgId @OrganizationId", lOrgId).ToList();
            if (lOutlets.Count() == 0)
            {
                return null;
            }

            // When an organization has several outlets, the first row in the procedure's order is
            // returned and the rest are ignored.
            return lOutlets[0];
        }

        public void Update(Outlet pOutlet)
        {
            // Matches on OutletId; if no row matches, nothing changes and SaveChanges is never
            // called.
            tblOutlet? lOutlet = dbCDB.tblOutlet.SingleOrDefault(x => x.OutletId == pOutlet.OutletId);

            if( lOutlet != null )
            {
                lOutlet.Name = StringHelper.GetValue(pOutlet.Name);
                lOutlet.SalesTaxRate = pOutlet.SalesTaxRate;
                lOutlet.PhysicalAddress = StringHelper.GetValue(pOutlet.PhysicalAddress);
                lOutlet.PhysicalCity = StringHelper.GetValue(pOutlet.PhysicalCity);
                lOutlet.PhysicalStateCode = pOutlet.PhysicalStateCode;
                lOutlet.PhysicalPostalCode = pOutlet.PhysicalPostalCode;
                lOutlet.PhysicalCountryCode = pOutlet.PhysicalCountryCode;
                lOutlet.PhysicalPhoneNumber = StringHelper.GetValue(pOutlet.PhysicalPhoneNumber);

                lOutlet.UpdatedDate = DateHelper.GetLocalTime("PST");
                lOutlet.UpdatedBy = pOutlet.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
    }
}
