/*
 * Runs each given SQL script in order on one open in-memory SQLite connection at construction,
 * then replaces MarketDbContext's registered options so the hosted app queries that connection.
 */
using MarketWeb.Data;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;

/// <summary>
/// Stand-in for the Station SQL Server database, which these machines can't run: it runs the real
/// app (its Program, services and pages) with MarketDbContext on an in-memory SQLite database.
/// </summary>
public class Station : WebApplicationFactory<Program>
{
    private readonly SqliteConnection _connection = new("Data Source=:memory:");

    public Station(params string[] scripts)
    {
        _connection.Open();
        foreach (var script in scripts)
        {
            using var command = _connection.CreateCommand();
            command.CommandText = script;
            command.ExecuteNonQuery();
        }
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureTestServices(services =>
        {
            services.RemoveAll<IDbContextOptionsConfiguration<MarketDbContext>>();
            services.AddDbContext<MarketDbContext>(options => options.UseSqlite(_connection));
        });
    }

    public static void Main(string[] args)
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        using var station = new Station(File.ReadAllText("MarketItems.sql"), File.ReadAllText("station.sql"));
        station.UseKestrel(args.Length > 0 ? int.Parse(args[0]) : 5000);
        station.StartServer();
        station.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping.WaitHandle.WaitOne();
    }
}
