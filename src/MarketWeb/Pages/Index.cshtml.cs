/*
 * Serves a branch's product listing, driven by query-string values for branch, search text,
 * subgroup and language. OnGetAsync first normalizes the branch and language, then takes the
 * branch's display name from a matching item row. It builds the subgroup menu from the same
 * filtered rows and finally narrows those rows by subgroup and search text before ordering them.
 * IsArabic drives every language-dependent choice of text, name and sort key. SubGroupMenu holds
 * one menu entry and picks its label for the current language.
 */
using MarketWeb.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.EntityFrameworkCore;

namespace MarketWeb.Pages;

public class IndexModel : PageModel
{
    private readonly MarketDbContext _db;
    private readonly IConfiguration _configuration;
    public IndexModel(MarketDbContext db, IConfiguration configuration)
    {
        _db = db;
        _configuration = configuration;
        Items = new List<Models.MarketItem>();
        // Branch starts at 100; model binding can overwrite it, and OnGetAsync turns zero or
        // negative values back into 100.
        Branch = 100;
        SubGroups = new List<SubGroupMenu>();
        BranchName = string.Empty;
    }

    public List<Models.MarketItem> Items { get; private set; }
    /// <summary>
    /// Site settings come from configuration keys under "Site", with a fixed fallback when a key is
    /// absent.
    /// </summary>
    public string BrandName => _configuration["Site:BrandName"] ?? "BRAND";
    public string Tagline => _configuration["Site:Tagline"] ?? "www.vendor.example";
    public string LogoPath => _configuration["Site:LogoPath"] ?? "/images/logo.webp";
    public string FacebookPageUrl => _configuration["Site:FacebookPageUrl"] ?? "https://www.facebook.com/";

    [BindProperty(SupportsGet = true)] public int Branch { get; set; }
    [BindProperty(SupportsGet = true)] public string? Search { get; set; }
    [BindProperty(SupportsGet = true)] public string? SubGroup { get; set; }
    [BindProperty(SupportsGet = true)] public string? Lang { get; set; }

    public List<SubGroupMenu> SubGroups { get; private set; }
    public string BranchName { get; private set; }
    public bool IsArabic => string.Equals(Lang, "ar", StringComparison.OrdinalIgnoreCase);
    public string Direction => IsArabic ? "rtl" : "ltr";
    public string CurrentLanguage => IsArabic ? "العربية" : "English";
    /// <summary>
    /// Returns whichever of the two texts matches the current language, so a view can pass both
    /// inline.
    /// </summary>
    public string Ui(string english, string arabic) => IsArabic ? arabic : english;

    public async Task OnGetAsync()
    {
        if (Branch <= 0) Branch = 100;
        // Lang becomes exactly "ar" or "en", so any value other than "ar" (in any case) is treated
        // as English.
        Lang = IsArabic ? "ar" : "en";
        // The name comes from the first active item of the branch; if the branch has no active
        // items, BranchName stays empty.
        var branch = await _db.MarketItems.AsNoTracking()
            .Where(x => x.Status == 1 && x.Inactive != true && x.BranchID == Branch)
            .Select(x => new { x.BranchName_EN, x.BranchName_Ar })
            .FirstOrDefaultAsync();
        if (branch is not null)
        {
            BranchName = IsArabic ? branch.BranchName_Ar ?? string.Empty : branch.BranchName_EN ?? string.Empty;
        }
        var baseQuery = _db.MarketItems.AsNoTracking()
            .Where(x => x.Status == 1 && x.Inactive != true && x.BranchID == Branch);

        // Rows with no subgroup id and blank names in both languages are left out. Rows sharing
        // the id and both names form one entry, whose OrderBy is the smallest subgroup order among
        // them. A missing order counts as int.MaxValue, so unordered subgroups sort last.
        SubGroups = await baseQuery
            .Where(x => x.ItemSubGroupId.HasValue || (!string.IsNullOrWhiteSpace(x.ItemSubGroupName_EN) || !string.IsNullOrWhiteSpace(x.ItemSubGroupName_AR)))
            .GroupBy(x => new
            {
                x.ItemSubGroupId,
                NameEn = x.ItemSubGroupName_EN,
                NameAr = x.ItemSubGroupName_AR
            })
            .Select(g => new SubGroupMenu
            {
                Id = g.Key.ItemSubGroupId,
                NameEn = g.Key.NameEn,
                NameAr = g.Key.NameAr,
                OrderBy = g.Min(x => x.ItemSubGroupOrderBy ?? int.MaxValue)
            })
            .OrderBy(x => x.OrderBy)
            .ThenBy(x => IsArabic ? x.NameAr : x.NameEn)
            .ToListAsync();

        var query = baseQuery;

        if (!string.IsNullOrWhiteSpace(SubGroup))
        {
            var selectedSubGroup = SubGroup.Trim();
            // Matches the trimmed value against the exact English or Arabic subgroup name, not the
            // id.
            query = query.Where(x => x.ItemSubGroupName_EN == selectedSubGroup || x.ItemSubGroupName_AR == selectedSubGroup);
        }

        if (!string.IsNullOrWhiteSpace(Search))
        {
            var s = Search.Trim();
            query = query.Where(x =>
                (x.Name_En != null && x.Name_En.Contains(s)) ||
                (x.Name_Ar != null && x.Name_Ar.Contains(s)) ||
                (x.Code != null && x.Code.Contains(s)) ||
                (x.ItemBarCode != null && x.ItemBarCode.Contains(s)) ||
                (x.ItemSubGroupName_EN != null && x.ItemSubGroupName_EN.Contains(s)) ||
                (x.ItemSubGroupName_AR != null && x.ItemSubGroupName_AR.Contains(s)));
        }

        // Items with no subgroup order or no item order sort after ordered ones, and ties fall
        // back to the name in the current language.
        Items = await query
            .OrderBy(x => x.ItemSubGroupOrderBy ?? int.MaxValue)
            .ThenBy(x => x.OrderBy ?? int.MaxValue)
            .ThenBy(x => IsArabic ? x.Name_Ar : x.Name_En)
            .ToListAsync();
    }
}

public class SubGroupMenu
{
    public int? Id { get; set; }
    public string? NameEn { get; set; }
    public string? NameAr { get; set; }
    public int OrderBy { get; set; }
    /// <summary>
    /// Falls back to the other language's name, and to "Other" only when that name is null.
    /// </summary>
    public string DisplayName(bool arabic) => arabic
        ? (string.IsNullOrWhiteSpace(NameAr) ? NameEn ?? "Other" : NameAr)
        : (string.IsNullOrWhiteSpace(NameEn) ? NameAr ?? "Other" : NameEn);
}
