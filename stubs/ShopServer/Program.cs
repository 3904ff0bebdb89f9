// Stands in for the shop's web server (an ASP.NET site that can't be had here): the start of the
// stand-in. It listens on 127.0.0.1 at the port it is given and answers
//   <web>/shopconnect.aspx       the data connection of ME.EShop.DataEx.Shopconnect (ShopconnectHandler)
//   <web>/need-https.aspx, <web>/universal.api   the checks the client makes before it logs in
//   <web>/cms-api.aspx           FentaNex.Cms.Api.CmsApiClient (CmsApiHandler)
//   <web>/remote-sql.aspx        FentaNex.Data.RemoteSql.RemoteConnectorClient's transactions (RemoteSqlHandler)
//   any other address            the site's pages and stored files (SitePages)
// Data lives in plain files under the data folder, created from the seed set beside this file.
// The port speaks plain HTTP and, for a client that opens with a TLS handshake (CmsApiClient fixes
// https), HTTPS with a certificate for 127.0.0.1 made on first start and kept in the data folder
// (shop-server.pfx, and shop-server.crt for a client to trust: Mono's `cert-sync --user shop-server.crt`).
//
// Usage: ShopServer --port 8080 [--data ./shop-data]
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;

namespace ShopServer;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 0;
        string dataDir = "shop-data";
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
            switch (a)
            {
                case "--port": port = int.Parse(next()); break;
                case "--data": dataDir = next(); break;
                default:
                    Console.Error.WriteLine("unknown argument " + a);
                    return Usage();
            }
        }
        if (port <= 0) return Usage();

        string seedDir = AppContext.BaseDirectory;
        var store = new TableStore(Path.GetFullPath(dataDir), seedDir);
        var files = new FileStore(store);
        var shopconnect = new ShopconnectHandler(store, files);
        var pages = new SitePages(store, files, shopconnect);
        var cmsApi = new CmsApiHandler(store);
        var remoteSql = new RemoteSqlHandler(store);
        X509Certificate2 certificate = Certificate(store.DataDir);

        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o =>
        {
            // Shopconnect sends its parameters as request headers, written by Mono as UTF-8.
            o.RequestHeaderEncodingSelector = _ => Encoding.UTF8;
            o.Limits.MaxRequestBodySize = null;
            o.Limits.MaxRequestHeadersTotalSize = 1024 * 1024;
            o.Listen(IPAddress.Loopback, port, l =>
            {
                // a connection whose first byte opens a TLS handshake (0x16) goes through TLS, any other straight to HTTP
                ConnectionDelegate plain = null;
                l.Use(next => async connection =>
                {
                    var input = connection.Transport.Input;
                    var read = await input.ReadAsync();
                    bool tls = read.Buffer.Length > 0 && read.Buffer.FirstSpan[0] == 0x16;
                    input.AdvanceTo(read.Buffer.Start);
                    await (tls ? next : plain)(connection);
                });
                l.UseHttps(certificate);
                l.Use(next => plain = next);
            });
        });
        var app = builder.Build();
        app.Run(async ctx =>
        {
            string path = ctx.Request.Path.Value ?? "/";
            try
            {
                if (path.EndsWith("/shopconnect.aspx", StringComparison.OrdinalIgnoreCase))
                    await shopconnect.Handle(ctx);
                else if (path.EndsWith("/cms-api.aspx", StringComparison.OrdinalIgnoreCase))
                    await cmsApi.Handle(ctx);
                else if (path.EndsWith("/remote-sql.aspx", StringComparison.OrdinalIgnoreCase))
                    await remoteSql.Handle(ctx);
                else if (path.StartsWith("/install/", StringComparison.OrdinalIgnoreCase))
                    await UpdateHandler.Handle(ctx);
                else
                    await pages.Handle(ctx);
            }
            catch (ShopException ex)
            {
                await WriteError(ctx, ex.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                await WriteError(ctx, 500, ex.Message);
            }
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.Method} {path} {ctx.Request.Headers["fun"]} {ctx.Request.Headers["tab"]} -> {ctx.Response.StatusCode}");
        });
        Console.WriteLine($"Shop-server stand-in: http://127.0.0.1:{port}/ (and https), data in {store.DataDir}");
        app.Run();
        return 0;
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: ShopServer --port <port> [--data <folder>]");
        return 2;
    }

    /// <summary>
    /// The error page an ASP.NET server gives: the message as HTML, lines broken by "&lt;br /&gt;",
    /// which Shopconnect turns back into the text of its exception.
    /// </summary>
    static async Task WriteError(HttpContext ctx, int status, string message)
    {
        if (ctx.Response.HasStarted) return;
        ctx.Response.Clear();
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "text/html; charset=utf-8";
        await ctx.Response.WriteAsync(SitePages.HtmlText(message).Replace("\n", "<br />"));
    }

    /// <summary>The certificate for 127.0.0.1 kept in the data folder; made (self-signed) on first start.</summary>
    static X509Certificate2 Certificate(string dataDir)
    {
        string pfx = Path.Combine(dataDir, "shop-server.pfx");
        if (File.Exists(pfx)) return X509CertificateLoader.LoadPkcs12FromFile(pfx, null);
        using var rsa = RSA.Create(2048);
        var req = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Loopback);
        san.AddDnsName("localhost");
        san.AddDnsName("127.0.0.1");   // Mono matches the host only against DNS names
        req.CertificateExtensions.Add(san.Build());
        req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
        req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
        using var cert = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
        File.WriteAllBytes(pfx, cert.Export(X509ContentType.Pfx));
        File.WriteAllText(Path.Combine(dataDir, "shop-server.crt"), cert.ExportCertificatePem() + "\n");
        return X509CertificateLoader.LoadPkcs12FromFile(pfx, null);
    }
}

/// <summary>An error the stand-in answers with the given HTTP status and message.</summary>
public sealed class ShopException : Exception
{
    public int StatusCode { get; }
    public ShopException(int statusCode, string message) : base(message) { StatusCode = statusCode; }
}
