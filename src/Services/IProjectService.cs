/*
 * Declares asynchronous reads and writes for projects, activities, activity types and project
 * stakeholders. Projects, activity types, stakeholders and activities each have a list with
 * create, update and delete; activities add list lookups by organization, supplier, project,
 * customer and employee id. Marking an activity completed takes the whole Activity body and
 * returns a string rather than the Activity.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IProjectService
    {
        Task<IEnumerable<BrideRen.Models.Project>> GetProjectList(int OrganizationId);
        Task<BrideRen.Models.Project> CreateProject(BrideRen.Models.Project item);
        Task<BrideRen.Models.Project> UpdateProject(BrideRen.Models.Project item);
        Task<BrideRen.Models.Project> DeleteProject(BrideRen.Models.Project item);
        /// <summary>
        /// Named OrgId here, where the other organization-keyed methods use OrganizationId; both
        /// are int.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.Activity>> GetActivityList(int OrgId);
        Task<IEnumerable<BrideRen.Models.Activity>> GetActivityListForSupplier(int SupplierId);
        Task<IEnumerable<BrideRen.Models.Activity>> GetActivityListForProject(int ProjectId);
        Task<IEnumerable<BrideRen.Models.Activity>> GetActivityListForCustomer(int CustomerId);
        Task<IEnumerable<BrideRen.Models.Activity>> GetActivityListForEmployee(int EmployeeId);
        Task<IEnumerable<BrideRen.Models.ActivityType>> GetActivityTypeList(int OrganizationId);
        Task<BrideRen.Models.ActivityType> CreateActivityType(BrideRen.Models.ActivityType item);
        Task<BrideRen.Models.ActivityType> UpdateActivityType(BrideRen.Models.ActivityType item);
        Task<BrideRen.Models.ActivityType> DeleteActivityType(BrideRen.Models.ActivityType item);
        Task<BrideRen.Models.Activity> CreateActivity(BrideRen.Models.Activity item);
        Task<BrideRen.Models.Activity> UpdateActivity(BrideRen.Models.Activity item);
        Task<BrideRen.Models.Activity> DeleteActivity(BrideRen.Models.Activity item);
        /// <summary>
        /// Stakeholders are listed by project id, not by organization id.
        /// </summary>
        Task<IEnumerable<BrideRen.Models.ProjectStakeholder>> GetProjectStakeholderList(int ProjectId);
        Task<BrideRen.Models.ProjectStakeholder> CreateProjectStakeholder(BrideRen.Models.ProjectStakeholder item);
        Task<BrideRen.Models.ProjectStakeholder> UpdateProjectStakeholder(BrideRen.Models.ProjectStakeholder item);
        Task<BrideRen.Models.ProjectStakeholder> DeleteProjectStakeholder(BrideRen.Models.ProjectStakeholder item);
        /// <summary>
        /// Returns a String result, unlike UpdateActivity, which returns the Activity itself.
        /// </summary>
        Task<String> MarkActivityAsCompleted(BrideRen.Models.Activity Body);
    }
}
