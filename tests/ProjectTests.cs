using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Tests;

/// <summary>Job 9: projects and activities.</summary>
public class ProjectTests
{
    /// <summary>Puts a row in with a new GlobalId (@p1) and answers its id.</summary>
    private static long Insert(string table, string sql, int org)
    {
        // The GlobalId is made here so the new row can be found again without knowing its
        // auto-assigned id; it is bound as @p1, after org as @p0.
        string globalId = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql(sql, org, globalId);
        using var db = Stack.Db();
        // The id column and table come from the name, e.g. "Employee" gives SELECT EmployeeId AS
        // Value FROM tblEmployee; Value is the column name EF Core reads when SqlQueryRaw maps to
        // a scalar type.
        return db.Database.SqlQueryRaw<long>($"SELECT {table}Id AS Value FROM tbl{table} WHERE GlobalId = @p0", globalId).AsEnumerable().First();
    }

    [Fact]
    public async Task ProjectServiceWritesProjectsStakeholdersAndActivities()
    {
        int org = Stack.NewOrgId();
        long employee = Insert("Employee", "INSERT INTO tblEmployee (OrganizationId, FirstName, LastName, GlobalId) VALUES (@p0, 'Ann', '', @p1)", org);
        long customer = Insert("Customer", "INSERT INTO tblCustomer (OrganizationId, FirstName, LastName, GlobalId) VALUES (@p0, 'Bo', 'Chan', @p1)", org);
        long supplier = Insert("Supplier", "INSERT INTO tblSupplier (OrganizationId, Name, GlobalId) VALUES (@p0, 'Acme', @p1)", org);
        var service = new ProjectService(Stack.Http());

        var project = await service.CreateProject(new Project { Name = " Fit-out ", StartDate = new DateTime(2025, 5, 1), OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Fit-out", project.Name);
        project.ProjectCode = "P-7";
        Assert.Equal("P-7", (await service.UpdateProject(project)).ProjectCode);

        var stakeholder = await service.CreateProjectStakeholder(new ProjectStakeholder { ProjectId = project.ProjectId, EmployeeId = employee, CustomerId = customer, Role = "Lead", OrganizationId = org });
        // The employee was inserted with an empty LastName, so its name reads as plain "Ann",
        // while the customer's joins first and last name.
        Assert.Equal(("Ann", "Bo Chan"), (stakeholder.EmployeeName, stakeholder.CustomerName));
        stakeholder.Role = "Owner";
        Assert.Equal("Owner", (await service.UpdateProjectStakeholder(stakeholder)).Role);
        Assert.Equal("Owner", Assert.Single(await service.GetProjectStakeholderList((int)project.ProjectId)).Role);

        var type = await service.CreateActivityType(new ActivityType { ActivityTypeName = "Call", OrganizationId = org });
        type.ActivityTypeName = "Phone call";
        Assert.Equal("Phone call", (await service.UpdateActivityType(type)).ActivityTypeName);

        // IsFullDay is set with a 10:00 start, so the start comes back as the bare date; the
        // result also carries the type's updated name and the employee's and customer's names.
        var activity = await service.CreateActivity(new Activity
        {
            Name = "Kick-off", IsFullDay = true, StartDateTime = new DateTime(2025, 5, 6, 10, 0, 0), EndDateTime = new DateTime(2025, 5, 6, 11, 0, 0),
            ActivityTypeId = type.ActivityTypeId, ProjectId = project.ProjectId, SupplierId = supplier, CustomerId = customer, AssignedTo = employee, OrganizationId = org
        });
        Assert.Equal((new DateTime(2025, 5, 6), "Phone call", "Ann", "Bo Chan"), (activity.StartDateTime.Value, activity.ActivityType, activity.AssignedToName, activity.CustomerName));
        activity.Note = "bring plans";
        Assert.Equal("bring plans", (await service.UpdateActivity(activity)).Note);

        Assert.Contains("\"isCompleted\":true", await service.MarkActivityAsCompleted(activity));
        // All five list calls start when the array is built, before the first is awaited. Each
        // must return only this completed activity with its updated note.
        foreach (var list in new[] { service.GetActivityList(org), service.GetActivityListForSupplier((int)supplier), service.GetActivityListForProject((int)project.ProjectId),
                                     service.GetActivityListForCustomer((int)customer), service.GetActivityListForEmployee((int)employee) })
        {
            var row = Assert.Single(await list);
            Assert.Equal((activity.GlobalId, true, "bring plans"), (row.GlobalId, row.IsCompleted.Value, row.Note));
        }
        var listed = Assert.Single(await service.GetProjectList(org));
        Assert.Equal((1, 1), (listed.ActivityCount.Value, listed.StakeholderCount.Value));
        Assert.Equal(1, Assert.Single(await service.GetActivityTypeList(org)).ActivityCount);

        Assert.Equal(activity.GlobalId, (await service.DeleteActivity(activity)).GlobalId);
        Assert.Empty(await service.GetActivityList(org));
        await service.DeleteActivityType(type);
        await service.DeleteProjectStakeholder(stakeholder);
        await service.DeleteProject(project);
        Assert.Empty(await service.GetActivityTypeList(org));
        Assert.Empty(await service.GetProjectStakeholderList((int)project.ProjectId));
        Assert.Empty(await service.GetProjectList(org));
    }

    [Fact]
    public void ActivityUpdateOverwritesEveryFieldAndFullDayDropsTheTimes()
    {
        int org = Stack.NewOrgId();
        long employee = Insert("Employee", "INSERT INTO tblEmployee (OrganizationId, FirstName, GlobalId) VALUES (@p0, 'Ann', @p1)", org);
        using var db = Stack.Db();
        var dm = new ActivityDM(db);
        var start = new DateTime(2025, 8, 9, 14, 15, 0);
        string id = dm.Add(new Activity { Name = "Visit", StartDateTime = start, IsFullDay = false, AssignedTo = employee, Link = "x", OrganizationId = org });
        Assert.Equal(start, dm.GetByGlobalId(id).StartDateTime);

        // The update carries only GlobalId, Name, start and IsFullDay, so every other field is
        // overwritten: AssignedTo becomes null, Link an empty string, and full day drops 14:15
        // from the start.
        dm.Update(new Activity { GlobalId = id, Name = "Visit", StartDateTime = start, IsFullDay = true });
        // A new context is used, so the row comes from the database and not from the entity
        // tracked by dm's context.
        var row = new ActivityDM(Stack.Db()).GetByGlobalId(id);
        Assert.Equal(new DateTime(2025, 8, 9), row.StartDateTime);
        Assert.Null(row.AssignedTo);
        Assert.Equal("", row.Link);
        Assert.Empty(dm.GetAllByEmployeeId((int)employee));

        string gone = dm.Add(new Activity { Name = "Gone", OrganizationId = org });
        // Remove gets only the GlobalId. The activity leaves the organization list yet is still
        // found by GlobalId, so the row stays stored.
        dm.Remove(new Activity { GlobalId = gone });
        Assert.Equal(new[] { id }, dm.GetAllByOrgId(org).Select(a => a.GlobalId));
        Assert.NotNull(dm.GetByGlobalId(gone));
    }

    [Fact]
    public void TaskListKeepsTheOrganizationsOpenTasksInSortOrder()
    {
        int org = Stack.NewOrgId();
        // Rows have IsDeleted 0, NULL and 1, plus one for another organization. The list keeps 0
        // and NULL, drops the other two, and sorts by SortOrder, so First (1) precedes Second (2).
        Stack.Sql("INSERT INTO tblTask (OrganizationId, Name, SortOrder, IsDeleted, GlobalId) VALUES (@p0, 'Second', 2, 0, UUID()), (@p0, 'First', 1, NULL, UUID()), (@p0, 'Deleted', 0, 1, UUID()), (@p1, 'Other', 0, 0, UUID())",
            org, Stack.NewOrgId());
        using var db = Stack.Db();
        Assert.Equal(new[] { "First", "Second" }, new TaskDM(db).GetAllByOrgId(org).Select(t => t.Name));
    }
}
