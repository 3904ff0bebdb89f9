// Stands in for the shop web server's remote-SQL page, the server side of
// FentaNex.Data.RemoteSql.RemoteConnectorClient (src/FentaNex/Data/RemoteSql): the client posts a
// TransactionRequest as JSON
//   {"UserName", "Password", "RollbackTestMode", "RemoteLoggerClassName",
//    "List_Request": [{"RequestType": "Select"|"Insert"|"Update"|"Delete", "RequestID", "TableName",
//                      "Where": {"ConditionType": "All"|"ColnameEQValue", "ColumnName", "Value"},
//                      "Rows": [{"Data": {...}, "RowMemoryIdent"}], "IdentityColumnName"}, ...]}
// and reads back a TransactionResponse
//   {"Responses": [{"RequestType", "RequestID", "TableName", "RowCount",
//                   "DataRecords" (Select) | "Identities", "ChangedValues" (Insert)}, ...],
//    "ExceptionThrown", "ExceptionMessage"}.
// The requests run as one transaction over the stand-in's tables: all of them, or (on an error, or
// in RollbackTestMode) none. The program names no address for it; the stand-in serves it at
// <web>/remote-sql.aspx.
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace ShopServer;

public sealed class RemoteSqlHandler
{
    readonly TableStore store;

    public RemoteSqlHandler(TableStore store) { this.store = store; }

    public async Task Handle(HttpContext ctx)
    {
        Stream input = ctx.Request.Body;
        if (ctx.Request.Headers.ContentEncoding == "gzip") input = new GZipStream(input, CompressionMode.Decompress);
        string json;
        using (var reader = new StreamReader(input, Encoding.UTF8)) json = await reader.ReadToEndAsync();

        var responses = new JsonArray();
        string error = null;
        try
        {
            JsonObject request = JsonNode.Parse(json)?.AsObject() ?? throw new FormatException("Prázdný požadavek.");
            lock (store.Sync)
            {
                CheckCredentials((string)request["UserName"], (string)request["Password"]);
                bool rollbackTestMode = request["RollbackTestMode"]?.GetValue<bool>() ?? false;
                RunTransaction(request["List_Request"] as JsonArray ?? throw new FormatException("Chybí List_Request."), responses, rollbackTestMode);
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            error = ex.Message;
            responses.Clear();
        }
        var result = new JsonObject { ["Responses"] = responses, ["ExceptionThrown"] = error != null, ["ExceptionMessage"] = error };
        byte[] body = Encoding.UTF8.GetBytes(result.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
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

    /// <summary>Runs the requests in order; the tables they touched are put back as they were when one fails (or in test mode), else saved.</summary>
    void RunTransaction(JsonArray requests, JsonArray responses, bool rollbackTestMode)
    {
        var before = new Dictionary<Table, (List<Row> Rows, List<string> Columns, Dictionary<string, string> Types, int LastID)>();
        Table Touch(string name, bool create)
        {
            Table t = store.Get(name, create) ?? throw new InvalidOperationException("Invalid object name '" + name + "'.");
            if (!before.ContainsKey(t))
                before[t] = (t.Rows.Select(r => new Row(r)).ToList(), t.Columns.ToList(), new Dictionary<string, string>(t.Types), t.LastID);
            return t;
        }
        bool ok = false;
        try
        {
            foreach (JsonNode node in requests)
            {
                JsonObject req = node as JsonObject ?? throw new FormatException("Požadavek není objekt.");
                string type = (string)req["RequestType"];
                Table t = Touch((string)req["TableName"], type == "Insert");
                var resp = new JsonObject { ["RequestType"] = type, ["RequestID"] = (int)req["RequestID"], ["TableName"] = t.Name };
                switch (type)
                {
                    case "Select":
                        {
                            var records = new JsonArray();
                            foreach (Row r in Matching(t, req["Where"] as JsonObject)) records.Add(ToJson(t, r));
                            resp["RowCount"] = records.Count;
                            resp["DataRecords"] = records;
                            break;
                        }
                    case "Delete":
                        {
                            var doomed = Matching(t, req["Where"] as JsonObject).ToHashSet();
                            resp["RowCount"] = t.Rows.RemoveAll(doomed.Contains);
                            break;
                        }
                    case "Insert":
                        {
                            string idCol = (string)req["IdentityColumnName"] ?? "ID";
                            var identities = new JsonArray();
                            var changed = new JsonArray();
                            foreach (JsonNode rowNode in req["Rows"] as JsonArray ?? new JsonArray())
                            {
                                JsonObject data = rowNode?["Data"] as JsonObject ?? throw new FormatException("Řádek bez Data.");
                                Row r = t.NewRow();
                                Assign(t, r, data);
                                if (data.ContainsKey(idCol))
                                {
                                    if (t.FindByID(r.ID) != null) throw new InvalidOperationException($"Violation of PRIMARY KEY: {t.Name} {idCol} = {r.ID}");
                                    t.LastID = Math.Max(t.LastID, r.ID);
                                    identities.Add(0);
                                    changed.Add(null);
                                }
                                else
                                {
                                    int id = t.NextID();
                                    r[idCol] = id.ToString(CultureInfo.InvariantCulture);
                                    identities.Add(id);
                                    changed.Add(new JsonObject { [idCol] = id });
                                }
                                t.Rows.Add(r);
                            }
                            resp["RowCount"] = identities.Count;
                            resp["Identities"] = identities;
                            resp["ChangedValues"] = changed;
                            break;
                        }
                    case "Update":
                        {
                            string idCol = (string)req["IdentityColumnName"] ?? "ID";
                            int count = 0;
                            foreach (JsonNode rowNode in req["Rows"] as JsonArray ?? new JsonArray())
                            {
                                JsonObject data = rowNode?["Data"] as JsonObject ?? throw new FormatException("Řádek bez Data.");
                                string id = ToText(t, idCol, data[idCol]);
                                foreach (Row r in store.Where(t, idCol, id).ToList())
                                {
                                    Assign(t, r, data, idCol);
                                    count++;
                                }
                            }
                            resp["RowCount"] = count;
                            break;
                        }
                    default:
                        throw new NotImplementedException(type);
                }
                responses.Add(resp);
            }
            ok = !rollbackTestMode;
        }
        finally
        {
            foreach (var (t, b) in before)
            {
                if (!ok)
                {
                    t.Rows.Clear(); t.Rows.AddRange(b.Rows);
                    t.Columns.Clear(); t.Columns.AddRange(b.Columns);
                    t.Types.Clear(); foreach (var kv in b.Types) t.Types[kv.Key] = kv.Value;
                    t.LastID = b.LastID;
                }
                else
                    store.Save(t);
            }
        }
    }

    IEnumerable<Row> Matching(Table t, JsonObject where)
    {
        string type = (string)where?["ConditionType"] ?? "All";
        switch (type)
        {
            case "All": return t.Rows.ToList();
            case "ColnameEQValue":
                {
                    string column = (string)where["ColumnName"];
                    return store.Where(t, column, ToText(t, column, where["Value"])).ToList();
                }
            default: throw new NotImplementedException(type);
        }
    }

    void Assign(Table t, Row r, JsonObject data, string skip = null)
    {
        foreach (var (column, value) in data)
        {
            if (column.Equals(skip, StringComparison.OrdinalIgnoreCase)) continue;
            t.AddColumn(column);
            string name = t.Columns.First(c => c.Equals(column, StringComparison.OrdinalIgnoreCase));
            r[name] = ToText(t, name, value);
        }
    }

    /// <summary>A JSON value (as JSDict writes it: numbers, true/false, strings, ISO dates, base64 bytes) in the tables' text form.</summary>
    static string ToText(Table t, string column, JsonNode value)
    {
        if (value == null) return "";
        string type = t.Types.GetValueOrDefault(column) ?? TableStore.GuessType(column);
        JsonValueKind kind = value.GetValueKind();
        string raw = kind == JsonValueKind.String ? value.GetValue<string>() : value.ToJsonString();
        switch (type)
        {
            case "bool":
                return (kind == JsonValueKind.True || TableStore.ParseBool(raw)) ? "True" : "False";
            case "decimal": case "decimalx":
                return TableStore.ParseDecimal(raw) is decimal d ? d.ToString(CultureInfo.InvariantCulture).Replace('.', ',') : raw;
            case "datetime": case "datetimex":
                if (DateTime.TryParse(raw, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt)) return TableStore.FormatDateTime(dt);
                return TableStore.ParseDateTime(raw) is DateTime d2 ? TableStore.FormatDateTime(d2) : raw;
            default:
                return raw;
        }
    }

    /// <summary>A row with typed JSON values, as a DataRecord read from SQL and written by JSDict.</summary>
    static JsonObject ToJson(Table t, Row r)
    {
        var o = new JsonObject();
        foreach (string c in t.Columns)
        {
            string v = r.Get(c);
            string type = t.Types[c];
            o[c] = v.Length == 0 && type is not "string" ? null : type switch
            {
                "int" or "intx" => int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? JsonValue.Create(n) : JsonValue.Create(v),
                "long" => long.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? JsonValue.Create(l) : JsonValue.Create(v),
                "bool" => JsonValue.Create(TableStore.ParseBool(v)),
                "decimal" or "decimalx" => TableStore.ParseDecimal(v) is decimal d ? JsonValue.Create(d) : JsonValue.Create(v),
                "datetime" or "datetimex" => TableStore.ParseDateTime(v) is DateTime dt ? JsonValue.Create(dt.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)) : JsonValue.Create(v),
                _ => JsonValue.Create(v),
            };
        }
        return o;
    }
}
