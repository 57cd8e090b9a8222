/*
 * Tests customer handling at two levels: CustomerService calls made through the client from
 * Stack.Http, and the CustomerDM, CustomerParentChildDM and BusinessCardDM classes used directly
 * on a database context from Stack.Db. Each test takes an org id from Stack.NewOrgId, seeds any
 * rows it needs with Stack.Sql, and filters its list and count assertions by that id. The service
 * test chains create, update, read and delete calls on the objects each call returns. The
 * data-model tests read results back through a second context or check the stored row itself.
 */
using BrideRen.Data.DataModel;
using BrideRen.Models;
using BrideRen.Services;
using System.Net;

namespace BrideRen.Tests;

/// <summary>Job 4: customers, groups, parent/child links, contact methods, business cards and addresses.</summary>
public class CustomerTests
{
    [Fact]
    public async Task CustomerServiceWritesCustomersGroupsAndContactMethods()
    {
        int org = Stack.NewOrgId();
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, CustomerCodeSeed) VALUES (@p0, 1000)", org);
        var customers = new CustomerService(Stack.Http());

        // The name is sent with surrounding spaces, and the returned group shows it trimmed to
        // "Regulars".
        var group = await customers.CreateCustomerGroup(new CustomerGroup { CustomerGroupName = " Regulars ", OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("Regulars", group.CustomerGroupName);
        // A group with no name is sent through a client from Stack.Rejecting with BadRequest, and
        // CreateCustomerGroup must surface that as HttpRequestException rather than return a
        // group.
        await Assert.ThrowsAsync<HttpRequestException>(() => new CustomerService(Stack.Rejecting(HttpStatusCode.BadRequest, "{\"title\":\"CustomerGroupName is required\"}"))
            .CreateCustomerGroup(new CustomerGroup { OrganizationId = org }));
        // The returned customer carries both the code drawn from the seed and the name of the
        // group it joins.
        var created = await customers.CreateCustomer(new Customer { FirstName = "Ada", LastName = "Lovelace", DisplayName = "Ada Lovelace", Email = "ada@example.com", CustomerGroupId = group.CustomerGroupId, OrganizationId = org, UpdatedBy = "test" });
        Assert.Equal("1000", created.CustomerCode);
        Assert.Equal("Regulars", created.CustomerGroupName);

        created.CustomField1 = "Left-handed";
        created.Phone = "555-0100";
        // The update sends back the whole created object with two fields changed, and the
        // CustomerCode must survive as "1000".
        var updated = await customers.UpdateCustomer(created);
        Assert.Equal(("Left-handed", "555-0100", "1000"), (updated.CustomField1, updated.Phone, updated.CustomerCode));
        Assert.Equal(created.CustomerId, (await customers.GetCustomer(created.GlobalId)).CustomerId);
        // The customer can be read back by GlobalId, and the org's list must hold exactly this one
        // customer.
        Assert.Equal(created.GlobalId, Assert.Single(await customers.GetCustomerList(org)).GlobalId);

        group.CustomerGroupName = "VIP";
        Assert.Equal("VIP", (await customers.UpdateCustomerGroup(group)).CustomerGroupName);
        // The group list reports a CustomerCount of 1 because the customer created above belongs
        // to this group.
        Assert.Equal(1, Assert.Single(await customers.GetCustomerGroupList(org)).CustomerCount);

        var contact = await customers.CreateContactMethod(new ContactMethod { Label = "Mobile", ContactMethodName = "555-0199", CustomerId = created.CustomerId, OrganizationId = org, UpdatedBy = "test" });
        contact.ContactMethodName = "555-0142";
        Assert.Equal("555-0142", (await customers.UpdateContactMethod(contact)).ContactMethodName);
        Assert.Equal("Mobile", Assert.Single(await customers.GetContactMethodList((int)created.CustomerId)).Label);
        // Deleting returns the removed contact method, whose GlobalId matches the one sent, and
        // the customer's list is empty afterwards.
        Assert.Equal(contact.GlobalId, (await customers.DeleteContactMethod(contact)).GlobalId);
        Assert.Empty(await customers.GetContactMethodList((int)created.CustomerId));

        // A deleted group leaves the list, and its name leaves the customers still pointing at it.
        Assert.Equal(group.GlobalId, (await customers.DeleteCustomerGroup(group)).GlobalId);
        Assert.Empty(await customers.GetCustomerGroupList(org));
        var stillGrouped = await customers.GetCustomer(created.GlobalId);
        Assert.Equal(group.CustomerGroupId, stillGrouped.CustomerGroupId);
        Assert.Null(stillGrouped.CustomerGroupName);

        // The delete is sent with the updated copy, which shares the created customer's GlobalId.
        Assert.Equal(created.GlobalId, (await customers.DeleteCustomer(updated)).GlobalId);
        Assert.Empty(await customers.GetCustomerList(org));
    }

    [Fact]
    public async Task CustomerServiceListsLinksAddressesAndBusinessCards()
    {
        int org = Stack.NewOrgId();
        var customers = new CustomerService(Stack.Http());
        // This org has no tblOrganization row, and both customers are given their own codes.
        var parent = await customers.CreateCustomer(new Customer { DisplayName = "Parent Co", CustomerCode = "P1", OrganizationId = org });
        var child = await customers.CreateCustomer(new Customer { DisplayName = "Child Co", CustomerCode = "C1", OrganizationId = org });

        var link = await customers.CreateParentChild(new CustomerParentChild { ParentCustomerId = parent.CustomerId, ChildCustomerId = child.CustomerId, OrganizationId = org, UpdatedBy = "test" });
        // A single link appears from both sides: as a child under the parent and as a parent under
        // the child.
        Assert.Equal(child.GlobalId, Assert.Single(await customers.GetChildCustomerList((int)parent.CustomerId)).GlobalId);
        Assert.Equal(parent.GlobalId, Assert.Single(await customers.GetParentCustomerList((int)child.CustomerId)).GlobalId);
        // Only the link's GlobalId and UpdatedBy are sent, so the delete is matched by link id
        // alone.
        await customers.DeleteParentChild(new CustomerParentChild { CustomerParentChildGlobalId = link.CustomerParentChildGlobalId, UpdatedBy = "test" });
        Assert.Empty(await customers.GetChildCustomerList((int)parent.CustomerId));
        Assert.Empty(await customers.GetParentCustomerList((int)child.CustomerId));

        // The address is written through HomeService but listed through CustomerService by
        // customer GlobalId, so only the child sees it.
        await new HomeService(Stack.Http()).CreateAddress(new Address { Street = "1 Main St", CustomerId = child.CustomerId, OrganizationId = org });
        Assert.Equal("1 Main St", Assert.Single(await customers.GetAddressList(child.GlobalId)).Street);
        Assert.Empty(await customers.GetAddressList(parent.GlobalId));

        // Cards are files of the 'Business Card' type; the service keeps those with no supplier.
        Stack.Sql("INSERT INTO tblFileType (OrganizationId, FileType) VALUES (@p0, 'Business Card'), (@p0, 'Invoice')", org);
        // Four files are inserted, and each resolves its FileTypeId by type name within this org.
        // Only 'customer card' passes every rule: 'supplier card' has a SupplierId, 'invoice' has
        // the wrong type, and 'deleted card' has IsDeleted set.
        Stack.Sql(@"INSERT INTO tblFile (OrganizationId, Title, CustomerId, SupplierId, FileTypeId, GlobalId, IsDeleted)
            SELECT @p0, t.Title, t.CustomerId, t.SupplierId, ft.FileTypeId, UUID(), t.IsDeleted
            FROM (SELECT 'customer card' Title, @p1 CustomerId, NULL SupplierId, 'Business Card' FileType, 0 IsDeleted
                  UNION ALL SELECT 'supplier card', NULL, 9, 'Business Card', 0
                  UNION ALL SELECT 'invoice', @p1, NULL, 'Invoice', 0
                  UNION ALL SELECT 'deleted card', @p1, NULL, 'Business Card', 1) t
            JOIN tblFileType ft ON ft.OrganizationId = @p0 AND ft.FileType = t.FileType", org, child.CustomerId);
        Assert.Equal("customer card", Assert.Single(await customers.GetBusinssCardList(org)).Title);
    }

    [Fact]
    public void OnlyAddTakesACodeFromTheSeedAndQuickAddsFillTheDisplayName()
    {
        int org = Stack.NewOrgId();
        Stack.Sql("INSERT INTO tblOrganization (OrganizationId, CustomerCodeSeed) VALUES (@p0, 500)", org);
        using var db = Stack.Db();
        var dm = new CustomerDM(db);

        // With a seed of 500, the first two customers draw "500" and "501", and the seed ends at
        // 502.
        string first = dm.Add(new Customer { DisplayName = "First", OrganizationId = org });
        string second = dm.Add(new Customer { DisplayName = "Second", OrganizationId = org });
        // A customer that already has a CustomerCode keeps it and does not draw from the seed.
        string given = dm.Add(new Customer { DisplayName = "Given", CustomerCode = "", OrganizationId = org });
        // An org with no tblOrganization row gives the code "-1".
        string noOrg = dm.Add(new Customer { DisplayName = "Nowhere", OrganizationId = Stack.NewOrgId() });
        // The quick adds fill DisplayName from the one value given. The phone is stored trimmed,
        // and the name also goes into FirstName. None of them gets a code or moves the seed.
        string phone = dm.AddByPhone(new Customer { Phone = " 555-0101 ", OrganizationId = org });
        string name = dm.AddByCustomerName(new Customer { CustomerName = "Grace Hopper", OrganizationId = org });
        string email = dm.AddByEmail(new Customer { Email = "alan@example.com", OrganizationId = org });

        // A second context reads back what was saved, not the entities still tracked by db.
        using var fresh = Stack.Db();
        var read = new CustomerDM(fresh);
        Assert.Equal(new[] { "500", "501", "", "-1" }, new[] { first, second, given, noOrg }.Select(g => read.GetByGlobalId(g).CustomerCode));
        Assert.Equal((long?)502, fresh.tblOrganization.Single(o => o.OrganizationId == org).CustomerCodeSeed);
        var quick = new[] { phone, name, email }.Select(read.GetByGlobalId).ToList();
        Assert.Equal(new[] { "555-0101", "Grace Hopper", "alan@example.com" }, quick.Select(c => c.DisplayName));
        Assert.Equal(("555-0101", "Grace Hopper", "alan@example.com"), (quick[0].Phone, quick[1].FirstName, quick[2].Email));
        Assert.All(quick, c => Assert.Null(c.CustomerCode));
        // Six customers belong to this org: the three plain adds and the three quick adds. The
        // "Nowhere" customer is in another org.
        Assert.Equal(6, read.GetAllByOrgId(org).Count);
    }

    [Fact]
    public void DuplicatesShareANameEmailOrPhoneWithAnotherLiveCustomer()
    {
        int org = Stack.NewOrgId();
        // Rows a and b share a name that differs only in case, and rows c and d share an email
        // that differs only in case. Row e shares d's phone. Rows f and g share only blank email
        // and phone, and are not duplicates. Fay's other rows are either deleted (i) or in another
        // org (j), so row h has no live match.
        Stack.Sql(@"INSERT INTO tblCustomer (OrganizationId, DisplayName, Email, Phone, CustomerCode, IsDeleted, GlobalId) VALUES
            (@p0, 'Ann Lee', 'ann@example.com', '', 'a', 0, UUID()), (@p0, 'ANN LEE', '', '', 'b', 0, UUID()),
            (@p0, 'Bo', 'bo@example.com', '', 'c', 0, UUID()), (@p0, 'Bob', 'BO@example.com', '555', 'd', 0, UUID()),
            (@p0, 'Cy', '', '555', 'e', 0, UUID()), (@p0, 'Di', '', '', 'f', 0, UUID()), (@p0, 'Ed', '', '', 'g', 0, UUID()),
            (@p0, 'Fay', 'fay@example.com', '', 'h', 0, UUID()), (@p0, 'Fay', '', '', 'i', 1, UUID()), (@p1, 'Fay', '', '', 'j', 0, UUID())",
            org, Stack.NewOrgId());
        using var db = Stack.Db();

        var codes = new CustomerDM(db).GetDuplicateByOrgId(org).Select(c => c.CustomerCode).OrderBy(c => c);
        Assert.Equal(new[] { "a", "b", "c", "d", "e" }, codes);
    }

    [Fact]
    public void ParentChildListsShowEachLiveLinkOnceAndRemoveMatchesTheLinkId()
    {
        int org = Stack.NewOrgId();
        using var db = Stack.Db();
        var customers = new CustomerDM(db);
        // Maps a customer GlobalId to its CustomerId, because the link rows take ids.
        long Id(string globalId) => db.tblCustomer.Single(c => c.GlobalId == globalId).CustomerId;
        string parent = customers.AddByCustomerName(new Customer { CustomerName = "Parent", OrganizationId = org });
        string twice = customers.AddByCustomerName(new Customer { CustomerName = "Twice", OrganizationId = org });
        string gone = customers.AddByCustomerName(new Customer { CustomerName = "Gone", OrganizationId = org });
        var dm = new CustomerParentChildDM(db);
        string firstLink = dm.Add(new CustomerParentChild { ParentCustomerId = Id(parent), ChildCustomerId = Id(twice), OrganizationId = org });
        // The same parent and child are linked twice, so that two separate link ids exist for one
        // pair.
        string secondLink = dm.Add(new CustomerParentChild { ParentCustomerId = Id(parent), ChildCustomerId = Id(twice), OrganizationId = org });
        dm.Add(new CustomerParentChild { ParentCustomerId = Id(parent), ChildCustomerId = Id(gone), OrganizationId = org });
        // Removing "Gone" leaves its link row in place, but the child list no longer shows it.
        customers.Remove(new Customer { GlobalId = gone });

        // The customer's own GlobalId is not a link id: nothing is removed.
        dm.Remove(new CustomerParentChild { CustomerParentChildGlobalId = twice });
        using (var read = Stack.Db())
            Assert.Equal(twice, Assert.Single(new CustomerParentChildDM(read).GetChildAllByCustomerId((int)Id(parent))).GlobalId);

        // With one of the two links removed the pair is still linked; with both, it is not.
        dm.Remove(new CustomerParentChild { CustomerParentChildGlobalId = firstLink });
        using (var read = Stack.Db())
            Assert.Equal(parent, Assert.Single(new CustomerParentChildDM(read).GetParentAllByCustomerId((int)Id(twice))).GlobalId);
        dm.Remove(new CustomerParentChild { CustomerParentChildGlobalId = secondLink });
        using (var read = Stack.Db())
            Assert.Empty(new CustomerParentChildDM(read).GetParentAllByCustomerId((int)Id(twice)));
    }

    [Fact]
    public void BusinessCardRemoveSoftDeletesTheFileRow()
    {
        int org = Stack.NewOrgId();
        // Upper-case GUID strings serve as GlobalIds so the test can look these rows up later.
        string card = Guid.NewGuid().ToString().ToUpper(), invoice = Guid.NewGuid().ToString().ToUpper();
        Stack.Sql("INSERT INTO tblFileType (OrganizationId, FileType) VALUES (@p0, 'Business Card'), (@p0, 'Invoice')", org);
        // One file is inserted per type, titled with the type name. The IF gives the Business Card
        // row the card id and the Invoice row the invoice id.
        Stack.Sql(@"INSERT INTO tblFile (OrganizationId, Title, FileTypeId, GlobalId, IsDeleted)
            SELECT @p0, FileType, FileTypeId, IF(FileType = 'Invoice', @p2, @p1), 0 FROM tblFileType WHERE OrganizationId = @p0", org, card, invoice);
        using var db = Stack.Db();
        var dm = new BusinessCardDM(db);
        // GetByGlobalId finds only Business Card files, so the invoice id returns null.
        Assert.Null(dm.GetByGlobalId(invoice));

        dm.Remove(new BusinessCard { GlobalId = card, UpdatedBy = "test" });

        Assert.Empty(dm.GetAllByOrgId(org));
        // The row still exists with IsDeleted set, so the remove is a soft delete.
        Assert.True(db.tblFile.Single(f => f.GlobalId == card).IsDeleted);
        // GetByGlobalId still returns the removed card, along with the UpdatedBy written by
        // Remove.
        Assert.Equal("test", dm.GetByGlobalId(card).UpdatedBy);
    }
}
