/*
 * Reads and writes activity records. Reads run stored procedures through the dbCDB context exposed
 * by BaseDM and return Models.Activity rows. Writes go through the tracked tblActivity entity set.
 * Add creates a row and returns a new GlobalId, and Update and Remove use that GlobalId to find
 * the row again. Remove only flags the row as deleted, and a full-day activity has its times
 * trimmed before either Add or Update saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using cdb = BrideRen.Data.Table;
using Microsoft.Data.SqlClient;
using System.Data;
using BrideRen.Models;
using BrideRen.Mappers;
using BrideRen.Helpers;
using static System.Runtime.InteropServices.JavaScript.JSType;
using BrideRen.Data;

namespace BrideRen.Data.DataModel
{
    public class ActivityDM : BaseDM
    {
        public ActivityDM(CDBDataContext context) : base(context) { }

        public Models.Activity? GetByGlobalId(string pGlobalId)
        {
            SqlParameter parms = new SqlParameter("@GlobalId", pGlobalId);

            // ToList runs the procedure first, because EF Core cannot compose further query
            // operators onto an exec call in SQL. SingleOrDefault then works in memory: it gives
            // null when no row comes back and throws if two or more do.
            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityDetailByGlobalId @GlobalId", parms).ToList().SingleOrDefault();
        }

        public List<Models.Activity> GetAllByOrgId(int pOrgId)
        {
            SqlParameter parms = new SqlParameter("@OrganizationId", pOrgId);

            // ToList gives an empty list rather than null when nothing matches, and the same holds
            // for the other GetAllBy methods.
            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityAllByOrgId @OrganizationId", parms).ToList();
        }

        public List<Models.Activity> GetAllByCustomerId(int pCustomerId)
        {
            SqlParameter parms = new SqlParameter("@CustomerId", pCustomerId);

            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityAllByCustomerId @CustomerId", parms).ToList();
        }

        public List<Models.Activity> GetAllBySupplierId(int pSupplierId)
        {
            SqlParameter parms = new SqlParameter("@SupplierId", pSupplierId);

            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityAllBySupplierId @SupplierId", parms).ToList();
        }

        public List<Models.Activity> GetAllByEmployeeId(int pEmployeeId)
        {
            SqlParameter parms = new SqlParameter("@EmployeeId", pEmployeeId);

            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityAllByEmployeeId @EmployeeId", parms).ToList();
        }

        public List<Models.Activity> GetAllByProjectId(int pProjectId)
        {
            SqlParameter parms = new SqlParameter("@ProjectId", pProjectId);

            return dbCDB.dsActivity.FromSqlRaw("exec pr_SELECT_ActivityAllByProjectId @ProjectId", parms).ToList();
        }

        /// <summary>
        /// The returned GlobalId is the key that Update and Remove later match on.
        /// </summary>
        public string Add(Models.Activity pActivity)
        {
            // strip the time off of all dates
            if(pActivity.IsFullDay == true)
            {
                // IsFullDay is nullable, so only an explicit true trims the times; null or false
                // keeps both values as given.
                pActivity.StartDateTime = DateHelper.RemoveTime(Convert.ToDateTime(pActivity.StartDateTime));
                pActivity.EndDateTime = DateHelper.RemoveTime(Convert.ToDateTime(pActivity.EndDateTime));
            }

            // CreatedBy and UpdatedBy both take the caller's UpdatedBy. The two timestamps come
            // from separate GetLocalTime calls, so they can differ slightly. GlobalId is a new
            // GUID in its hyphenated 36-character form, upper-cased.
            cdb.tblActivity dt = new cdb.tblActivity()
            {
                Name = StringHelper.GetValue(pActivity.Name),
                Note = StringHelper.GetValue(pActivity.Note),
                StartDateTime = pActivity.StartDateTime,
                EndDateTime = pActivity.EndDateTime,
                IsCompleted = pActivity.IsCompleted,
                IsFullDay = pActivity.IsFullDay,
                ActivityTypeId = IntegerHelper.GetValue(pActivity.ActivityTypeId),
                Link = StringHelper.GetValue(pActivity.Link),
                OrganizationId = pActivity.OrganizationId,
                IsDeleted = false,
                CustomerId = IntegerHelper.GetValue(pActivity.CustomerId),
                SupplierId = IntegerHelper.GetValue(pActivity.SupplierId),
                AssignedTo = IntegerHelper.GetValue(pActivity.AssignedTo),
                ProjectId = IntegerHelper.GetValue(pActivity.ProjectId),
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pActivity.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pActivity.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblActivity.Add(dt);
            // Saving before the return means the caller gets an id that is already written to the
            // table.
            dbCDB.SaveChanges();

            return dt.GlobalId;
        }

        public void Update(Models.Activity pActivity)
        {
            // The entity is tracked, so assigning its properties below is enough for SaveChanges
            // to write them. SingleOrDefault throws if two rows share the GlobalId.
            cdb.tblActivity dt = dbCDB.tblActivity.SingleOrDefault(a => a.GlobalId == pActivity.GlobalId);

            // An unknown GlobalId makes the call a silent no-op, with nothing returned to signal
            // it.
            if (dt != null)
            {
                // strip the time off of all dates
                if (pActivity.IsFullDay == true)
                {
                    pActivity.StartDateTime = DateHelper.RemoveTime(Convert.ToDateTime(pActivity.StartDateTime));
                    pActivity.EndDateTime = DateHelper.RemoveTime(Convert.ToDateTime(pActivity.EndDateTime));
                }

                // OrganizationId, GlobalId, IsDeleted and the Created fields are left untouched;
                // every field assigned here is overwritten from the input.
                dt.Name = StringHelper.GetValue(pActivity.Name);
                dt.Note = StringHelper.GetValue(pActivity.Note);
                dt.StartDateTime = pActivity.StartDateTime;
                dt.EndDateTime = pActivity.EndDateTime;
                dt.IsCompleted = pActivity.IsCompleted;
                dt.IsFullDay = pActivity.IsFullDay;
                dt.ActivityTypeId = IntegerHelper.GetValue(pActivity.ActivityTypeId);
                dt.Link = StringHelper.GetValue(pActivity.Link);
                dt.CustomerId = IntegerHelper.GetValue(pActivity.CustomerId);
                dt.SupplierId = IntegerHelper.GetValue(pActivity.SupplierId);
                dt.AssignedTo = IntegerHelper.GetValue(pActivity.AssignedTo);
                dt.ProjectId = IntegerHelper.GetValue(pActivity.ProjectId);
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pActivity.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }

        public void Remove(Models.Activity pActivity)
        {
            cdb.tblActivity dt = dbCDB.tblActivity.SingleOrDefault(a => a.GlobalId == pActivity.GlobalId);

            if (dt != null)
            {
                // Soft delete: the row stays in the table, and only the flag and the update stamp
                // change.
                dt.IsDeleted = true;
                dt.UpdatedDate = DateHelper.GetLocalTime("PST");
                dt.UpdatedBy = pActivity.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
