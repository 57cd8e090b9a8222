/*
 * Tests the home-level pieces: address writes and the alert list through HomeService over
 * Stack.Http, plus AddressDM, IsoCountryDM and IsoStateDM used directly on a context from
 * Stack.Db. Address tests run one address through create, update and delete, and check that
 * removal only flags the row. The reference-list test starts from empty shared tables, fills them
 * with Stack.Sql, and checks that each list reflects the inserted rows and their filters.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;

namespace BrideRen.Tests;

/// <summary>Job 2: reference lists, alerts and addresses.</summary>
public class HomeTests
{
    [Fact]
    public async Task HomeServiceWritesAddressesAndReadsLists()
    {
        int org = Stack.NewOrgId();
        Stack.Sql("INSERT INTO tblAlert (OrganizationId, AlertCategory, AlertMessage, GlobalId) VALUES (@p0, 'Inventory', 'Low stock', UUID())", org);
        var home = new HomeService(Stack.Http());

        // The label is sent with spaces and comes back trimmed. IsBillingAddress is never set and
        // comes back false.
        var created = await home.CreateAddress(new Address { Label = " Home ", Street = "1 Main St", City = "Springfield", StateCode = "CA", CountryCode = "US", OrganizationId = org, IsShippingAddress = true, UpdatedBy = "test" });
        Assert.Equal("Home", created.Label);
        Assert.True(created.IsShippingAddress);
        Assert.False(created.IsBillingAddress);

        created.City = "Shelbyville";
        var updated = await home.UpdateAddress(created);
        Assert.Equal("Shelbyville", updated.City);
        // The update keeps the same AddressId, so it changes the row in place rather than adding
        // one.
        Assert.Equal(created.AddressId, updated.AddressId);

        var deleted = await home.DeleteAddress(updated);
        Assert.Equal(created.GlobalId, deleted.GlobalId);

        // Only the alert inserted for this org is listed.
        var alert = Assert.Single(await home.GetAlertList(org));
        Assert.Equal("Low stock", alert.AlertMessage);
    }

    [Fact]
    public void AddressListsLeaveOutSoftDeletedAddresses()
    {
        int org = Stack.NewOrgId();
        string customer = Guid.NewGuid().ToString().ToUpper();
        // The customer row gets a known upper-case GlobalId so its addresses can be listed by that
        // id.
        Stack.Sql("INSERT INTO tblCustomer (OrganizationId, GlobalId, IsDeleted) VALUES (@p0, @p1, 0)", org, customer);
        using var db = Stack.Db();
        long customerId = db.tblCustomer.Single(c => c.GlobalId == customer).CustomerId;
        var dm = new AddressDM(db);
        string kept = dm.Add(new Address { Street = "1 First St", CustomerId = customerId, OrganizationId = org });
        string gone = dm.Add(new Address { Street = "2 Second St", CustomerId = customerId, OrganizationId = org });

        dm.Remove(new Address { GlobalId = gone, UpdatedBy = "test" });

        // The soft-deleted address drops out of the customer's list even though its row remains,
        // as checked below.
        Assert.Equal(new[] { kept }, dm.GetAllByCustomerGlobalId(customer).Select(a => a.GlobalId));
        Assert.True(db.tblAddress.Single(a => a.GlobalId == gone).IsDeleted);
        // Reading one address also fills in the owning customer's GlobalId.
        Assert.Equal(customer, dm.GetByGlobalId(kept).CustomerGlobalId);
        // Removing an unknown GlobalId must not throw; the test fails only if it does.
        dm.Remove(new Address { GlobalId = "NO-SUCH-ADDRESS" });
    }

    [Fact]
    public void AddressFlagsDefaultToFalseAndFollowEachUpdate()
    {
        using var db = Stack.Db();
        var dm = new AddressDM(db);
        string id = dm.Add(new Address { Street = "3 Third St", OrganizationId = Stack.NewOrgId() });
        Assert.False(dm.GetByGlobalId(id).IsBillingAddress);

        // Sending a null IsShippingAddress on update stores false, as the fresh read below shows.
        dm.Update(new Address { GlobalId = id, Street = "3 Third St", IsBillingAddress = true, IsShippingAddress = null });
        using var fresh = Stack.Db();
        var row = new AddressDM(fresh).GetByGlobalId(id);
        Assert.True(row.IsBillingAddress);
        Assert.False(row.IsShippingAddress);
    }

    /// <summary>The only test that touches the reference tables, which are the same for every organization.</summary>
    [Fact]
    public async Task ReferenceListsAreEmptyUntilTheTablesHoldRows()
    {
        var home = new HomeService(Stack.Http());
        using var empty = Stack.Db();
        // With the table empty, the data model returns null while the service returns an empty
        // list.
        Assert.Null(new IsoCountryDM(empty).GetISOCountryByAll());
        Assert.Empty(await home.GetIsoCountry());
        Assert.Empty(await home.GetLabelType());

        Stack.Sql("INSERT INTO tblISOCountry (CountryName, Country2Code) VALUES ('United States', 'US')");
        Stack.Sql("INSERT INTO tblISOState (StateName, State2Code, Country2Code) VALUES ('California', 'CA', 'US'), ('Ontario', 'ON', 'CA')");
        Stack.Sql("INSERT INTO tblBillingPeriod (BillingPeriod) VALUES ('Monthly')");
        // The inactive 'Retired' label type is left out of GetLabelType.
        Stack.Sql("INSERT INTO tblLabelType (LabelType, IsActive) VALUES ('Shelf', 1), ('Retired', 0)");
        Assert.Equal("United States", Assert.Single(await home.GetIsoCountry()).CountryName);
        // GetIsoState returns states from every country, here one for US and one for CA.
        Assert.Equal(2, (await home.GetIsoState()).Count());
        Assert.Equal("Monthly", Assert.Single(await home.GetBillingPeriod()).BillingPeriodName);
        Assert.Equal(new[] { "Shelf" }, (await home.GetLabelType()).Select(l => l.LabelTypeName));

        using var db = Stack.Db();
        Assert.Contains(new IsoStateDM(db).GetByCountryCode("US"), s => s.StateCode == "CA" && s.StateName == "California");
        // An unknown country code gives an empty list, not null.
        Assert.Empty(new IsoStateDM(db).GetByCountryCode("ZZ"));
    }
}
