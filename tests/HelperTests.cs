/*
 * Checks the static helpers that turn raw form, claim, path and date values into typed or
 * normalised ones. Each test calls one helper family with ordinary inputs and with edge inputs
 * such as null, blanks, -1, and malformed or short values.
 */
using System.Security.Claims;
using BrideRen.Helpers;

namespace BrideRen.Tests;

/// <summary>
/// Job 1: the value helpers the data models and the pages use.
/// </summary>
public class HelperTests
{
    [Fact]
    public void HelpersNormaliseFormValues()
    {
        // "12.345" is parsed to a decimal and then rounded to 12.35.
        Assert.Equal(12.35m, CurrencyHelper.NearestCent(CurrencyHelper.GetValue("12.345")));
        Assert.Equal(7, IntegerHelper.GetValue("7"));
        Assert.True(BooleanHelper.GetBoolean(true));
        Assert.Equal("shop", UriHelper.GetStoreUriName("https://store.example/", "https://store.example/shop/item"));
        // The org id is the text after the "OrgUser" prefix in a role claim.
        Assert.Equal("1234", IdentityHelper.GetOrgIdFromRoles(new[] { new Claim(ClaimTypes.Role, "OrgUser1234") }));
        Assert.Equal("active", HtmlHelpers.IsSelected("/Store/Index", "/Store"));
        Assert.Equal("abc", StringHelper.GetValue("  abc "));
        Assert.Equal(new DateTime(2026, 3, 1), DateHelper.RemoveTime(new DateTime(2026, 3, 1, 14, 30, 0)));
    }

    [Fact]
    public void NearestCentRoundsMidpointsAwayFromZero()
    {
        // Midpoints round away from zero, so 2.345 gives 2.35 and -2.345 gives -2.35, not 2.34 and
        // -2.34.
        Assert.Equal(2.35m, CurrencyHelper.NearestCent(2.345m));
        Assert.Equal(-2.35m, CurrencyHelper.NearestCent(-2.345m));
        Assert.Equal(0m, CurrencyHelper.NearestCent(null));
        Assert.Equal(0m, CurrencyHelper.GetValue(" "));
    }

    [Fact]
    public void IntegerHelperTreatsNullBlankAndMinusOneAsNoValue()
    {
        // Null, blank and -1 all mean no value. GetValueForDropDownList maps that back to -1, and
        // IsNull takes its fallback only for -1.
        Assert.Null(IntegerHelper.GetValue(null));
        Assert.Null(IntegerHelper.GetValue(" "));
        Assert.Null(IntegerHelper.GetValue(-1));
        Assert.Equal(-1, IntegerHelper.GetValueForDropDownList(null));
        Assert.Equal(5, IntegerHelper.IsNull(-1, 5));
        Assert.Equal(3, IntegerHelper.IsNull(3, 5));
        // Text that isn't a number throws FormatException instead of giving null.
        Assert.Throws<FormatException>(() => IntegerHelper.GetValue("abc"));
    }

    [Fact]
    public void StoreUriNameIsTheFirstPathPartAfterTheBase()
    {
        // A null URL, or the base URL alone, gives an empty name. Spaces around the URL are
        // ignored.
        Assert.Equal("", UriHelper.GetStoreUriName("https://store.example/", null));
        Assert.Equal("", UriHelper.GetStoreUriName("https://store.example/", "https://store.example/"));
        Assert.Equal("shop", UriHelper.GetStoreUriName("https://store.example/", " https://store.example/shop "));
        Assert.Equal("store.example", UriHelper.GetDomain("https://www.store.example/"));
    }

    [Fact]
    public void OrgIdComesFromTheOrgUserRoleOnly()
    {
        Assert.Equal("", IdentityHelper.GetOrgIdFromRoles(null));
        Assert.Equal("", IdentityHelper.GetOrgIdFromRoles(new[] { new Claim(ClaimTypes.Role, "Admin") }));
        // A role with only two digits after the prefix throws instead of returning "12".
        Assert.Throws<ArgumentOutOfRangeException>(() => IdentityHelper.GetOrgIdFromRoles(new[] { new Claim(ClaimTypes.Role, "OrgUser12") }));
    }

    [Fact]
    public void IsSelectedMatchesAnywhereInThePath()
    {
        // "/Store" is found inside "/StoreCategory", so a prefix match counts as selected.
        Assert.Equal("active", HtmlHelpers.IsSelected("/StoreCategory", "/Store"));
        Assert.Equal("", HtmlHelpers.IsSelected("/Customer", "/Store"));
        Assert.Equal("", HtmlHelpers.IsSelected());
    }

    [Fact]
    public void StringAndDateHelpersMapEmptyValues()
    {
        Assert.Equal("", StringHelper.GetValue((string)null));
        Assert.Null(((long?)-1).GetValue());
        Assert.Equal(4L, ((long?)4).GetValue());
        // DateTime.MinValue is treated as no date and gives null.
        Assert.Null(DateHelper.GetValue(DateTime.MinValue));
        Assert.Null(DateHelper.RemoveTime(null));
        var pacific = DateHelper.GetLocalTime("PST");
        // Pacific time is seven or eight hours behind UTC depending on daylight saving, and the
        // range leaves a tenth of an hour of slack on each side.
        Assert.InRange((DateTime.UtcNow - pacific).TotalHours, 6.9, 8.1);
    }
}
