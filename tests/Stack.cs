using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BrideRen.Data;
using BrideRen.WebApi;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace BrideRen.Tests;

/// <summary>
/// What the tests run against, started once per test run: a MariaDB server of their own with the
/// schema loaded (stubs/db.sh), and the web API stand-in on a free local port, which the services
/// reach through WebApiBaseUri and FunctionBaseUri.
/// </summary>
public static class Stack
{
    private static int nextOrgId = 1000;
    private static readonly Lazy<string> connection = new(StartDatabase);
    private static readonly Lazy<string> webApi = new(StartWebApi);

    private static readonly Lazy<string> mail = new(StartSmtp);

    public static string Connection => connection.Value;

    /// <summary>The SMTP stand-in's Maildir "new" folder; EmailHelper's settings point at it.</summary>
    public static string MailFolder => mail.Value;

    /// <summary>An organization id no other test uses, so each test reads back only its own rows.</summary>
    public static int NewOrgId() => Interlocked.Increment(ref nextOrgId);

    public static CDBDataContext Db()
    {
        var options = new DbContextOptionsBuilder<CDBDataContext>();
        StandIn.UseMariaDb(options, Connection);
        return new CDBDataContext(options.Options);
    }

    /// <summary>An HttpClient for a service, with the stand-in already listening.</summary>
    public static HttpClient Http()
    {
        _ = webApi.Value;
        return new HttpClient();
    }

    /// <summary>An HttpClient whose every call is answered with this status and JSON body, as by a server that rejects it.</summary>
    public static HttpClient Rejecting(HttpStatusCode status, string json) => new(new Rejection(status, json));

    private sealed class Rejection(HttpStatusCode status, string json) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) =>
            Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json") });
    }

    /// <summary>Runs SQL with values as parameters @p0, @p1, ...</summary>
    public static void Sql(string sql, params object[] values)
    {
        using var db = Db();
        db.Database.ExecuteSqlRaw(sql, values);
    }

    private static string Root()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!System.IO.File.Exists(Path.Combine(dir.FullName, "stubs", "db.sh"))) dir = dir.Parent;
        return dir.FullName;
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static string StartDatabase()
    {
        int port = FreePort();
        string data = Path.Combine(Path.GetTempPath(), "brideren-test-" + Guid.NewGuid().ToString("N"));
        var start = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(Root(), "stubs", "db.sh"), port.ToString(), data })
        { RedirectStandardOutput = true, RedirectStandardError = true });
        string error = start.StandardError.ReadToEnd();
        start.WaitForExit();
        if (start.ExitCode != 0) throw new InvalidOperationException("MariaDB did not start: " + error);
        // Not waited for: the test host is ended soon after exit begins, and the SMTP stand-in's
        // handler must get its turn too.
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
        {
            Process.Start("bash", new[] { "-c", $"kill $(cat '{data}/mysqld.pid'); sleep 1; rm -rf '{data}' '{data}.log' '{data}.install.log'" });
        };
        return $"Server=127.0.0.1;Port={port};Database=brideren;User=root;";
    }

    private static string StartSmtp()
    {
        int port = FreePort();
        string box = Path.Combine(Path.GetTempPath(), "brideren-mail-" + Guid.NewGuid().ToString("N"));
        Process.Start("bash", new[] { Path.Combine(Root(), "stubs", "smtp.sh"), port.ToString(), box }).WaitForExit();
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            Process.Start("bash", new[] { "-c", $"kill $(cat '{box}.pid'); rm -rf '{box}' '{box}.pid' '{box}.log'" })?.WaitForExit();
        Environment.SetEnvironmentVariable("SmtpHost", "127.0.0.1");
        Environment.SetEnvironmentVariable("SmtpPort", port.ToString());
        Environment.SetEnvironmentVariable("SmtpUser", "brideren");
        Environment.SetEnvironmentVariable("SmtpPassword", "brideren");
        return Path.Combine(box, "new");
    }

    private static string StartWebApi()
    {
        var app = StandIn.Build(new[] { "--urls", "http://127.0.0.1:0", "--ConnectionStrings:CDB=" + Connection, "--Logging:LogLevel:Default=Warning" });
        app.StartAsync().GetAwaiter().GetResult();
        string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        Environment.SetEnvironmentVariable("WebApiBaseUri", address);
        Environment.SetEnvironmentVariable("FunctionBaseUri", address);
        return address;
    }
}
