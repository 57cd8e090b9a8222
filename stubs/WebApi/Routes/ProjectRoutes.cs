/*
 * Maps project, stakeholder, activity and activity-type routes onto data-model classes. Each write
 * returns the row re-read by GlobalId, using Add's result on POST and the body's GlobalId on PUT
 * and DELETE. The activity list switches on the lowercased type and falls back to the
 * organization's activities. The completion call sets IsCompleted before Update writes the
 * activity.
 */
using BrideRen.Data;
using BrideRen.Data.DataModel;
using BrideRen.Models;
using Microsoft.AspNetCore.Mvc;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    /// <summary>ProjectService: projects, stakeholders, activities and activity types.</summary>
    public static void MapProject(WebApplication app)
    {
        app.MapGet("/api/project", (int id, CDBDataContext db) => new ProjectDM(db).GetAllByOrgId(id));
        app.MapPost("/api/Project", (Project item, CDBDataContext db) =>
        {
            var dm = new ProjectDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Project", (Project item, CDBDataContext db) =>
        {
            var dm = new ProjectDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Project", ([FromBody] Project item, CDBDataContext db) =>
        {
            var dm = new ProjectDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/projectstakeholder/{ProjectId}", (int ProjectId, CDBDataContext db) =>
            new ProjectStakeholderDM(db).GetAllByProjectId(ProjectId));
        app.MapPost("/api/projectstakeholder", (ProjectStakeholder item, CDBDataContext db) =>
        {
            var dm = new ProjectStakeholderDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/projectstakeholder", (ProjectStakeholder item, CDBDataContext db) =>
        {
            var dm = new ProjectStakeholderDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/projectstakeholder", ([FromBody] ProjectStakeholder item, CDBDataContext db) =>
        {
            var dm = new ProjectStakeholderDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/activity", (int id, string type, CDBDataContext db) =>
        {
            var dm = new ActivityDM(db);
            return type.ToLowerInvariant() switch
            {
                "supplier" => dm.GetAllBySupplierId(id),
                "project" => dm.GetAllByProjectId(id),
                "customer" => dm.GetAllByCustomerId(id),
                "employee" => dm.GetAllByEmployeeId(id),
                _ => dm.GetAllByOrgId(id),
            };
        });
        app.MapPost("/api/Activity", (Activity item, CDBDataContext db) =>
        {
            var dm = new ActivityDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/Activity", (Activity item, CDBDataContext db) =>
        {
            var dm = new ActivityDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/Activity", ([FromBody] Activity item, CDBDataContext db) =>
        {
            var dm = new ActivityDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        // Function app: ActivityDM.Update writes every field of the (full) activity sent, marked completed.
        app.MapPost("/api/htUpdateMarkCompletedForActivity", (Activity item, CDBDataContext db) =>
        {
            var dm = new ActivityDM(db);
            item.IsCompleted = true;
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });

        app.MapGet("/api/activitytype", (int id, CDBDataContext db) => new ActivityTypeDM(db).GetAllByOrgId(id));
        app.MapPost("/api/ActivityType", (ActivityType item, CDBDataContext db) =>
        {
            var dm = new ActivityTypeDM(db);
            return dm.GetByGlobalId(dm.Add(item));
        });
        app.MapPut("/api/ActivityType", (ActivityType item, CDBDataContext db) =>
        {
            var dm = new ActivityTypeDM(db);
            dm.Update(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
        app.MapDelete("/api/ActivityType", ([FromBody] ActivityType item, CDBDataContext db) =>
        {
            var dm = new ActivityTypeDM(db);
            dm.Remove(item);
            return dm.GetByGlobalId(item.GlobalId);
        });
    }
}
