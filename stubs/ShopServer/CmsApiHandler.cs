// Stands in for the shop web server's cms-api.aspx (FentaNex.Cms.Api.CmsApiClient over FentaNex.Net.RemoteCall).
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public sealed class CmsApiHandler
{
    readonly TableStore store;
    readonly FileStore files;
    public CmsApiHandler(TableStore store, FileStore files) { this.store = store; this.files = files; }
    public Task Handle(HttpContext ctx) => throw new ShopException(501, "cms-api.aspx: not yet");
}
