// Stands in for the maker's update server (the client's fixed update address, which can't be had
// here; the environment variable ME_UPDATE_SERVER points the client at this stand-in): serves the
// setup program that Shopconnect.ProcessKlientVersionUpdate40 downloads,
//   <web>/install/<setup file>   the build of the setup stand-in stubs/Setup (Setup.exe)
// The version check before it (<web>/universal.api, GetLastKlientVersion40) is answered by SitePages.
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public static class UpdateHandler
{
    /// <summary>The setup stand-in as built beside this program (stubs/Setup/bin/Debug/net48).</summary>
    static string SetupPath => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../Setup/bin/Debug/net48/Setup.exe"));

    public static async Task Handle(HttpContext ctx)
    {
        string path = ctx.Request.Path.Value ?? "/";
        if (!path.Equals("/install/MarketKlientSTP.exe", StringComparison.OrdinalIgnoreCase))
            throw new ShopException(404, "Soubor " + path + " nebyl nalezen.");
        if (!File.Exists(SetupPath))
            throw new ShopException(404, "Instalace není sestavena: " + SetupPath);
        byte[] data = await File.ReadAllBytesAsync(SetupPath);
        ctx.Response.ContentType = "application/octet-stream";
        ctx.Response.ContentLength = data.Length;
        await ctx.Response.Body.WriteAsync(data);
    }
}
