// Stand-in for the system's web API and function app: one minimal-API host whose routes hand
// each call of src/Services to the data model (DM) that serves it, over MariaDB through the
// SQL Server stand-in. Settings: ConnectionStrings:CDB (or the environment variable
// ConnectionStrings__CDB) and --urls.
using BrideRen.Data;
using Microsoft.EntityFrameworkCore;

namespace BrideRen.WebApi;

public static partial class StandIn
{
    public const string DefaultConnection = "Server=127.0.0.1;Port=3307;Database=brideren;User=root;";

    /// <summary>Adds the database behind the data models: MariaDB with the SQL Server stand-in.</summary>
    public static void UseMariaDb(DbContextOptionsBuilder options, string connection)
        => options.UseMySql(connection, ServerVersion.Parse("10.11-mariadb")).AddInterceptors(new SqlServerStandIn());

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var connection = builder.Configuration.GetConnectionString("CDB") ?? DefaultConnection;
        builder.Services.AddDbContext<CDBDataContext>(o => UseMariaDb(o, connection));
        var app = builder.Build();
        foreach (var map in typeof(StandIn).GetMethods().Where(m => m.Name.StartsWith("Map")))
            map.Invoke(null, new object[] { app });
        return app;
    }
}
