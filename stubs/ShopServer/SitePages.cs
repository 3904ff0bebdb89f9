// Stands in for the shop web server's site: the pages that the program's page editor opens (home,
// a page, an article, a category, a product, ... — any row that has an address in the URLs table)
// and the site's files (pictures under /img and /imgvar, uploaded files, stylesheets). Also the two
// small checks the client makes before it logs in: need-https.aspx and universal.api, and an
// invoice's PDF, faktuni.pdf?id=N (InvoicePdf). An old address that a URLRedirect row names is
// answered with a redirect to its target's address.
//
// A page is plain HTML built from its row: its title and name, and its EditableContent row's
// TextData (or the HTML the editor saved in the file store under "EditableContent") in a block
//     <div class="EditableContent" id="EditableContent_<ID>" EditableContentID="<ID>">...</div>
// Opened with ?debug=<a key from GetDebugKey> (as the editor opens pages: EShopCoreUtils.GetURLForDebug)
// the block carries contenteditable="true", which the editor's code looks for (IHTMLElement
// GetEditableContainer/IsEditableContent), and the page holds a <mex:KlientDirective> (KlientDirectiveManager).
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public sealed class SitePages
{
    readonly TableStore store;
    readonly FileStore files;
    readonly ShopconnectHandler shopconnect;

    public SitePages(TableStore store, FileStore files, ShopconnectHandler shopconnect)
    {
        this.store = store;
        this.files = files;
        this.shopconnect = shopconnect;
    }

    public async Task Handle(HttpContext ctx)
    {
        string path = ctx.Request.Path.Value ?? "/";
        if (path.Equals("/need-https.aspx", StringComparison.OrdinalIgnoreCase))
        {
            await Send(ctx, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("FALSE"));
            return;
        }
        if (path.Equals("/universal.api", StringComparison.OrdinalIgnoreCase))
        {
            await UniversalApi(ctx);
            return;
        }
        if (path.Equals("/faktuni.pdf", StringComparison.OrdinalIgnoreCase))
        {
            byte[] pdf;
            lock (store.Sync) pdf = InvoicePdf.Make(store, ctx.Request.Query["id"]);
            await Send(ctx, "application/pdf", pdf ?? throw new ShopException(404, "Faktura " + ctx.Request.Query["id"] + " nebyla nalezena."));
            return;
        }
        bool edit = shopconnect.IsDebugKey(ctx.Request.Query["debug"]);
        byte[] content; string type;
        lock (store.Sync)
        {
            (content, type) = Page(path, edit);
            if (content == null)
            {
                byte[] file = files.PictureAt(path) ?? files.ReadWebFile(path);
                if (file != null) (content, type) = (file, ContentType(path, file));
            }
        }
        if (content == null)
        {
            string target;
            lock (store.Sync) target = RedirectTarget(path);
            if (target == null)
                throw new ShopException(404, "Stránka " + path + " nebyla nalezena.");
            // as the site: a permanent redirect to the target's address, on the site with the query (debug key) kept
            ctx.Response.StatusCode = StatusCodes.Status301MovedPermanently;
            ctx.Response.Headers.Location = target.StartsWith('/') ? target + ctx.Request.QueryString.Value : target;
            return;
        }
        await Send(ctx, type, content);
    }

    static async Task Send(HttpContext ctx, string type, byte[] content)
    {
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength = content.Length;
        await ctx.Response.Body.WriteAsync(content);
    }

    /// <summary>universal.api: the only function the client calls is GetLastKlientVersion40 (Shopconnect.AjaxGetLastKlientVersion40).</summary>
    static async Task UniversalApi(HttpContext ctx)
    {
        using var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8);
        var request = System.Text.Json.JsonDocument.Parse(await reader.ReadToEndAsync());
        string fn = request.RootElement.TryGetProperty("FunctionName", out var f) ? f.GetString() : null;
        if (fn != "GetLastKlientVersion40") throw new ShopException(500, "Neznámá funkce: " + fn);
        string json = "{\"ReturnValue\":{\"LastKlientVersion40\":" + ShopconnectHandler.LastKlientVersion40 + "}}";
        await Send(ctx, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
    }

    static string ContentType(string path, byte[] data)
    {
        switch (Path.GetExtension(path).ToLowerInvariant())
        {
            case ".css": return "text/css; charset=utf-8";
            case ".js": return "application/javascript; charset=utf-8";
            case ".html": case ".htm": return "text/html; charset=utf-8";
            case ".txt": return "text/plain; charset=utf-8";
            case ".pdf": return "application/pdf";
        }
        try
        {
            return FileStore.ImageInfo(data).Ext switch { ".png" => "image/png", ".gif" => "image/gif", ".bmp" => "image/bmp", _ => "image/jpeg" };
        }
        catch (ShopException) { return "application/octet-stream"; }
    }

    /// <summary>The page at the address, or (null, null) when no row has it.</summary>
    (byte[], string) Page(string path, bool edit)
    {
        Row settings = store.Get("NastaveniEshop", true).Rows.FirstOrDefault();
        if (path == "/" || path.Equals("/default.aspx", StringComparison.OrdinalIgnoreCase))
        {
            if (settings == null) return (null, null);
            int contentId = Int(settings.Get("TitulniStranaEditableContentID"));
            Row titlePage = store.Get("Pages", true).FindByID(Int(settings.Get("TitlePageID")));
            if (contentId == 0 && titlePage != null) contentId = Int(titlePage.Get("EditableContentID"));
            string title = settings.Get("TitulniStranaTitle");
            if (title.Length == 0) title = settings.Get("NazevWebu");
            return (Html(title, settings.Get("NazevWebu"), contentId, "", edit), "text/html; charset=utf-8");
        }
        Table urls = store.Get("URLs", true);
        Row url = urls.Rows.FirstOrDefault(u => u.Get("URL").Equals(path, StringComparison.OrdinalIgnoreCase));
        if (url == null) return (null, null);

        Row urlType = store.Get("URLTypes", true).FindByID(Int(url.Get("UrlTypID")));
        string kind = urlType?.Get("TextIdent") ?? "";
        // the row of the page's own kind (Page, Clanek, Kategorie, Produkt, ...) that has this address
        Row row = null; Table table = null;
        foreach (string tableName in new[] { store.TableForClass(kind) }.Concat(PageTables).Where(n => n != null).Distinct())
        {
            table = store.Get(tableName);
            if (table == null || !table.HasColumn("UrlID")) continue;
            row = table.Rows.FirstOrDefault(r => Int(r.Get("UrlID")) == url.ID);
            if (row != null) break;
        }
        if (row == null) return (null, null);

        string name = First(row, "Nadpis", "Nazev");
        string titleText = First(row, "Title") is { Length: > 0 } t ? t : First(url, "Title") is { Length: > 0 } ut ? ut : name;
        var extra = new StringBuilder();
        if (table.Name == "Produkty") ProductExtra(row, extra);
        if (table.Name == "Kategorie") CategoryExtra(row, extra);
        return (Html(titleText, name, Int(row.Get("EditableContentID")), extra.ToString(), edit), "text/html; charset=utf-8");
    }

    /// <summary>
    /// The address a URLRedirect row sends the path to (as URLRedirect.TargetURL: its target URL,
    /// else the address of its page, product, category or maker, else its picture), or null.
    /// </summary>
    string RedirectTarget(string path)
    {
        Table redirects = store.Get("URLRedirect");
        Row r = redirects?.Rows.FirstOrDefault(x => x.Get("URL").Equals(path, StringComparison.OrdinalIgnoreCase));
        if (r == null) return null;
        Table urls = store.Get("URLs", true);
        string UrlOf(string tableName, string idColumn)
        {
            Row row = store.Get(tableName, true).FindByID(Int(r.Get(idColumn)));
            return row == null ? null : urls.FindByID(Int(row.Get("UrlID")))?.Get("URL");
        }
        string target = urls.FindByID(Int(r.Get("TargetUrlID")))?.Get("URL")
            ?? UrlOf("Pages", "PageID") ?? UrlOf("Produkty", "ProduktID") ?? UrlOf("Kategorie", "KategorieID") ?? UrlOf("Vyrobci", "VyrobceID")
            ?? store.Get("ImageOriginals", true).FindByID(Int(r.Get("ImageOriginalID")))?.Get("RelativeURL");
        return string.IsNullOrEmpty(target) ? null : target;
    }

    static readonly string[] PageTables = { "Pages", "PagesLangSpecs", "Clanky", "ClankyLangSpecs", "Kategorie", "KategorieLangSpecs",
        "Produkty", "ProduktyLangSpecs", "Vyrobci", "Akce", "CKHotel", "AutomaticPage" };

    static int Int(string s) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : 0;
    static string First(Row r, params string[] columns) => columns.Select(r.Get).FirstOrDefault(v => v.Length > 0) ?? "";
    static string Enc(string s) => HtmlText(s);

    /// <summary>Text for HTML: only the characters HTML gives meaning to are escaped.</summary>
    public static string HtmlText(string s) => (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

    /// <summary>A product's picture and its prices (CenyJedneMeny of its CenaID, in each currency).</summary>
    void ProductExtra(Row product, StringBuilder sb)
    {
        Row image = store.Get("ImageOriginals", true).FindByID(Int(product.Get("MasterImageID")));
        if (image != null)
            sb.Append("<p class=\"ProduktObrazek\"><img src=\"").Append(Enc(image.Get("RelativeURL"))).Append("\" width=\"").Append(Enc(image.Get("Width")))
              .Append("\" height=\"").Append(Enc(image.Get("Height"))).Append("\" alt=\"").Append(Enc(product.Get("Nazev"))).Append("\"></p>\n");
        Table prices = store.Get("CenyJedneMeny", true);
        Table currencies = store.Get("Currencies", true);
        int cenaId = Int(product.Get("CenaID"));
        foreach (Row price in cenaId == 0 ? Enumerable.Empty<Row>() : store.Where(prices, "CenaID", cenaId.ToString(CultureInfo.InvariantCulture)))
        {
            Row cur = currencies.FindByID(Int(price.Get("CurrencyID")));
            sb.Append("<p class=\"ProduktCena\">").Append(Enc(price.Get("CenaBezDPH"))).Append(' ').Append(Enc(cur?.Get("Symbol") ?? "")).Append(" bez DPH</p>\n");
        }
    }

    /// <summary>The products of a category (ProduktyKategorie), linked to their pages.</summary>
    void CategoryExtra(Row category, StringBuilder sb)
    {
        Table links = store.Get("ProduktyKategorie", true);
        if (!links.HasColumn("KategorieID")) return;
        Table products = store.Get("Produkty", true);
        Table urls = store.Get("URLs", true);
        sb.Append("<ul class=\"Produkty\">\n");
        foreach (Row link in store.Where(links, "KategorieID", category.ID.ToString(CultureInfo.InvariantCulture)))
        {
            Row p = products.FindByID(Int(link.Get("ProduktID")));
            if (p == null) continue;
            Row u = urls.FindByID(Int(p.Get("UrlID")));
            sb.Append("<li><a href=\"").Append(Enc(u?.Get("URL") ?? "#")).Append("\">").Append(Enc(p.Get("Nazev"))).Append("</a></li>\n");
        }
        sb.Append("</ul>\n");
    }

    byte[] Html(string title, string heading, int contentId, string extra, bool edit)
    {
        Row content = store.Get("EditableContent", true).FindByID(contentId);
        var sb = new StringBuilder();
        sb.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>").Append(Enc(title)).Append("</title>\n");
        foreach (string css in files.CssList())
            sb.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"/css/").Append(Enc(css)).Append("\">\n");
        sb.Append("</head>\n<body>\n");
        if (edit)
            sb.Append("<mex:KlientDirective Type=\"HotKey\" Key=\"Ctrl+Shift+O\" Action=\"ToggleClass\" Value=\"zvyraznit\"></mex:KlientDirective>\n");
        sb.Append("<h1>").Append(Enc(heading)).Append("</h1>\n");
        sb.Append(extra);
        if (content != null)
        {
            sb.Append("<div class=\"EditableContent\" id=\"EditableContent_").Append(content.ID).Append("\" EditableContentID=\"").Append(content.ID).Append('"');
            if (edit) sb.Append(" contenteditable=\"true\"");
            // the HTML that the editor saved (EditableContent.SaveFileData) replaces the seed's TextData
            string id = content.ID.ToString(CultureInfo.InvariantCulture);
            bool saved = files.LastFileWriteTime("EditableContent", id) != default;
            sb.Append('>').Append(saved ? Encoding.UTF8.GetString(files.LoadFileData("EditableContent", id)) : content.Get("TextData")).Append("</div>\n");
        }
        sb.Append("</body>\n</html>\n");
        return Encoding.UTF8.GetBytes(sb.ToString());
    }
}
