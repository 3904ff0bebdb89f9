// Stands in for the shop's web server (an ASP.NET site that can't be had here): the start of the
// stand-in. It listens on 127.0.0.1 at the port it is given and answers
//   <web>/shopconnect.aspx       the data connection of ME.EShop.DataEx.Shopconnect (ShopconnectHandler)
//   <web>/need-https.aspx, <web>/universal.api   the checks the client makes before it logs in
//   <web>/cms-api.aspx           FentaNex.Cms.Api.CmsApiClient (CmsApiHandler; over TLS with --https-port)
//   any other address            the site's pages and stored files (SitePages)
// Data lives in plain files under the data folder, created from the seed set beside this file.
//
// Usage: ShopServer --port 8080 [--data ./shop-data] [--https-port 8443]
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;

namespace ShopServer;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 0, httpsPort = 0;
        string dataDir = "shop-data";
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
            switch (a)
            {
                case "--port": port = int.Parse(next()); break;
                case "--https-port": httpsPort = int.Parse(next()); break;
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
        var cmsApi = new CmsApiHandler(store, files);

        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o =>
        {
            // Shopconnect sends its parameters as request headers, written by Mono as UTF-8.
            o.RequestHeaderEncodingSelector = _ => Encoding.UTF8;
            o.Limits.MaxRequestBodySize = null;
            o.Limits.MaxRequestHeadersTotalSize = 1024 * 1024;
            o.Listen(IPAddress.Loopback, port);
            if (httpsPort > 0)
                o.Listen(IPAddress.Loopback, httpsPort, l => l.UseHttps(SelfSignedCertificate()));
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
        Console.WriteLine($"Shop-server stand-in: http://127.0.0.1:{port}/" + (httpsPort > 0 ? $" and https://127.0.0.1:{httpsPort}/" : "") + $", data in {store.DataDir}");
        app.Run();
        return 0;
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: ShopServer --port <port> [--data <folder>] [--https-port <port>]");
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

    /// <summary>A certificate for 127.0.0.1 made at start, for the https listener.</summary>
    static X509Certificate2 SelfSignedCertificate()
    {
        using var rsa = RSA.Create(2048);
        var req = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Loopback);
        san.AddDnsName("localhost");
        req.CertificateExtensions.Add(san.Build());
        req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
        using var cert = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
    }
}

/// <summary>An error the stand-in answers with the given HTTP status and message.</summary>
public sealed class ShopException : Exception
{
    public int StatusCode { get; }
    public ShopException(int statusCode, string message) : base(message) { StatusCode = statusCode; }
}
