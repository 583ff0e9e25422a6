/*
 * Entity Framework Core context exposing market items as one queryable set, configured entirely
 * through injected options.
 */
using MarketWeb.Models;
using Microsoft.EntityFrameworkCore;

namespace MarketWeb.Data;

public class MarketDbContext : DbContext
{
    public MarketDbContext(DbContextOptions<MarketDbContext> options) : base(options)
    {
    }

    public DbSet<MarketItem> MarketItems => Set<MarketItem>();
}
