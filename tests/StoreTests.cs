using BrideRen.Data.DataModel;
using BrideRen.Helpers;
using BrideRen.Models;
using BrideRen.Services;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace BrideRen.Tests;

/// <summary>Jobs 14, 15 and 16: the store front; app logs and e-mail; the caller's address.</summary>
public class StoreTests
{
    /// <summary>A store (an organization marked IsStore) with a default outlet, a store category,
    /// two shown categories, a hidden one, and three products of which two are shown.</summary>
    private static (int org, string uri, long category) PutStore(bool productionReady = true)
    {
        int org = Stack.NewOrgId();
        // Putting the org id into the URI name keeps each store's name distinct across tests.
        string uri = "corner shop" + org;
        Stack.Sql("INSERT INTO tblStoreCategory (StoreCategory) VALUES (@p0)", "Books " + org);
        using var db = Stack.Db();
        // The category's id is read back as the highest StoreCategoryId, the row just inserted.
        long category = db.Database.SqlQueryRaw<long>("SELECT MAX(StoreCategoryId) AS Value FROM tblStoreCategory").Single();
        // The outlet goes in first, so the organization insert can take its id as DefaultOutletId
        // through MAX(OutletId).
        Stack.Sql("INSERT INTO tblOutlet (OrganizationId, PhysicalCity, IsDeleted) VALUES (@p0, 'Springfield', 0)", org);
        Stack.Sql(@"INSERT INTO tblOrganization (OrganizationId, Name, IsStore, IsProductionReady, StoreUriName, StoreCategoryId, DefaultOutletId, IsDeleted)
            SELECT @p0, @p1, 1, @p2, @p3, @p4, MAX(OutletId), 0 FROM tblOutlet WHERE OrganizationId = @p0", org, "Store " + org, productionReady, uri, category);
        // SortOrder puts Atlases (1) before Novels (2), the order the category list is checked in.
        // Hidden is not shown in the store.
        Stack.Sql(@"INSERT INTO tblItemProductType (OrganizationId, ProductType, IsStoreDisplay, SortOrder, IsTopLevel, IsDeleted, GlobalId) VALUES
            (@p0, 'Novels', 1, 2, 1, 0, UUID()), (@p0, 'Atlases', 1, 1, 1, 0, UUID()), (@p0, 'Hidden', 0, 0, 1, 0, UUID())", org);
        // Only Moby Dick and World Atlas are shown, giving a product count of 2, and only Moby
        // Dick is featured. Back Room is itself not shown and sits in the hidden category.
        Stack.Sql(@"INSERT INTO tblItem (OrganizationId, Name, SearchKeyword, ItemProductTypeId, IsStoreDisplay, IsFeatured, SortOrder, IsDeleted, GlobalId)
            SELECT @p0, 'Moby Dick', 'whale', ItemProductTypeId, 1, 1, 0, 0, UUID() FROM tblItemProductType WHERE OrganizationId = @p0 AND ProductType = 'Novels'
            UNION ALL SELECT @p0, 'World Atlas', 'maps', ItemProductTypeId, 1, 0, 0, 0, UUID() FROM tblItemProductType WHERE OrganizationId = @p0 AND ProductType = 'Atlases'
            UNION ALL SELECT @p0, 'Back Room', '', ItemProductTypeId, 0, 0, 0, 0, UUID() FROM tblItemProductType WHERE OrganizationId = @p0 AND ProductType = 'Hidden'", org);
        return (org, uri, category);
    }

    [Fact]
    public async Task StoreServiceShowsAStoreWithItsCategoriesAndProducts()
    {
        var (org, uri, category) = PutStore();
        var store = new StoreService(Stack.Http());

        Assert.Contains(await store.GetStoreList(), s => s.StoreUriName == uri);
        Assert.Equal(1, (await store.GetStoreCategoryList()).Single(c => c.StoreCategoryId == category).StoreCount);
        var withChild = await store.GetStoreWithChild(uri);
        Assert.Equal(org, withChild.StoreId);
        Assert.Equal("Springfield", withChild.PhysicalCity);
        Assert.Equal(2, withChild.StoreProductCount);
        Assert.Equal(1, withChild.StoreIsFeaturedProductCount);
        Assert.Equal(new[] { "Atlases", "Novels" }, withChild.ProductCategoryList.Select(c => c.CategoryName));
        // Product order is not asserted, so the names are sorted before comparing.
        Assert.Equal(new[] { "Moby Dick", "World Atlas" }, withChild.ProductList.Select(p => p.Name).OrderBy(n => n));
        Assert.Equal("World Atlas", Assert.Single(await store.GetStoreProductListByCategory(uri, "Atlases")).Name);
        // The search term differs in case from the keyword "whale" and still matches.
        Assert.Equal("Moby Dick", Assert.Single(await store.GetStoreProductListBySearch(uri, "WHALE")).Name);
        Assert.Equal(new[] { "Moby Dick", "World Atlas" }, (await store.GetProductSearchList(uri)).Select(s => s.SearchTextName));
    }

    [Fact]
    public async Task OnlyProductionReadyStoresAreListedAndUnknownNamesFindNone()
    {
        // A store that is not production ready is left out of the active list and its category's
        // count, but is still found by its URI name.
        var (_, hidden, category) = PutStore(productionReady: false);
        using var db = Stack.Db();
        var dm = new StoreDM(db);
        Assert.DoesNotContain(dm.GetAllByActive(), s => s.StoreUriName == hidden);
        Assert.Equal(0, new StoreCategoryDM(db).GetAll().Single(c => c.StoreCategoryId == category).StoreCount);
        Assert.Equal(hidden, dm.GetByUriName(hidden).StoreUriName);
        Assert.Null(dm.GetByUriName("no-such-store"));
        // For an unknown store the service gives an empty list, not an error.
        Assert.Empty(await new StoreService(Stack.Http()).GetStoreProductListBySearch("no-such-store", "x"));
    }

    [Fact]
    public async Task EmailHelperSendsThroughSmtpWithEachConstructorAndAppServiceReadsTheFunctionsReply()
    {
        var mail = new SendGridEmail();
        Assert.Equal("", await new AppService(Stack.Http()).SendEmailViaSendGrid(mail));
        await Assert.ThrowsAsync<HttpRequestException>(() => new AppService(Stack.Rejecting(HttpStatusCode.InternalServerError, "{\"error\":\"Mail not sent\"}")).SendEmailViaSendGrid(mail));

        string folder = Stack.MailFolder;
        // The tag marks this run's three messages among any others in the shared folder.
        string tag = Guid.NewGuid().ToString("N");
        var plain = new EmailHelper { Subject = "Plain " + tag };
        plain.ToAddress("ann@shop.example");
        plain.Body.Append("<p>Hello</p>");
        plain.SendMail();
        new EmailHelper("bob@shop.example", "Two " + tag).SendMail();
        var three = new EmailHelper("cy@shop.example", "Three " + tag, "orders@shop.example");
        three.BccAddress("audit@shop.example");
        three.SendMail();

        var mails = System.IO.Directory.GetFiles(folder).Select(System.IO.File.ReadAllText).Where(m => m.Contains(tag)).ToList();
        Assert.Equal(3, mails.Count);
        Assert.Contains(mails, m => m.Contains("To: ann@shop.example") && m.Contains("From: admin@mailer.example") && m.Contains("Hello"));
        Assert.Contains(mails, m => m.Contains("To: bob@shop.example"));
        Assert.Contains(mails, m => m.Contains("To: cy@shop.example") && m.Contains("From: orders@shop.example"));
    }

    [Fact]
    public async Task InternetServiceFindsTheCallersAddressAndPlace()
    {
        Stack.Http();
        string api = Environment.GetEnvironmentVariable("WebApiBaseUri");
        var services = new ServiceCollection();
        services.AddHttpClient("IP", c => c.BaseAddress = new Uri(api));
        services.AddHttpClient("Location", c => c.BaseAddress = new Uri(api));
        var internet = new InternetService(services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>());

        var ip = await internet.GetUserIPAsync();
        Assert.Equal("127.0.0.1", ip.Ip);
        Assert.Equal("127.0.0.1", (await internet.GetLocationAsync(ip.Ip)).Ip);
    }
}
