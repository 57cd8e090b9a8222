/*
 * Handles an organization's projects. Listing and single-record reads run stored procedures into
 * dsProject, while Add, Update and Remove change tblProject rows and save immediately. A project
 * is addressed by the upper-case GUID string that Add generates and returns, and Remove only flags
 * the row as deleted.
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
    public class ProjectDM : BaseDM
    {
        public ProjectDM(CDBDataContext context) : base(context) { }

        public List<Project> GetAllByOrgId(int pOrgId)
        {
            SqlParameter p1 = new SqlParameter("@OrganizationId", pOrgId);
            return dbCDB.dsProject.FromSqlRaw("exec pr_SELECT_ProjectAllByOrgId @OrganizationId", p1).ToList();
        }

        public Project? GetByGlobalId(string pGlobalId)
        {
            SqlParameter p1 = new SqlParameter("@GlobalId", pGlobalId);
            var projects = dbCDB.dsProject.FromSqlRaw("exec pr_SELECT_ProjectDetailByGlobalId @GlobalId", p1).ToList();
            // Returns null when no project matches and throws InvalidOperationException if the
            // procedure returns more than one row.
            var project = projects.SingleOrDefault();
            return project;
        }

        /// <summary>
        /// Text fields pass through StringHelper.GetValue and dates through DateHelper.GetValue
        /// before they are stored. The caller's UpdatedBy becomes both CreatedBy and UpdatedBy, and
        /// the new GlobalId is returned for later lookups.
        /// </summary>
        public string Add(Project pProject)
        {
            tblProject itProject = new tblProject()
            {
                Name = StringHelper.GetValue(pProject.Name),
                Description = StringHelper.GetValue(pProject.Description),
                ProjectCode = StringHelper.GetValue(pProject.ProjectCode),
                StartDate = DateHelper.GetValue(pProject.StartDate),
                EndDate = DateHelper.GetValue(pProject.EndDate),
                OrganizationId = pProject.OrganizationId,
                IsDeleted = false,
                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = pProject.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = pProject.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };
            dbCDB.tblProject.Add(itProject);
            dbCDB.SaveChanges();

            return itProject.GlobalId;
        }

        /// <summary>
        /// Rewrites the name, description, code and dates from the caller's object, using the same
        /// helpers as Add. OrganizationId, GlobalId and the creation fields keep their values from
        /// creation. A GlobalId with no matching row makes this a no-op.
        /// </summary>
        public void Update(Project pProject)
        {
            tblProject? itProject = dbCDB.tblProject.SingleOrDefault<tblProject>(a => a.GlobalId == pProject.GlobalId);

            if (itProject != null)
            {
                itProject.Name = StringHelper.GetValue(pProject.Name);
                itProject.Description = StringHelper.GetValue(pProject.Description);
                itProject.ProjectCode = StringHelper.GetValue(pProject.ProjectCode);
                itProject.StartDate = DateHelper.GetValue(pProject.StartDate);
                itProject.EndDate = DateHelper.GetValue(pProject.EndDate);
                itProject.UpdatedDate = DateHelper.GetLocalTime("PST");
                itProject.UpdatedBy = pProject.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }

        /// <summary>
        /// Soft delete: the row is kept with IsDeleted set and the audit fields updated. An unknown
        /// GlobalId changes nothing.
        /// </summary>
        public void Remove(Project pProject)
        {
            tblProject? itProject = dbCDB.tblProject.SingleOrDefault<tblProject>(a => a.GlobalId == pProject.GlobalId);

            if (itProject != null)
            {
                itProject.IsDeleted = true;
                itProject.UpdatedDate = DateHelper.GetLocalTime("PST");
                itProject.UpdatedBy = pProject.UpdatedBy;
                dbCDB.SaveChanges();
            }
        }
    }
}
