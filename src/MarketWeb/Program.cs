/*
 * Configures the web host. It registers Razor Pages and a SQL Server MarketDbContext built from
 * the "Station" connection string, with both the context and its options scoped per request. It
 * then sets up error handling, HTTPS and static files before mapping the pages.
 */
using MarketWeb.Data;
using Microsoft.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorPages();

builder.Services.AddDbContext<MarketDbContext>(options =>
{
    options.UseSqlServer(
        builder.Configuration.GetConnectionString("Station"));
}, contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Scoped);

var app = builder.Build();

if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/Error");
    app.UseHsts();
}

app.UseHttpsRedirection();
app.UseStaticFiles();
app.UseRouting();
app.MapRazorPages();
app.Run();
