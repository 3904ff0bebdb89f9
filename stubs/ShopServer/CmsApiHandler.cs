// Stands in for the shop web server's cms-api.aspx: the RemoteCallServer side of
// FentaNex.Cms.Api.CmsApiClient (src/FentaNex/Cms/Api). The client posts UTF-8 JSON
//   {"FunctionName": ..., "FunctionParams": {...}, "Credentials": {"AccountName": ..., "Password": ...}}
// (over https: the client fixes the scheme; the stand-in answers TLS on its port, see Program) and
// reads back
//   {"ReturnValue": {"ReturnData": {...}, "ChangedObjects": {"NeedReload": ["HodnotaVyctova", ...]}}, "Exception": null}
// or, when the call fails (a wrong name or password too),
//   {"ReturnValue": null, "Exception": {"Message": ..., "OriginalExceptionTypeName": ..., "StackTraceEx": ...}}.
// The one function the client calls (ECmsFunctionName) is VyctovaHodnota_ChangeValue.
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public sealed class CmsApiHandler
{
    readonly TableStore store;

    public CmsApiHandler(TableStore store) { this.store = store; }

    public async Task Handle(HttpContext ctx)
    {
        Stream input = ctx.Request.Body;
        if (ctx.Request.Headers.ContentEncoding == "gzip") input = new GZipStream(input, CompressionMode.Decompress);
        string requestJson;
        using (var reader = new StreamReader(input, Encoding.UTF8)) requestJson = await reader.ReadToEndAsync();

        JsonObject response;
        try
        {
            JsonObject request = JsonNode.Parse(requestJson)?.AsObject() ?? throw new FormatException("Prázdný požadavek.");
            string fn = (string)request["FunctionName"] ?? throw new FormatException("Chybí FunctionName.");
            JsonObject pars = request["FunctionParams"] as JsonObject ?? throw new FormatException("Chybí FunctionParams.");
            JsonObject cred = request["Credentials"] as JsonObject ?? throw new FormatException("Chybí Credentials.");
            JsonObject returnValue;
            lock (store.Sync)
            {
                CheckCredentials((string)cred["AccountName"], (string)cred["Password"]);
                returnValue = fn switch
                {
                    "VyctovaHodnota_ChangeValue" => VyctovaHodnota_ChangeValue(pars),
                    _ => throw new InvalidOperationException("Neznámá funkce: " + fn),
                };
            }
            response = new JsonObject { ["ReturnValue"] = returnValue, ["Exception"] = null };
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            response = new JsonObject
            {
                ["ReturnValue"] = null,
                ["Exception"] = new JsonObject
                {
                    ["Message"] = ex.Message,
                    ["OriginalExceptionTypeName"] = ex.GetType().FullName,
                    ["StackTraceEx"] = ex.StackTrace ?? "",
                },
            };
        }
        byte[] body = Encoding.UTF8.GetBytes(response.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength = body.Length;
        await ctx.Response.Body.WriteAsync(body);
    }

    void CheckCredentials(string account, string password)
    {
        Row user = string.IsNullOrEmpty(account) ? null : store.Where(store.Get("Users", true), "AccountName", account).FirstOrDefault();
        string hash = Convert.ToBase64String(MD5.HashData(Encoding.UTF8.GetBytes(password ?? "")));
        if (user == null || user.Get("PwdHash") != hash)
            throw new UnauthorizedAccessException("Chybné přihlašovací jméno nebo heslo.");
    }

    /// <summary>
    /// Gives the enumerated value (HodnotyVyctove row "ID") the new value "NewValue", in the column
    /// its property's type (Vlastnosti.TypID → TypyVlastnosti.Nazev) keeps it in; the client is told
    /// to reload the enumerated values.
    /// </summary>
    JsonObject VyctovaHodnota_ChangeValue(JsonObject pars)
    {
        int id = pars["ID"]?.GetValueKind() == JsonValueKind.Number ? (int)pars["ID"] : int.Parse((string)pars["ID"], CultureInfo.InvariantCulture);
        string newValue = (string)pars["NewValue"];
        if (string.IsNullOrWhiteSpace(newValue)) throw new ArgumentException("NewValue");
        Table values = store.Get("HodnotyVyctove", true);
        Row hv = values.FindByID(id) ?? throw new InvalidOperationException("Výčtová hodnota " + id + " neexistuje.");
        Row vlastnost = store.Get("Vlastnosti", true).FindByID(int.TryParse(hv.Get("VlastnostID"), out int v) ? v : 0)
                        ?? throw new InvalidOperationException("Vlastnost výčtové hodnoty " + id + " neexistuje.");
        Row typ = store.Get("TypyVlastnosti", true).FindByID(int.TryParse(vlastnost.Get("TypID"), out int t) ? t : 0);
        string typName = typ?.Get("Nazev").ToLowerInvariant() ?? "";
        (string column, string value) = typName switch
        {
            "enum" or "text" => ("HodnotaText", newValue),
            "integer" or "int" => ("HodnotaInt", int.Parse(newValue.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)),
            "decimal" => ("HodnotaDec", (TableStore.ParseDecimal(newValue) ?? throw new FormatException("Není číslo: " + newValue)).ToString(CultureInfo.InvariantCulture).Replace('.', ',')),
            "datetime" => ("HodnotaDateTime", TableStore.FormatDateTime(TableStore.ParseDateTime(newValue) ?? throw new FormatException("Není datum: " + newValue))),
            _ => throw new InvalidOperationException("Neznámý typ vlastnosti: " + typ?.Get("Nazev")),
        };
        store.Update(values, new List<string> { "ID", column }, new List<string[]> { new[] { id.ToString(CultureInfo.InvariantCulture), value } });
        return new JsonObject
        {
            ["ReturnData"] = new JsonObject(),
            ["ChangedObjects"] = new JsonObject { ["NeedReload"] = new JsonArray("HodnotaVyctova") },
        };
    }
}
