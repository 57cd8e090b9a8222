/*
 * Reads and writes department records for an organization. Reads run stored procedures through
 * FromSqlRaw into the dsDepartment set. Writes create or load tracked tblDepartment rows and
 * commit each change with its own SaveChanges call. Rows are matched by the string GlobalId that
 * Add generates and returns. Remove only sets IsDeleted, so a removed row stays in the table.
 */
using BrideRen.Data.DataModel;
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
    public class DepartmentDM : BaseDM
    {
        public DepartmentDM(CDBDataContext context) : base(context)
        {
        }

        public List<Department> GetAllByOrgId(int pOrgId)
        {
            SqlParameter parameterOrgId = new SqlParameter("@OrganizationId", pOrgId);

            // The organization id is bound as a SqlParameter rather than spliced into the SQL
            // text, and the procedure alone decides which rows come back.
            return dbCDB.dsDepartment.FromSqlRaw(@"exec pr_SELECT_DepartmentAllByOrgId @OrganizationId", parameterOrgId).ToList();
        }
        public Department GetByGlobalId(string pGlobalId)
        {
            SqlParameter parameterGlobalId = new SqlParameter("@GlobalId", pGlobalId);

            // An exec call can't be composed into further SQL, so ToList runs it as written and
            // SingleOrDefault then works in memory. It returns null when no row matches and throws
            // when two or more do.
            return dbCDB.dsDepartment.FromSqlRaw(@"exec pr_SELECT_DepartmentDetailByGlobalId @GlobalId", parameterGlobalId)
                        .ToList()
                        .SingleOrDefault();
        }

        public string Add(Department item)
        {
            // CreatedBy copies the caller's UpdatedBy. The two timestamps come from separate
            // GetLocalTime calls, so they can differ slightly. The GlobalId is an uppercased new
            // GUID, e.g. 3F2504E0-4F89-11D3-9A0C-0305E82C3301.
            tblDepartment dtDepartment = new tblDepartment()
            {
                Department = item.DepartmentName.GetValue(),

                IsDeleted = false,

                OrganizationId = item.OrganizationId,

                GlobalId = Guid.NewGuid().ToString().ToUpper(),
                CreatedBy = item.UpdatedBy,
                CreatedDate = DateHelper.GetLocalTime("PST"),
                UpdatedBy = item.UpdatedBy,
                UpdatedDate = DateHelper.GetLocalTime("PST")
            };

            dbCDB.tblDepartment.Add(dtDepartment);

            dbCDB.SaveChanges();

            // Callers need this id for later Update and Remove calls, which match on it.
            return dtDepartment.GlobalId;
        }
        public void Update(Department item)
        {
            tblDepartment dtDepartment = dbCDB.tblDepartment
                                      .Where(a => a.GlobalId == item.GlobalId)
                                      .SingleOrDefault();

            // An unknown GlobalId makes this a silent no-op. Only the name and the audit fields
            // change, never OrganizationId.
            if (dtDepartment != null)
            {
                dtDepartment.Department = item.DepartmentName.GetValue();

                dtDepartment.UpdatedDate = DateHelper.GetLocalTime("PST");
                dtDepartment.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }
        public void Remove(Department item)
        {
            tblDepartment dtDepartment = dbCDB.tblDepartment
                                      .Where(a => a.GlobalId == item.GlobalId)
                                      .SingleOrDefault();

            if (dtDepartment != null)
            {
                // This is a soft delete: the row stays in tblDepartment with IsDeleted set, and
                // whether reads still return it is up to the stored procedures.
                dtDepartment.IsDeleted = true;

                dtDepartment.UpdatedDate = DateHelper.GetLocalTime("PST");
                dtDepartment.UpdatedBy = item.UpdatedBy;

                dbCDB.SaveChanges();
            }
        }


    }
}
