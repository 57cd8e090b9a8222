/*
 * Checks organization, setting, employee and identity services and their data models against rows
 * put in by raw SQL or by the classes themselves. Each test takes a fresh organization id from
 * `Stack.NewOrgId`. Shared tables with no organization scope are searched for values that carry
 * that id. The checks cover soft-delete filtering, list order, trimming and defaults on write, and
 * the per-organization number seeds that advance on each read.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;

namespace BrideRen.Tests;

/// <summary>Jobs 3 and 5: organizations, outlets, admin records; employees, users and roles.</summary>
public class OrganizationTests
{
    /// <summary>
    /// Upper-case GUID text used as a GlobalId or identity user id.
    /// </summary>
    private static string NewGlobalId() => Guid.NewGuid().ToString().ToUpper();

    /// <summary>
    /// Starts the order number seed at 1000 and the employee code seed at 7. Every other seed is
    /// left unset.
    /// </summary>
    private static void AddOrganization(int org, string name, string globalId = null)
        => Stack.Sql("INSERT INTO tblOrganization (OrganizationId, Name, GlobalId, OrderNumberSeed, EmployeeCodeSeed) VALUES (@p0, @p1, @p2, 1000, 7)",
            org, name, globalId ?? NewGlobalId());

    [Fact]
    public async Task OrganizationAndSettingServicesReadOrganizationsStatsSeedsAndOutlets()
    {
        int org = Stack.NewOrgId();
        AddOrganization(org, "Bridal House " + org);
        Stack.Sql("INSERT INTO tblEmployee (OrganizationId, FirstName, GlobalId, IsDeleted) VALUES (@p0, 'Kept', UUID(), 0), (@p0, 'Gone', UUID(), 1)", org);
        Stack.Sql("INSERT INTO tblCustomer (OrganizationId, GlobalId, IsDeleted) VALUES (@p0, UUID(), 0), (@p0, UUID(), NULL)", org);
        Stack.Sql("INSERT INTO tblOutlet (OrganizationId, Name, GlobalId, IsDeleted) VALUES (@p0, 'Main', UUID(), 0), (@p0, 'Closed', UUID(), 1)", org);
        var organizations = new OrganizationService(Stack.Http());

        Assert.Contains(await organizations.GetOrganizationList(), o => o.OrganizationId == org && o.Name == "Bridal House " + org);
        Assert.Equal("Bridal House " + org, (await organizations.GetOrganization(org)).Name);
        var stats = await organizations.GetOrganizationStats(org);
        // The count is 1 employee because the deleted one is left out. Customers number 2, since a
        // null IsDeleted counts as not deleted.
        Assert.Equal("1 2 0", $"{stats.EmployeeCount} {stats.CustomerCount} {stats.OrderCount}");

        var first = await organizations.GetNextObjectSeed(new ObjectSeed { OrganizationId = org, ObjectName = "OrderNumber" });
        // The seed name is matched regardless of case. The second call returns 1001 because the
        // first call advanced the stored seed.
        var second = await organizations.GetNextObjectSeed(new ObjectSeed { OrganizationId = org, ObjectName = "ordernumber" });
        Assert.Equal("1000 1001", $"{first.SeedNumber} {second.SeedNumber}");
        Assert.Equal(org, second.OrganizationId);

        // The deleted 'Closed' outlet is left out.
        var outlet = Assert.Single(await new SettingService(Stack.Http()).GetOutletList(org));
        Assert.Equal("Main", outlet.Name);
    }

    [Fact]
    public void EachNextNumberAdvancesItsOwnSeedOfItsOwnOrganization()
    {
        int org = Stack.NewOrgId(), other = Stack.NewOrgId();
        string globalId = NewGlobalId();
        AddOrganization(org, "Seeds", globalId);
        AddOrganization(other, "Other");
        using var db = Stack.Db();
        var dm = new OrganizationDM(db);

        // Each call returns the current seed and stores the next value. An unset seed starts at 0,
        // and SKUs come back as text.
        Assert.Equal(new[] { "0", "1" }, new[] { dm.GetNextSku(org), dm.GetNextSku(org) });
        Assert.Equal(7, dm.GetNextEmployeeCode(org));
        Assert.Equal(1000, dm.GetNextOrderNumber(org));
        Assert.Equal((0, 0, 0, 0), (dm.GetNextReturnOrderNumber(org), dm.GetNextPurchaseOrderNumber(org), dm.GetNextCustomerCode(org), dm.GetNextSupplierCode(org)));
        // The other organization's seed is untouched by the calls above.
        Assert.Equal(1000, dm.GetNextOrderNumber(other));

        // A second context reads the rows as stored, not any instance the first context holds.
        using var fresh = Stack.Db();
        var stored = fresh.tblOrganization.Single(o => o.OrganizationId == org);
        // Every seed read once stands one above the value returned, and the SKU seed stands at 2
        // after two reads.
        Assert.Equal("2 8 1001 1 1 1 1", $"{stored.SkuSeed} {stored.EmployeeCodeSeed} {stored.OrderNumberSeed} {stored.ReturnOrderNumberSeed} {stored.PurchaseOrderNumberSeed} {stored.CustomerCodeSeed} {stored.SupplierCodeSeed}");
        Assert.Equal(org, dm.GetOrgIdForGlobalId(globalId));

        int missing = Stack.NewOrgId();
        // For an unknown organization, the SKU comes back as an empty string and the numeric seeds
        // as -1.
        Assert.Equal("", dm.GetNextSku(missing));
        Assert.Equal(-1, dm.GetNextCustomerCode(missing));
        Assert.Null(dm.GetByOrgId(missing));
        Assert.Null(new OrganizationStatsDM(db).GetByOrgId(missing));
        // An unknown GlobalId raises NullReferenceException instead of returning a value.
        Assert.Throws<NullReferenceException>(() => dm.GetOrgIdForGlobalId("NO-SUCH-ORGANIZATION"));
    }

    [Fact]
    public void OutletsAreReadInOrderAndUpdatedByOutletId()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        var dm = new OutletDM(db);
        // Returns null while the organization has no outlet.
        Assert.Null(dm.GetOutlet(org));

        Stack.Sql("INSERT INTO tblOutlet (OrganizationId, Name, GlobalId) VALUES (@p0, 'First', UUID()), (@p0, 'Second', UUID())", org);
        // Returns the first outlet in insert order, and the full list keeps that order.
        var first = dm.GetOutlet(org);
        Assert.Equal(new[] { "First", "Second" }, dm.GetAllByOrgId(org).Select(o => o.Name));

        // Only some fields are set. The name is stored trimmed, and a null city is stored as an
        // empty string.
        dm.Update(new Outlet { OutletId = first.OutletId, Name = " Front ", SalesTaxRate = 0.0825m, PhysicalStateCode = "CA", UpdatedBy = "test" });
        // An id that matches no outlet changes nothing and does not throw.
        dm.Update(new Outlet { OutletId = -1, Name = "Nowhere" });
        using var fresh = Stack.Db();
        var updated = new OutletDM(fresh).GetByGlobalId(first.GlobalId);
        Assert.Equal(("Front", "CA", "", "test"), (updated.Name, updated.PhysicalStateCode, updated.PhysicalCity, updated.UpdatedBy));
        // The rate keeps all four decimal places.
        Assert.Equal(0.0825m, updated.SalesTaxRate);
        Assert.Null(new OutletDM(fresh).GetByGlobalId("NO-SUCH-OUTLET"));
    }

    [Fact]
    public void OrganizationListsLeaveOutSoftDeletedRowsAndKeepTheirOrder()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        var announcements = new AnnouncementDM(db);
        // Add returns the new GlobalId, trims the title, and records UpdatedBy as CreatedBy.
        string kept = announcements.Add(new Announcement { OrganizationId = org, Title = " Sale ", Message = "Half off", UpdatedBy = "test" });
        string gone = announcements.Add(new Announcement { OrganizationId = org, Title = "Old", UpdatedBy = "test" });
        // Remove hides the row from the list. An unknown GlobalId does not throw.
        announcements.Remove(new Announcement { GlobalId = gone, UpdatedBy = "test" });
        announcements.Remove(new Announcement { GlobalId = "NO-SUCH-ANNOUNCEMENT" });
        var announcement = Assert.Single(announcements.GetAllByOrgId(org));
        Assert.Equal((kept, "Sale", "test"), (announcement.GlobalId, announcement.Title, announcement.CreatedBy));

        Stack.Sql("INSERT INTO tblAuthor (OrganizationId, AuthorName, IsDeleted) VALUES (@p0, 'Zoe', 0), (@p0, 'Amy', NULL), (@p0, 'Bob', 1)", org);
        // Names are sorted, a null IsDeleted counts as live, and the deleted author is left out.
        Assert.Equal(new[] { "Amy", "Zoe" }, new AuthorDM(db).GetAllByOrgId(org).Select(a => a.AuthorName));

        Stack.Sql("INSERT INTO tblSharedLink (OrganizationId, Name, Link, SortOrder, IsDeleted) VALUES (@p0, 'Unsorted', 'u', NULL, 0), (@p0, 'Second', 's', 2, 0), (@p0, 'First', 'f', 1, 0), (@p0, 'Removed', 'r', 0, 1)", org);
        // Rows are sorted by SortOrder with nulls last. The deleted row is dropped even though its
        // SortOrder 0 would sort first.
        Assert.Equal(new[] { "First", "Second", "Unsorted" }, new SharedLinkDM(db).GetAllByOrgId(org).Select(l => l.Name));
    }

    /// <summary>Admin records have no organization scope: each check looks only at the rows this test put in.</summary>
    [Fact]
    public void AdminRecordsJoinTheirOrderAndObjectTypeAndCountTheApplication()
    {
        int org = Stack.NewOrgId();
        string order = NewGlobalId(), message = "Order alert " + org;
        Stack.Sql("INSERT INTO tblOrder (OrganizationId, OrderNumber, GlobalId) VALUES (@p0, 1234, @p1)", org, order);
        // The alert takes the order's id through the insert's SELECT, so the admin list can join
        // back the order number and GlobalId.
        Stack.Sql("INSERT INTO tblAppAlert (AlertMessage, ObjectTypeId, OrderId, OrganizationId, IsDeleted) SELECT @p0, 3, OrderId, @p1, 0 FROM tblOrder WHERE GlobalId = @p2", message, org, order);
        Stack.Sql("INSERT INTO tblAppAlert (AlertMessage, OrganizationId, IsDeleted) VALUES ('Removed alert', @p0, 1)", org);
        Stack.Sql("INSERT INTO tblAppError (ErrorMessage, Url, HttpMethod) VALUES (@p0, '/api/x', 'GET')", "Error " + org);
        Stack.Sql("INSERT INTO tblAppLog (JobName, Duration, IsStep) VALUES (@p0, 1.5, NULL)", "Job " + org);
        Stack.Sql("INSERT INTO tblAppInfo (Name, Version) VALUES ('BrideRen', '7.0')");
        using var db = Stack.Db();

        // Only the live alert for this organization is expected. Its ObjectType name comes from
        // the joined object type row.
        var alert = Assert.Single(new AppAlertDM(db).GetAllByAdmin(), a => a.OrganizationId == org);
        Assert.Equal((message, "Customer", order), (alert.AlertMessage, alert.ObjectType, alert.OrderGlobalId));
        Assert.Equal(1234, alert.OrderNumber);
        Assert.Equal(message, new AppAlertDM(db).GetById((int)alert.AppAlertId).AlertMessage);
        Assert.Null(new AppAlertDM(db).GetById(-1));
        Assert.Contains(new AppErrorDM(db).GetAllByAdmin(), e => e.ErrorMessage == "Error " + org && e.HttpMethod == "GET");
        var log = Assert.Single(new AppLogDM(db).GetAllByAdmin(), l => l.JobName == "Job " + org);
        // A null IsStep is read back as 0.
        Assert.Equal(0, log.IsStep);
        Assert.Equal(1.5m, log.Duration);

        var info = new AppInfoDM(db).GetByAdmin();
        Assert.Equal(("BrideRen", "7.0"), (info.Name, info.Version));
        // OrderCount spans every organization, so at least the order inserted above is counted.
        Assert.True(info.OrderCount >= 1);
    }

    [Fact]
    public async Task EmployeeServiceWritesDepartmentsAndEmployeesWithCodesFromTheOrganization()
    {
        int org = Stack.NewOrgId();
        AddOrganization(org, "Staff");
        var employees = new EmployeeService(Stack.Http());

        // The department name is stored trimmed.
        var sales = await employees.CreateDepartment(new Department { DepartmentName = " Sales ", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Sales", sales.DepartmentName);
        sales.DepartmentName = "Bridal Sales";
        Assert.Equal("Bridal Sales", (await employees.UpdateDepartment(sales)).DepartmentName);

        var ann = await employees.CreateEmployee(new Employee { FirstName = "Ann", LastName = "Lee", DepartmentId = sales.DepartmentId, OrganizationId = org, UpdatedBy = "test" });
        // Bob keeps his own code. Department id -1 matches no department, and Bob comes back with
        // none.
        var bob = await employees.CreateEmployee(new Employee { FirstName = "Bob", EmployeeCode = "B-1", DepartmentId = -1, OrganizationId = org });
        // Ann was given no code, so she receives the organization's employee code seed 7 as text.
        // Her department name is joined in.
        Assert.Equal(("7", "Bridal Sales"), (ann.EmployeeCode, ann.DepartmentName));
        Assert.Equal("B-1", bob.EmployeeCode);
        Assert.Null(bob.DepartmentId);

        ann.Title = "Stylist";
        ann.EmployeeCode = null;
        var updated = await employees.UpdateEmployee(ann);
        // A null code is stored as an empty string on update.
        Assert.Equal(("Stylist", ""), (updated.Title, updated.EmployeeCode));
        // Bob has no department, so only Ann is counted.
        Assert.Equal(1, Assert.Single(await employees.GetDepartmentList(org)).EmployeeCount);

        // Delete returns the record, and the lists leave it out afterwards.
        Assert.Equal(bob.GlobalId, (await employees.DeleteEmployee(bob)).GlobalId);
        Assert.Equal(new[] { "Ann" }, (await employees.GetEmployeeList(org)).Select(e => e.FirstName));
        Assert.Equal(sales.GlobalId, (await employees.DeleteDepartment(sales)).GlobalId);
        Assert.Empty(await employees.GetDepartmentList(org));
    }

    [Fact]
    public async Task IdentityServiceReadsUsersAndAppUsers()
    {
        int org = Stack.NewOrgId();
        AddOrganization(org, "Identity " + org);
        string id = NewGlobalId(), email = $"user{org}@example.com";
        Stack.Sql("INSERT INTO AspNetUsers (Id, UserName, Email, PrimaryOrganizationId) VALUES (@p0, @p1, @p2, @p3)", id, "user" + org, email, org);
        // The role reuses the user's id as its own id, so one parameter fills both columns of the
        // link row.
        Stack.Sql("INSERT INTO AspNetRoles (Id, Name) VALUES (@p0, 'Admin')", id);
        Stack.Sql("INSERT INTO AspNetUserRoles (UserId, RoleId) VALUES (@p0, @p0)", id);
        Stack.Sql("INSERT INTO tblAppUser (OrganizationId, Email, FirstName, LastName, GlobalId, IsDeleted) VALUES (@p0, @p1, 'Ann', 'Lee', UUID(), 0)", org, email);
        var identity = new IdentityService(Stack.Http());

        var user = Assert.Single(await identity.GetUserList(), u => u.Id == id);
        // Roles come back as a name string, and the primary organization name is joined from its
        // id.
        Assert.Equal(("Admin", "Identity " + org), (user.Roles, user.PrimaryOrganizationName));
        // The app-user row holds only an email, yet the lookup by login name finds it.
        var appUser = await identity.GetAppUser(org, "user" + org);
        // DisplayName joins the first and last names, and UserInitial takes their first letters.
        Assert.Equal((email, "Ann Lee", "AL"), (appUser.Email, appUser.DisplayName, appUser.UserInitial));
        Assert.Equal(appUser.AppUserId, user.AppUserId);
    }

    [Fact]
    public void AppUsersAreFoundByEmailAndUsernameWithTheirRolesAndIdentityFailures()
    {
        int org = Stack.NewOrgId();
        string email = $"staff{org}@example.com", gone = NewGlobalId(), kept = NewGlobalId(), id = NewGlobalId();
        Stack.Sql("INSERT INTO tblAppUser (OrganizationId, Email, FirstName, GlobalId, ProfilePhotoUrl, IsDeleted) VALUES (@p0, @p1, 'Kept', @p2, 'k.png', 0), (@p0, 'old@example.com', 'Gone', @p3, 'g.png', 1), (@p0, 'norole@example.com', 'Plain', UUID(), NULL, 0)", org, email, kept, gone);
        Stack.Sql("INSERT INTO tblAppRole (AppRoleName, RoleName) VALUES (@p0, 'cashier'), (@p1, 'manager')", "Cashier " + org, "Manager " + org);
        // The cross join links the kept user to both of this test's roles.
        Stack.Sql("INSERT INTO tblAppUserRole (AppUserId, AppRoleId, IsDeleted) SELECT u.AppUserId, r.AppRoleId, 0 FROM tblAppUser u, tblAppRole r WHERE u.GlobalId = @p0 AND r.AppRoleName IN (@p1, @p2)", kept, "Cashier " + org, "Manager " + org);
        Stack.Sql("INSERT INTO AspNetUsers (Id, UserName, Email, AccessFailedCount) VALUES (@p0, @p1, @p1, 3)", id, email);
        using var db = Stack.Db();
        var dm = new AppUserDM(db);

        // The roles come back in name order.
        Assert.Equal(new[] { "Cashier " + org, "Manager " + org }, dm.GetRoles(org, email).Select(r => r.AppRoleName));
        Assert.False(dm.IsUserInRole(org, email, "Anything"));
        Assert.True(dm.IsUserInRole(org, email, "Manager " + org));
        Assert.False(dm.IsUserInRole(org, "norole@example.com", "Cashier"));
        // The same email under another organization has no roles.
        Assert.False(dm.IsUserInRole(Stack.NewOrgId(), email, "Cashier"));
        Assert.Equal("k.png", dm.GetProfilePhotoUrl(org, email));
        // The deleted user's photo is not returned.
        Assert.Null(dm.GetProfilePhotoUrl(org, "old@example.com"));
        Assert.Equal(new[] { "Kept", "Plain" }, dm.GetAllByOrgId(org).Select(u => u.FirstName));
        Assert.Equal($"Cashier {org}, Manager {org}", dm.GetByGlobalId(kept).Roles);
        // A lookup by GlobalId still finds the deleted user, and Roles joins role names with ", ".
        Assert.Equal("Gone", dm.GetByGlobalId(gone).FirstName);
        // The email serves as the username, and AccessFailedCount comes from the identity row.
        Assert.Equal(3, dm.GetByUsernameAndOrgId(email, org).AccessFailedCount);
        Assert.Null(dm.GetByUsernameAndOrgId("old@example.com", org));

        var users = new AspnetUserDM(db);
        Assert.Equal(email, users.GetByGlobalId(id).UserName);
        Assert.Contains(users.GetAllLoginFailure(), u => u.Id == id && u.AccessFailedCount == 3);
        // The failure list holds only users whose failed-access count is above zero.
        Assert.DoesNotContain(users.GetAllLoginFailure(), u => u.AccessFailedCount == 0);
    }
}
