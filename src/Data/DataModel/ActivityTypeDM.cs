/*
 * Reads activity types through stored procedures and writes them through the tracked
 * tblActivityType set. Rows are keyed by an upper-case GUID string that Add creates and returns.
 * Callers pass that GlobalId back, inside an ActivityType, to GetByGlobalId, Update and Remove.
 * Remove only sets IsDeleted, so the row stays in the table.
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
    public class ActivityTypeDM : BaseDM
    {

        public ActivityTypeDM(CDBDataContext context) : base(context)
        {

        }
        public List<ActivityType> GetAllByOrgId(int pOrgId)
        {
            SqlParameter pOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            // The organization id goes in as a SqlParameter rather than being spliced into the
            // command text, and ToList runs the procedure at once.
            return dbCDB.dsActivityType.FromSqlRaw("exec pr_SELECT_ActivityTypeAllByOrgId @OrganizationId", pOrganizationId).ToList();

        }
        public ActivityType GetByGlobalId(string pGlobalId)
        {

            SqlParameter pGlobalIX = new SqlParameter("@GlobalId", pGlobalId);

            // SingleOrDefault on the fetched list gives null when the procedure returns no row and
            // throws InvalidOperationException when it returns more than one.
            return dbCDB.dsActivityType.FromSqlRaw("exec pr_SELECT_ActivityTypeDetailByGlobalId @GlobalId", pGlobalIX).ToList().SingleOrDefault();
        }
        public string Add(ActivityType pActivityType)
        {
            // CreatedBy and UpdatedBy both come from the input's UpdatedBy, so a new row starts
            // with creator and last editor equal.
            var item = new tblActivityType()
            {
                ActivityType = StringHelper.GetValue(pActivityType.ActivityTypeName),
                OrganizationId = pActivityType.OrganizationId,
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pActivityType.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pActivityType.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST"),

            };


            this.dbCDB.tblActivityType.Add(item);
            this.dbCDB.SaveChanges();
            return item.GlobalId;
        }
        public void Update(ActivityType pActivityType)
        {
            // An unknown GlobalId makes the method a silent no-op. Only the name and the audit
            // fields change; OrganizationId is left as stored.
            var item = dbCDB.tblActivityType.SingleOrDefault(a => a.GlobalId == pActivityType.GlobalId);
            if (item != null)
            {
                item.ActivityType =  StringHelper.GetValue( pActivityType.ActivityTypeName);
                item.UpdatedDate = DateHelper.GetLocalTime("PST");
                item.UpdatedBy = pActivityType.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
        public void Remove(ActivityType pActivityType)
        {
            var item = dbCDB.tblActivityType.SingleOrDefault(a => a.GlobalId == pActivityType.GlobalId);
            if (item != null)
            {
                item.IsDeleted = true;
                item.UpdatedDate = DateHelper.GetLocalTime("PST");
                item.UpdatedBy = pActivityType.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

    }
}
