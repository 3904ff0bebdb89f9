// Stands in for the shop web server's shopconnect.aspx, the page that ME.EShop.DataEx.Shopconnect
// posts to. The client sends its parameters (fun, tab, where, ver, comp, AccountName, Pass, ...) as
// request headers and its data (rows in the transfer format, a file, a picture) as the body; it
// reads back the bytes of the answer, unpacking them when the answer says Content-Encoding: gzip
// (which it asks for with comp=gzip).
//
// Authentication answers the account's UserGroups row, or nothing for a wrong name or password
// (Shopconnect.ProcessCheckPassword then reports a failed login). Every other function needs the
// same name and password and answers 403 Forbidden without them.
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public sealed class ShopconnectHandler
{
    /// <summary>The client version this server was made for (Shopconnect.KlientVersion).</summary>
    public const string LastKlientVersion = "2.58";
    public const string LastKlientVersion40 = "4.29";

    readonly TableStore store;
    readonly FileStore files;
    readonly HashSet<string> debugKeys = new();
    bool suppressAllCaches;

    public ShopconnectHandler(TableStore store, FileStore files)
    {
        this.store = store;
        this.files = files;
    }

    /// <summary>Whether the key was given out by GetDebugKey (pages then show their editable content).</summary>
    public bool IsDebugKey(string key) { lock (store.Sync) return key != null && debugKeys.Contains(key); }

    public async Task Handle(HttpContext ctx)
    {
        var req = ctx.Request;
        string P(string name)
        {
            string v = req.Headers[name];
            return v ?? (string)req.Query[name];
        }
        byte[] body;
        using (var ms = new MemoryStream())
        {
            await req.Body.CopyToAsync(ms);
            body = ms.ToArray();
        }
        byte[] answer;
        lock (store.Sync)
            answer = Dispatch(P("fun"), P, body);
        ctx.Response.ContentType = "application/octet-stream";
        if (P("comp") == "gzip")
        {
            using var packed = new MemoryStream();
            using (var gz = new GZipStream(packed, CompressionLevel.Fastest, true)) gz.Write(answer);
            answer = packed.ToArray();
            ctx.Response.Headers.ContentEncoding = "gzip";
        }
        ctx.Response.ContentLength = answer.Length;
        await ctx.Response.Body.WriteAsync(answer);
    }

    static byte[] Utf8(string s) => Encoding.UTF8.GetBytes(s);
    static string Inv(long n) => n.ToString(CultureInfo.InvariantCulture);

    byte[] Dispatch(string fun, Func<string, string> p, byte[] body)
    {
        switch (fun)
        {
            case "Authentication":
                {
                    Row group = Authenticate(p("AccountName"), p("Pass"));
                    return group == null ? Array.Empty<byte>() : Utf8(TableStore.Format(store.Get("UserGroups"), new[] { group }));
                }
            case "GetLastKlientVersion":
                return Utf8(LastKlientVersion);
        }
        if (fun == null) throw new ShopException(500, "Chybí parametr fun.");
        if (Authenticate(p("AccountName"), p("Pass")) == null)
            throw new ShopException(403, "Přístup odepřen.");

        switch (fun)
        {
            case "SelectAll":
                {
                    Table t = store.Get(p("tab"));
                    return t == null ? Array.Empty<byte>() : Utf8(TableStore.Format(t, t.Rows));
                }
            case "SelectByID":
                {
                    Table t = store.Get(p("tab"));
                    if (t == null) return Array.Empty<byte>();
                    if (!int.TryParse(p("where"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int id))
                        throw new ShopException(500, "Chybné ID: " + p("where"));
                    Row r = t.FindByID(id);
                    return Utf8(TableStore.Format(t, r == null ? Array.Empty<Row>() : new[] { r }));
                }
            case "SelectWhere":
                {
                    Table t = store.Get(p("tab"));
                    if (t == null) return Array.Empty<byte>();
                    string where = p("where") ?? "";
                    int eq = where.IndexOf('=');
                    if (eq <= 0) throw new ShopException(500, "Chybná podmínka: " + where);
                    return Utf8(TableStore.Format(t, store.Where(t, where[..eq].Trim(), where[(eq + 1)..]).ToList()));
                }
            case "Insert":
                {
                    Table t = store.Get(p("tab"), true);
                    var (header, rows) = TableStore.Parse(Encoding.UTF8.GetString(body));
                    return Utf8(TableStore.Format(t, store.Insert(t, header, rows)));
                }
            case "Update":
                {
                    Table t = store.Get(p("tab"), true);
                    var (header, rows) = TableStore.Parse(Encoding.UTF8.GetString(body));
                    return Utf8(TableStore.Format(t, store.Update(t, header, rows)));
                }
            case "Delete":
                {
                    Table t = store.Get(p("tab"));
                    if (t == null) return Array.Empty<byte>();
                    var (header, rows) = TableStore.Parse(Encoding.UTF8.GetString(body));
                    int idCol = header.FindIndex(h => h.Equals("ID", StringComparison.OrdinalIgnoreCase));
                    if (idCol < 0) throw new ShopException(500, "Delete bez sloupce ID");
                    store.Delete(t, rows.Select(r => int.TryParse(r[idCol], out int id) ? id : 0));
                    return Array.Empty<byte>();
                }
            case "GetDebugKey":
                {
                    string key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                    debugKeys.Add(key);
                    return Utf8(key);
                }
            case "GetURLEx":
                return Utf8(SmtpPassword(p("Page")));
            case "GetSuppressAllCaches":
                return Utf8(suppressAllCaches.ToString());
            case "SetSuppressAllCaches":
                suppressAllCaches = TableStore.ParseBool(p("SuppressAllCaches") ?? "");
                return Array.Empty<byte>();
            case "MakeHTMLPage":
                return Utf8(MakeHTMLPage(p("ClassName"), p("ObjectID"), p("Sablona"), p));
            case "LoadFileData":
                return files.LoadFileData(p("Ident"), p("FileID"));
            case "SaveFileData":
                files.SaveFileData(p("Ident"), p("FileID"), Payload(p, body));
                return Array.Empty<byte>();
            case "RemoveFileData":
                files.RemoveFileData(p("Ident"), p("FileID"));
                return Array.Empty<byte>();
            case "LastFileWriteTime":
                return SerializedDateTime(files.LastFileWriteTime(p("Ident"), p("FileID")));
            case "UploadFile":
                files.UploadFile(p("RelativeURL") ?? throw new ShopException(500, "Chybí RelativeURL."), body);
                return Array.Empty<byte>();
            case "ExtraLoadStart":
                return Utf8(files.ExtraLoadStart(long.Parse(p("FileLength"), CultureInfo.InvariantCulture)));
            case "ExtraLoadUploadChunk":
                files.ExtraLoadUploadChunk(p("TransportID"), long.Parse(p("Position"), CultureInfo.InvariantCulture), long.Parse(p("Length"), CultureInfo.InvariantCulture), body);
                return Array.Empty<byte>();
            case "AddImage":
                return Utf8(TableStore.Format(store.Get("ImageOriginals", true), new[] { files.AddImage(p("ImagePath"), Payload(p, body)) }));
            case "AddImageVersion":
                {
                    // a picture from the client's disk: stored as an original, answered as its version for the size asked
                    string name = Path.GetFileName((p("ImagePath") ?? "").Replace('\\', '/'));
                    Row orig = files.AddImage(FileStore.UrlName(Path.GetFileNameWithoutExtension(name)), body);
                    Row v = files.GetImageVariant(orig.ID, IntP(p, "ImageWidth"), IntP(p, "ImageHeight"));
                    return Utf8(TableStore.Format(store.Get("ImageVersions"), new[] { v }));
                }
            case "GetImageData":
                return files.ImageData(IntP(p, "ImgOrigID"));
            case "GetImageVariant":
                {
                    Row v = files.GetImageVariant(IntP(p, "ImageOrigID"), IntP(p, "ImageWidth"), IntP(p, "ImageHeight"));
                    return Utf8(TableStore.Format(store.Get("ImageVersions"), new[] { v }));
                }
            case "GetImageVersionObjectForURL":
                {
                    Row v = files.VersionForUrl(p("URL"));
                    return v == null ? Array.Empty<byte>() : Utf8(TableStore.Format(store.Get("ImageVersions"), new[] { v }));
                }
            case "GetURLForImageVersionID":
                {
                    Row v = store.Get("ImageVersions", true).FindByID(IntP(p, "ImageVersionID"));
                    return v == null ? Array.Empty<byte>() : Utf8(FileStore.AbsoluteUrlOfVersion(v));
                }
            case "CssList":
                return Utf8(string.Join("\r\n", files.CssList()));
            case "CssLoad":
                return Utf8(files.CssLoad(p("CssFileName")));
            case "CssSave":
                files.CssSave(p("CssFileName"), body);
                return Utf8("OK");
            default:
                throw new ShopException(500, "Neznámá funkce: " + fun);
        }
    }

    static int IntP(Func<string, string> p, string name) =>
        int.TryParse(p(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : throw new ShopException(500, "Chybný parametr " + name + ": " + p(name));

    /// <summary>The uploaded data: the body, or the transport named by TransportID for a large upload.</summary>
    byte[] Payload(Func<string, string> p, byte[] body) =>
        string.IsNullOrEmpty(p("TransportID")) ? body : files.TakeTransport(p("TransportID"));

    /// <summary>The account's UserGroups row when the name and password (MD5 of its UTF-8, as ME.Ut.Encryption.GenerateHash) match; else null.</summary>
    Row Authenticate(string account, string password)
    {
        if (string.IsNullOrEmpty(account) || password == null) return null;
        Table users = store.Get("Users", true);
        Row user = store.Where(users, "AccountName", account).FirstOrDefault();
        if (user == null) return null;
        string hash = Convert.ToBase64String(MD5.HashData(Encoding.UTF8.GetBytes(password)));
        if (user.Get("PwdHash") != hash) return null;
        return store.Get("UserGroups", true).FindByID(int.TryParse(user.Get("UserGroupID"), out int g) ? g : 0);
    }

    /// <summary>The SMTP password of the sender's account (SmtpAccount.Address); a password kept only in encrypted form can't be read here.</summary>
    string SmtpPassword(string mail)
    {
        if (string.IsNullOrEmpty(mail)) return "";
        if (mail.Contains('<') && mail.Contains('>')) mail = mail[(mail.IndexOf('<') + 1)..mail.IndexOf('>')];
        Table t = store.Get("SmtpAccount", true);
        Row a = store.Where(t, "Address", mail.Trim()).FirstOrDefault();
        string pwd = a?.Get("PasswordEncrypt") ?? "";
        return pwd.Length <= 30 ? pwd : "";
    }

    /// <summary>
    /// A document made from a template (MakeHTMLPage): the template file "templates/&lt;Sablona&gt;.html" of
    /// the site with each {Column} replaced by the object's value and each {Param} by the extra
    /// parameters sent; without a template file, a plain page listing the object's values.
    /// </summary>
    string MakeHTMLPage(string className, string objectId, string sablona, Func<string, string> p)
    {
        string tableName = store.TableForClass(className ?? "") ?? throw new ShopException(500, "Neznámá třída: " + className);
        Table t = store.Get(tableName, true);
        Row r = t.FindByID(int.TryParse(objectId, out int id) ? id : 0) ?? throw new ShopException(500, $"Objekt {className} {objectId} neexistuje.");
        string enc(string s) => SitePages.HtmlText(s);
        byte[] template = string.IsNullOrEmpty(sablona) ? null : files.ReadWebFile("templates/" + FileStore.UrlName(sablona) + ".html");
        if (template == null)
        {
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(enc(sablona ?? className)).Append("</title></head><body>\n");
            sb.Append("<h1>").Append(enc(sablona ?? className)).Append("</h1>\n<table>\n");
            foreach (string c in t.Columns)
                sb.Append("<tr><th>").Append(enc(c)).Append("</th><td>").Append(enc(r.Get(c))).Append("</td></tr>\n");
            sb.Append("</table>\n</body></html>\n");
            return sb.ToString();
        }
        return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(template), @"\{(\w+)\}", m =>
            t.HasColumn(m.Groups[1].Value) ? enc(r.Get(m.Groups[1].Value)) : p(m.Groups[1].Value) is string v ? enc(v) : m.Value);
    }

    /// <summary>
    /// A DateTime as .NET's BinaryFormatter writes it (MS-NRBF: header, the System.DateTime class
    /// record with its members ticks and dateData, end), which Shopconnect.GetLastFileWriteTime reads.
    /// </summary>
    public static byte[] SerializedDateTime(DateTime value)
    {
        long ticks = DateTime.SpecifyKind(value, DateTimeKind.Unspecified).Ticks;
        using var ms = new MemoryStream();
        using var w = new BinaryWriter(ms, Encoding.UTF8);
        w.Write((byte)0); w.Write(1); w.Write(-1); w.Write(1); w.Write(0);   // SerializationHeaderRecord
        w.Write((byte)4); w.Write(1); w.Write("System.DateTime"); w.Write(2); // SystemClassWithMembersAndTypes
        w.Write("ticks"); w.Write("dateData");
        w.Write((byte)0); w.Write((byte)0);                                    // both primitive
        w.Write((byte)9); w.Write((byte)16);                                   // Int64, UInt64
        w.Write(ticks); w.Write((ulong)ticks);
        w.Write((byte)11);                                                     // MessageEnd
        w.Flush();
        return ms.ToArray();
    }
}
