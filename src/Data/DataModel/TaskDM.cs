/*
 * Loads an organization's project tasks by running a stored procedure with the organization id as
 * a SQL parameter. The rows are materialized into ProjectTask models through the dsProjectTask
 * query set.
 */
using BrideRen.Data.Table;
using BrideRen.Helpers;
using BrideRen.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace BrideRen.Data.DataModel
{
    public class TaskDM : BaseDM
    {
        public TaskDM(CDBDataContext context)
            : base(context)
        {
        }

        public List<ProjectTask> GetAllByOrgId(int pOrgId)
        {
            SqlParameter paramOrganizationId = new SqlParameter("@OrganizationId", pOrgId);

            return (dbCDB.dsProjectTask.FromSqlRaw(@"exec pr_SELECT_TaskAllByOrgId @OrganizationId", paramOrganizationId).ToList());
        }
    }
}
