/*
 * Runs the web app against seeded SQLite data and checks the index page's HTML for branch
 * filtering, order, search, language and branding, plus the production error page. Each test
 * builds its own Station, so no database state passes between tests.
 */
using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class IndexPageTests
{
    /// <summary>
    /// Each call opens a fresh in-memory database seeded with the same two scripts the standalone
    /// Main loads.
    /// </summary>
    private static Station Sample() => new(File.ReadAllText("MarketItems.sql"), File.ReadAllText("station.sql"));

    /// <summary>
    /// Decodes HTML entities so assertions can compare plain text, such as Arabic names, against
    /// encoded output.
    /// </summary>
    private static async Task<string> Get(WebApplicationFactory<Program> app, string url) =>
        WebUtility.HtmlDecode(await app.CreateClient().GetStringAsync(url));

    [Fact]
    public async Task Branch_lists_active_items_in_order_and_falls_back_to_100()
    {
        var page = await Get(Sample(), "/?Branch=0");
        Assert.Contains("Main Branch", page);
        // Pins the display order Cheese, then Milk, then Bread, then Apple.
        Assert.True(page.IndexOf("Cheese") < page.IndexOf("Milk") && page.IndexOf("Milk") < page.IndexOf("Bread") && page.IndexOf("Bread") < page.IndexOf("Apple"));
        // Per the test's name, only active items of the branch appear, so these names must be
        // absent.
        Assert.DoesNotContain("Yogurt", page);
        Assert.DoesNotContain("Butter", page);
        Assert.DoesNotContain("Rice", page);
    }

    [Fact]
    public async Task Subgroup_filter_keeps_every_subgroup_in_the_menu()
    {
        var page = await Get(Sample(), "/?Branch=100&SubGroup=Bakery");
        Assert.Contains("Bread", page);
        Assert.DoesNotContain("Milk", page);
        // The subgroup menu links stay even though the list is filtered to Bakery.
        Assert.Contains("SubGroup=Dairy", page);
        Assert.Contains("SubGroup=Fruit", page);
    }

    [Fact]
    public async Task Search_matches_a_barcode()
    {
        // 7001 must match through the barcode, since Bread is expected while Cheese is not.
        var page = await Get(Sample(), "/?Branch=100&Search=7001");
        Assert.Contains("Bread", page);
        Assert.DoesNotContain("Cheese", page);
    }

    [Fact]
    public async Task Upper_case_AR_shows_Arabic_right_to_left()
    {
        var page = await Get(Sample(), "/?Branch=100&Lang=AR");
        // Lang arrives upper case yet must still switch the html element to Arabic, right-to-left.
        Assert.Contains("lang=\"ar\" dir=\"rtl\"", page);
        Assert.Contains("الفرع الرئيسي", page);
        Assert.Contains("حليب", page);
        Assert.DoesNotContain("Milk", page);
    }

    [Fact]
    public async Task Site_setting_overrides_its_default()
    {
        // WithWebHostBuilder layers one setting over the configuration; the vendor text is
        // expected to keep its default.
        var page = await Get(Sample().WithWebHostBuilder(b => b.UseSetting("Site:BrandName", "Corner Shop")), "/");
        Assert.Contains("<h1>Corner Shop</h1>", page);
        Assert.Contains("www.vendor.example", page);
    }

    [Fact]
    public async Task Error_page_answers_an_exception_outside_development()
    {
        // The script SELECT 1 creates no tables, so the page's query fails and outside Development
        // the response must be 500 with the error text.
        var response = await new Station("SELECT 1").WithWebHostBuilder(b => b.UseEnvironment("Production")).CreateClient().GetAsync("/");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("An error occurred while processing your request.", await response.Content.ReadAsStringAsync());
    }
}
