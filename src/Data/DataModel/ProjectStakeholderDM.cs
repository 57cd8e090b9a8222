/*
 * Manages the parties attached to a project. Each row carries a role and a note, plus CustomerId,
 * EmployeeId and SupplierId values alongside its ProjectId and OrganizationId. Lists and detail
 * reads come from stored procedures into dsProjectStakeholder, while Add, Update and Remove change
 * tblProjectStakeholder rows and commit each with SaveChanges. Rows are found by the GlobalId GUID
 * string that Add creates.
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
    public class ProjectStakeholderDM : BaseDM
    {
        public ProjectStakeholderDM(CDBDataContext context) : base(context) { }

        public List<ProjectStakeholder> GetAllByProjectId(int pProjectId)
        {
            SqlParameter p1 = new SqlParameter("@ProjectId", pProjectId);
            return dbCDB.dsProjectStakeholder.FromSqlRaw("exec pr_SELECT_ProjectStakeholderAllByProjectId @ProjectId", p1).ToList();
        }

        public ProjectStakeholder? GetByGlobalId(string pGlobalId)
        {
            SqlParameter p1 = new SqlParameter("@GlobalId", pGlobalId);
            var stakeholders = dbCDB.dsProjectStakeholder.FromSqlRaw("exec pr_SELECT_ProjectStakeholderDetailByGlobalId @GlobalId", p1).ToList();
            // Returns null when nothing matches and throws InvalidOperationException if more than
            // one row comes back.
            var stakeholder = stakeholders.SingleOrDefault();
            return stakeholder;
        }

        /// <summary>
        /// Role and Note are stored as given, without the StringHelper.GetValue step that Update
        /// applies. Returns the new upper-case GlobalId for later lookups, with the caller's
        /// UpdatedBy recorded as creator too.
        /// </summary>
        public string Add(ProjectStakeholder pProjectStakeholder)
        {
            tblProjectStakeholder itProjectStakeholder = new tblProjectStakeholder()
            {
                Role = pProjectStakeholder.Role,
                Note = pProjectStakeholder.Note,
                ProjectId = pProjectStakeholder.ProjectId,
                CustomerId = pProjectStakeholder.CustomerId,
                EmployeeId = pProjectStakeholder.EmployeeId,
                SupplierId = pProjectStakeholder.SupplierId,
                OrganizationId = pProjectStakeholder.OrganizationId,
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pProjectStakeholder.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pProjectStakeholder.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblProjectStakeholder.Add(itProjectStakeholder);
            dbCDB.SaveChanges();

            return itProjectStakeholder.GlobalId;
        }

        /// <summary>
        /// Only Role, Note and the audit fields are rewritten. The project, customer, employee,
        /// supplier and organization ids stay as they were set at creation. If no row matches,
        /// nothing is saved.
        /// </summary>
        public void Update(ProjectStakeholder pProjectStakeholder)
        {
            tblProjectStakeholder? itProjectStakeholder = dbCDB.tblProjectStakeholder.SingleOrDefault<tblProjectStakeholder>(a => a.GlobalId == pProjectStakeholder.GlobalId);

            if (itProjectStakeholder != null)
            {
                itProjectStakeholder.Role = StringHelper.GetValue(pProjectStakeholder.Role);
                itProjectStakeholder.Note = StringHelper.GetValue(pProjectStakeholder.Note);
                itProjectStakeholder.UpdatedDate = DateHelper.GetLocalTime("PST");
                itProjectStakeholder.UpdatedBy = pProjectStakeholder.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Soft delete: sets IsDeleted and keeps the row. An unknown GlobalId is ignored without
        /// error.
        /// </summary>
        public void Remove(ProjectStakeholder pProjectStakeholder)
        {
            tblProjectStakeholder? itProjectStakeholder = dbCDB.tblProjectStakeholder.SingleOrDefault<tblProjectStakeholder>(a => a.GlobalId == pProjectStakeholder.GlobalId);

            if (itProjectStakeholder != null)
            {
                itProjectStakeholder.IsDeleted = true;
                itProjectStakeholder.UpdatedDate = DateHelper.GetLocalTime("PST");
                itProjectStakeholder.UpdatedBy = pProjectStakeholder.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
