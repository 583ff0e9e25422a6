/*
 * Flat row shape holding branch, item and subgroup fields with English and Arabic name variants,
 * mapped without a key.
 */
using Microsoft.EntityFrameworkCore;

namespace MarketWeb.Models;

/// <summary>
/// Keyless entities are never change-tracked by EF Core, so these rows can be queried but not
/// updated through the context.
/// </summary>
[Keyless]
public class MarketItem
{
    public int BranchID { get; set; }
    public string? BranchName_EN { get; set; }
    public string? BranchName_Ar { get; set; }
    public string? Name_En { get; set; }
    public string? Name_Ar { get; set; }
    public string? Code { get; set; }
    public string? ItemBarCode { get; set; }
    public int? ItemSubGroupId { get; set; }
    public string? ItemSubGroupName_EN { get; set; }
    public string? ItemSubGroupName_AR { get; set; }
    public int? ItemSubGroupOrderBy { get; set; }
    public int? OrderBy { get; set; }
    /// <summary>
    /// Status is required while Inactive may be null, so code reading Inactive must handle a
    /// missing value.
    /// </summary>
    public int Status { get; set; }
    public bool? Inactive { get; set; }
}
