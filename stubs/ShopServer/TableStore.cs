// Stands in for the shop web server's SQL database: the tables that shopconnect.aspx reads and
// writes. Each table is kept in a plain text file <data>/tables/<Table>.txt in the transfer format
// of Shopconnect (a header line of column names, then one line per row, values ';'-separated and
// escaped as Shopconnect.EncodeForTransfer does). The column list and types of each table come from
// Schema.txt (made from the program's data classes by tools/make-schema.py); a table file missing
// from the data folder is created from its section in Seed.txt, or empty. Columns a client sends
// that the schema doesn't know are added to the table. IDs are assigned on insert (highest + 1).
using System.Globalization;
using System.Text;

namespace ShopServer;

/// <summary>One row: column name (case-insensitive, as in SQL) to its value in transfer form.</summary>
public sealed class Row : Dictionary<string, string>
{
    public Row() : base(StringComparer.OrdinalIgnoreCase) { }
    public Row(Row other) : base(other, StringComparer.OrdinalIgnoreCase) { }
    public int ID => int.TryParse(this.GetValueOrDefault("ID"), out int n) ? n : 0;
    public string Get(string column) => this.GetValueOrDefault(column) ?? "";
}

public sealed class Table
{
    public string Name { get; }
    public List<string> Columns { get; } = new();
    public Dictionary<string, string> Types { get; } = new(StringComparer.OrdinalIgnoreCase);
    public List<Row> Rows { get; } = new();
    public Table(string name) { Name = name; }

    /// <summary>Whether the schema knows the table's columns (else its class isn't in the sources and columns come as clients send them).</summary>
    public bool HasSchema { get; set; }

    public bool HasColumn(string column) => Types.ContainsKey(column);

    public void AddColumn(string column, string type = null)
    {
        if (HasColumn(column)) return;
        Columns.Add(column);
        Types[column] = type ?? TableStore.GuessType(column);
        foreach (Row r in Rows) r[column] = TableStore.DefaultValue(Types[column]);
    }

    public Row NewRow()
    {
        var r = new Row();
        foreach (string c in Columns) r[c] = TableStore.DefaultValue(Types[c]);
        return r;
    }

    /// <summary>The highest ID ever given, so a deleted row's ID is not given again (as SQL's identity).</summary>
    public int LastID { get; set; }

    public Row FindByID(int id) => Rows.FirstOrDefault(r => r.ID == id);
    public int NextID() => LastID = Math.Max(LastID, Rows.Count == 0 ? 0 : Rows.Max(r => r.ID)) + 1;
}

public sealed class TableStore
{
    public string DataDir { get; }
    public object Sync { get; } = new();
    readonly string tablesDir;
    readonly Dictionary<string, List<(string Column, string Type)>> schema = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, string> classToTable = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, (List<string> Header, List<string[]> Rows)> seed = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Table> tables = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Files of the seed set ("[#files]" section): relative path under the files folder to contents.</summary>
    public Dictionary<string, byte[]> SeedFiles { get; } = new(StringComparer.OrdinalIgnoreCase);

    public TableStore(string dataDir, string seedDir)
    {
        DataDir = dataDir;
        tablesDir = Path.Combine(dataDir, "tables");
        Directory.CreateDirectory(tablesDir);
        LoadSchema(Path.Combine(seedDir, "Schema.txt"));
        LoadSeed(Path.Combine(seedDir, "Seed.txt"));
    }

    #region schema and seed
    void LoadSchema(string path)
    {
        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
        {
            if (line.Length == 0 || line.StartsWith('#')) continue;
            string[] parts = line.Split(';');
            string[] names = parts[0].Split('/');
            classToTable[names[1]] = names[0];
            var cols = new List<(string, string)>();
            foreach (string p in parts.Skip(1))
            {
                string[] ct = p.Split(':');
                // a record's own ID is always a number, whatever type its property was given
                cols.Add((ct[0], ct[0] == "ID" ? "int" : ct[1]));
            }
            schema[names[0]] = cols;
        }
    }

    void LoadSeed(string path)
    {
        if (!File.Exists(path)) return;
        string section = null;
        List<string> header = null;
        foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
        {
            string line = raw.TrimEnd('\r');
            if (line.Length == 0 || line.StartsWith('#')) continue;
            if (line.StartsWith('[') && line.EndsWith(']'))
            {
                section = line[1..^1];
                header = null;
                if (section != "#files") seed[section] = (null, new List<string[]>());
                continue;
            }
            if (section == null) continue;
            if (section == "#files")
            {
                int i = line.IndexOf(';');
                SeedFiles[line[..i]] = Convert.FromBase64String(line[(i + 1)..]);
                continue;
            }
            if (header == null)
            {
                header = SplitHeader(line);
                seed[section] = (header, seed[section].Rows);
            }
            else
                seed[section].Rows.Add(SplitRow(line, header.Count));
        }
    }
    #endregion

    #region types
    public static string GuessType(string column) =>
        column == "ID" || column.EndsWith("ID", StringComparison.Ordinal) ? "int" : "string";

    /// <summary>The value a new row has in a column it was not given (what SQL's defaults give the client).</summary>
    public static string DefaultValue(string type) => type switch
    {
        "int" or "long" or "decimal" => "0",
        "bool" => "False",
        _ => "",
    };

    public string TableForClass(string className) =>
        classToTable.GetValueOrDefault(className) ?? (schema.ContainsKey(className) ? className : null);

    /// <summary>Compares a stored value with the one asked for, as the column's SQL type does.</summary>
    public static bool ValueEquals(string type, string stored, string wanted)
    {
        stored ??= ""; wanted ??= "";
        switch (type)
        {
            case "int": case "intx": case "long":
                if (stored.Length == 0 && wanted.Length == 0) return true;
                return long.TryParse(NumberOrZero(stored, type), out long a) && long.TryParse(NumberOrZero(wanted, type), out long b) && a == b;
            case "bool":
                return ParseBool(stored) == ParseBool(wanted);
            case "decimal": case "decimalx":
                if (stored.Length == 0 || wanted.Length == 0) return stored.Length == wanted.Length;
                return ParseDecimal(stored) is decimal d1 && ParseDecimal(wanted) is decimal d2 && d1 == d2;
            case "datetime": case "datetimex":
                if (stored.Length == 0 || wanted.Length == 0) return stored.Length == wanted.Length;
                return ParseDateTime(stored) is DateTime t1 && ParseDateTime(wanted) is DateTime t2 && t1 == t2;
            default:
                // SQL Server's usual collation: case-insensitive, trailing spaces ignored
                return string.Equals(stored.TrimEnd(), wanted.TrimEnd(), StringComparison.OrdinalIgnoreCase);
        }
    }

    static string NumberOrZero(string s, string type) => s.Length == 0 && type != "intx" ? "0" : s;

    public static bool ParseBool(string s) =>
        s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1";

    public static decimal? ParseDecimal(string s)
    {
        s = s.Replace(" ", "").Replace("\u00a0", "");
        if (s.Contains(',') && !s.Contains('.')) s = s.Replace(',', '.');
        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d) ? d : null;
    }

    static readonly string[] DateFormats = { "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm", "d.M.yyyy", "d. M. yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd" };

    public static DateTime? ParseDateTime(string s) =>
        DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : null;

    /// <summary>A date as the shop's server writes it (Czech culture).</summary>
    public static string FormatDateTime(DateTime d) => d.ToString("d.M.yyyy H:mm:ss", CultureInfo.InvariantCulture);
    #endregion

    #region tables
    /// <summary>The table, loaded from its file, or made from the seed or the schema; null when nothing knows it.</summary>
    public Table Get(string name, bool create = false)
    {
        if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains(".."))
            throw new ShopException(500, "Invalid object name '" + name + "'.");
        if (tables.TryGetValue(name, out Table t)) return t;
        string file = TableFile(name);
        bool known = schema.ContainsKey(name) || seed.ContainsKey(name) || File.Exists(file);
        if (!known && !create) return null;
        t = new Table(schema.Keys.FirstOrDefault(k => k.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? name);
        if (schema.TryGetValue(name, out var cols))
            foreach (var (c, type) in cols) t.AddColumn(c, type);
        t.HasSchema = cols != null && cols.Count > 0;
        if (File.Exists(file))
        {
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            string last = lines.FirstOrDefault(l => l.StartsWith(LastIDComment, StringComparison.Ordinal));
            if (last != null) t.LastID = int.Parse(last[LastIDComment.Length..], CultureInfo.InvariantCulture);
            ReadRows(t, lines.Where(l => !l.StartsWith('#')));
        }
        else if (seed.TryGetValue(name, out var s) && s.Header != null)
        {
            foreach (string c in s.Header) t.AddColumn(c);
            foreach (string[] values in s.Rows)
            {
                Row r = t.NewRow();
                for (int i = 0; i < s.Header.Count; i++) r[s.Header[i]] = values[i];
                t.Rows.Add(r);
            }
            Save(t);
        }
        if (!t.HasColumn("ID")) t.AddColumn("ID", "int");
        tables[name] = t;
        return t;
    }

    const string LastIDComment = "# last ID given: ";

    string TableFile(string name) => Path.Combine(tablesDir, name + ".txt");

    /// <summary>Writes the table to its file (whole, through a temporary file).</summary>
    public void Save(Table t)
    {
        var sb = new StringBuilder();
        sb.Append("# Table ").Append(t.Name).Append(" of the shop-server stand-in (stands in for the shop's SQL table); transfer format of Shopconnect\n");
        sb.Append(LastIDComment).Append(t.LastID.ToString(CultureInfo.InvariantCulture)).Append('\n');
        sb.Append(Format(t, t.Rows)).Append('\n');
        string file = TableFile(t.Name);
        File.WriteAllText(file + ".tmp", sb.ToString(), new UTF8Encoding(false));
        File.Move(file + ".tmp", file, true);
    }

    static void ReadRows(Table t, IEnumerable<string> lines)
    {
        List<string> header = null;
        foreach (string line in lines)
        {
            if (line.Trim().Length == 0) continue;
            if (header == null)
            {
                header = SplitHeader(line);
                foreach (string c in header) t.AddColumn(c);
                continue;
            }
            string[] values = SplitRow(line, header.Count);
            Row r = t.NewRow();
            for (int i = 0; i < header.Count; i++) r[header[i]] = values[i];
            t.Rows.Add(r);
        }
    }
    #endregion

    #region transfer format
    const char EncCR = '！', EncLF = '＂', EncSemicolon = '＃';

    /// <summary>As Shopconnect.EncodeForTransfer.</summary>
    public static string Encode(string value)
    {
        if (value.IndexOfAny(new[] { '\r', '\n', ';' }) >= 0)
        {
            value = value.Replace(EncLF, ' ').Replace(EncCR, ' ').Replace(EncSemicolon, ' ');
            value = value.Replace('\n', EncLF).Replace('\r', EncCR).Replace(';', EncSemicolon);
        }
        return value;
    }

    /// <summary>As Shopconnect.DecodeFromTransfer.</summary>
    public static string Decode(string value) =>
        value.Replace(EncLF, '\n').Replace(EncCR, '\r').Replace(EncSemicolon, ';');

    static List<string> SplitHeader(string line)
    {
        var h = line.TrimEnd('\r').Split(';').ToList();
        if (h.Count > 0 && h[^1].Length == 0) h.RemoveAt(h.Count - 1);   // the client ends its header with ';'
        return h;
    }

    static string[] SplitRow(string line, int columns)
    {
        string[] v = line.TrimEnd('\r').Split(';');
        if (v.Length == columns + 1 && v[^1].Length == 0) v = v[..^1];
        if (v.Length != columns) throw new ShopException(500, "Chybný formát vstupních dat: " + v.Length + " hodnot pro " + columns + " sloupců");
        return v.Select(Decode).ToArray();
    }

    /// <summary>Reads rows the client sent (Shopconnect.ArrayToBinary): column names, then rows of values.</summary>
    public static (List<string> Header, List<string[]> Rows) Parse(string text)
    {
        List<string> header = null;
        var rows = new List<string[]>();
        foreach (string line in text.Split('\n'))
        {
            if (line.TrimEnd('\r').Length == 0) continue;
            if (header == null) header = SplitHeader(line);
            else rows.Add(SplitRow(line, header.Count));
        }
        return (header ?? new List<string>(), rows);
    }

    /// <summary>
    /// Rows as the shop's server writes them: a header of the table's columns, then a line per row,
    /// each value followed by ';'. No line break after the last line: Shopconnect.BinaryToArrayEx
    /// reads an empty line of a one-column table (EditableContent) as a row with ID 0.
    /// </summary>
    public static string Format(Table t, IEnumerable<Row> rows)
    {
        var sb = new StringBuilder();
        sb.Append(string.Join(";", t.Columns));
        foreach (Row r in rows)
        {
            sb.Append('\n');
            foreach (string c in t.Columns) sb.Append(Encode(r.Get(c))).Append(';');
        }
        return sb.ToString();
    }
    #endregion

    #region select, insert, update, delete
    public IEnumerable<Row> Where(Table t, string column, string value)
    {
        if (!t.HasColumn(column))
        {
            if (t.HasSchema) throw new ShopException(500, "Invalid column name '" + column + "'.");
            t.AddColumn(column);   // a table whose columns only clients know: the column is empty in every row so far
        }
        string type = t.Types[column];
        return t.Rows.Where(r => ValueEquals(type, r.Get(column), value));
    }

    /// <summary>Inserts the rows (values by the client's header); each gets the next ID. Answers the stored rows.</summary>
    public List<Row> Insert(Table t, List<string> header, List<string[]> rows)
    {
        var result = new List<Row>();
        foreach (string[] values in rows)
        {
            Row r = t.NewRow();
            Assign(t, r, header, values);
            r["ID"] = t.NextID().ToString(CultureInfo.InvariantCulture);
            t.Rows.Add(r);
            result.Add(r);
        }
        Save(t);
        return result;
    }

    /// <summary>Updates the rows with the same ID (a row not found changes nothing, as SQL's UPDATE). Answers the stored rows.</summary>
    public List<Row> Update(Table t, List<string> header, List<string[]> rows)
    {
        var result = new List<Row>();
        int idCol = header.FindIndex(h => h.Equals("ID", StringComparison.OrdinalIgnoreCase));
        if (idCol < 0) throw new ShopException(500, "Update bez sloupce ID");
        foreach (string[] values in rows)
        {
            Row r = t.FindByID(int.TryParse(values[idCol], out int id) ? id : 0);
            if (r == null) continue;
            Assign(t, r, header, values);
            r["ID"] = id.ToString(CultureInfo.InvariantCulture);
            result.Add(r);
        }
        Save(t);
        return result;
    }

    public int Delete(Table t, IEnumerable<int> ids)
    {
        var set = ids.ToHashSet();
        int n = t.Rows.RemoveAll(r => set.Contains(r.ID));
        Save(t);
        return n;
    }

    static void Assign(Table t, Row r, List<string> header, string[] values)
    {
        for (int i = 0; i < header.Count; i++)
        {
            if (header[i].Equals("ID", StringComparison.OrdinalIgnoreCase)) continue;
            t.AddColumn(header[i]);
            string column = t.Columns.First(c => c.Equals(header[i], StringComparison.OrdinalIgnoreCase));
            r[column] = values[i];
        }
    }
    #endregion
}
