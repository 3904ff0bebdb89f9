// Stands in for the shop web server's file storage: the files stored by Shopconnect's
// SaveFileData/LoadFileData (by ident and ID), the site's files written by UploadFile and the CSS
// editor, the pictures (ImageOriginals and their ImageVersions rows with the bytes beside them) and
// the transports that carry uploads larger than one request (ExtraLoadStart/ExtraLoadUploadChunk).
// Everything lives under <data>/files; the seed set's files are put there on first start.
//
// Pictures are not resampled (no imaging library here): a version keeps its original's bytes and
// the size asked for (TrueWidth/TrueHeight), which the browser scales to.
using System.Buffers.Binary;
using System.Globalization;
using System.Text;

namespace ShopServer;

public sealed class FileStore
{
    readonly TableStore store;
    readonly string root;

    public FileStore(TableStore store)
    {
        this.store = store;
        root = Path.Combine(store.DataDir, "files");
        Directory.CreateDirectory(root);
        foreach (var (rel, data) in store.SeedFiles)
        {
            string path = Under(root, rel);
            if (File.Exists(path)) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }
    }

    /// <summary>A path under the folder; a relative part that would leave it is refused.</summary>
    static string Under(string folder, string relative)
    {
        string full = Path.GetFullPath(Path.Combine(folder, relative.Replace('\\', '/').TrimStart('/')));
        if (!full.StartsWith(Path.GetFullPath(folder) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            throw new ShopException(403, "Nepovolená cesta: " + relative);
        return full;
    }

    static void Write(string path, byte[] data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path + ".tmp", data);
        File.Move(path + ".tmp", path, true);
    }

    #region file data (by ident and ID)
    string DataPath(string ident, string id)
    {
        if (string.IsNullOrEmpty(ident) || ident.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || ident.Contains(".."))
            throw new ShopException(500, "Neplatný identifikátor souboru: " + ident);
        return Under(Path.Combine(root, "data"), ident + "/" + int.Parse(id, CultureInfo.InvariantCulture));
    }
    public byte[] LoadFileData(string ident, string id) { string p = DataPath(ident, id); return File.Exists(p) ? File.ReadAllBytes(p) : Array.Empty<byte>(); }
    public void SaveFileData(string ident, string id, byte[] data) => Write(DataPath(ident, id), data);
    public void RemoveFileData(string ident, string id) { string p = DataPath(ident, id); if (File.Exists(p)) File.Delete(p); }
    public DateTime LastFileWriteTime(string ident, string id) { string p = DataPath(ident, id); return File.Exists(p) ? File.GetLastWriteTime(p) : default; }
    #endregion

    #region the site's files (uploads, CSS)
    public string WebPath(string relativeUrl) => Under(Path.Combine(root, "web"), relativeUrl);
    public void UploadFile(string relativeUrl, byte[] data) => Write(WebPath(relativeUrl), data);
    public byte[] ReadWebFile(string relativeUrl)
    {
        if (relativeUrl.Trim('/', '\\').Length == 0) return null;
        string p = WebPath(relativeUrl);
        return File.Exists(p) ? File.ReadAllBytes(p) : null;
    }

    string CssDir => Path.Combine(root, "web", "css");
    public IEnumerable<string> CssList() =>
        Directory.Exists(CssDir) ? Directory.GetFiles(CssDir, "*.css").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal) : Enumerable.Empty<string>();
    string CssPath(string name)
    {
        if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !name.EndsWith(".css", StringComparison.OrdinalIgnoreCase))
            throw new ShopException(500, "Neplatný název CSS souboru: " + name);
        return Path.Combine(CssDir, name);
    }
    public string CssLoad(string name) { string p = CssPath(name); if (!File.Exists(p)) throw new ShopException(404, "Soubor " + name + " neexistuje."); return File.ReadAllText(p, Encoding.UTF8); }
    public void CssSave(string name, byte[] data) => Write(CssPath(name), data);
    #endregion

    #region transports of large uploads
    string TransportPath(string id)
    {
        if (!Guid.TryParse(id, out Guid g)) throw new ShopException(500, "Neplatné TransportID: " + id);
        return Path.Combine(root, "transport", g.ToString("N"));
    }
    public string ExtraLoadStart(long length)
    {
        string id = Guid.NewGuid().ToString("N");
        string p = TransportPath(id);
        Directory.CreateDirectory(Path.GetDirectoryName(p));
        using (var fs = File.Create(p)) fs.SetLength(length);
        return id;
    }
    public void ExtraLoadUploadChunk(string id, long position, long length, byte[] chunk)
    {
        string p = TransportPath(id);
        if (!File.Exists(p)) throw new ShopException(500, "Neznámé TransportID: " + id);
        if (chunk.Length != length) throw new ShopException(500, $"Délka dat {chunk.Length} neodpovídá Length {length}");
        using var fs = new FileStream(p, FileMode.Open, FileAccess.Write);
        if (position < 0 || position + length > fs.Length) throw new ShopException(500, "Část souboru je mimo jeho délku");
        fs.Position = position;
        fs.Write(chunk);
    }
    /// <summary>The assembled upload; the transport ends with it.</summary>
    public byte[] TakeTransport(string id)
    {
        string p = TransportPath(id);
        if (!File.Exists(p)) throw new ShopException(500, "Neznámé TransportID: " + id);
        byte[] data = File.ReadAllBytes(p);
        File.Delete(p);
        return data;
    }
    #endregion

    #region pictures
    string OrigPath(int id) => Path.Combine(root, "images", "orig", id.ToString(CultureInfo.InvariantCulture));
    string VersionPath(int id) => Path.Combine(root, "images", "var", id.ToString(CultureInfo.InvariantCulture));
    public byte[] ImageData(int origId) { string p = OrigPath(origId); return File.Exists(p) ? File.ReadAllBytes(p) : Array.Empty<byte>(); }
    public byte[] VersionData(int versionId) { string p = VersionPath(versionId); return File.Exists(p) ? File.ReadAllBytes(p) : null; }

    /// <summary>Stores a new original picture (AddImage): its row gets size, file size, CRC and address.</summary>
    public Row AddImage(string name, byte[] data)
    {
        var (width, height, ext) = ImageInfo(data);
        Table t = store.Get("ImageOriginals", true);
        string baseName = Path.GetFileNameWithoutExtension(name ?? "");
        var header = new List<string> { "Nazev", "Width", "Height", "FileSize", "CRC", "LastConsistencyCheck" };
        string[] values = { baseName, width.ToString(CultureInfo.InvariantCulture), height.ToString(CultureInfo.InvariantCulture),
            data.Length.ToString(CultureInfo.InvariantCulture), Crc32(data).ToString(CultureInfo.InvariantCulture), TableStore.FormatDateTime(DateTime.Now) };
        Row r = store.Insert(t, header, new List<string[]> { values })[0];
        r["RelativeURL"] = CreateRelativeURL(r.ID, baseName, ext);
        store.Save(t);
        Write(OrigPath(r.ID), data);
        return r;
    }

    /// <summary>
    /// The version of the original of the size asked for (GetImageVariant; the client fits a picture
    /// into a box itself before it asks): the one already made for that size, else a new one.
    /// </summary>
    public Row GetImageVariant(int origId, int width, int height, string name = null)
    {
        Table orig = store.Get("ImageOriginals", true);
        Row o = orig.FindByID(origId) ?? throw new ShopException(500, "Obrázek " + origId + " neexistuje.");
        Table t = store.Get("ImageVersions", true);
        string inv(int n) => n.ToString(CultureInfo.InvariantCulture);
        Row found = t.Rows.FirstOrDefault(v => v.Get("MasterID") == inv(origId)
            && v.Get("TrueWidth") == inv(width) && v.Get("TrueHeight") == inv(height));
        if (found != null) return found;
        byte[] data = ImageData(origId);
        string ext = ImageInfo(data).Ext;
        string fileName = string.IsNullOrEmpty(name) ? (o.Get("Nazev").Length > 0 ? o.Get("Nazev") : inv(origId)) : Path.GetFileNameWithoutExtension(name);
        var header = new List<string> { "MasterID", "Width", "Height", "TrueWidth", "TrueHeight", "Nazev", "FileSize", "CRC", "LastConsistencyCheck" };
        string[] values = { inv(origId), inv(width), inv(height), inv(width), inv(height), name ?? "", inv(data.Length), Crc32(data).ToString(CultureInfo.InvariantCulture), TableStore.FormatDateTime(DateTime.Now) };
        Row r = store.Insert(t, header, new List<string[]> { values })[0];
        // versions live in the "imgvar" folder, stored with backslashes and no leading slash
        r["RelativeURL"] = $"imgvar\\{origId}\\{inv(width)}x{inv(height)}\\{UrlName(fileName)}{ext}";
        store.Save(t);
        Write(VersionPath(r.ID), data);
        return r;
    }

    /// <summary>The version row for an address of a picture on the site (a version's or an original's).</summary>
    public Row VersionForUrl(string url)
    {
        string path = url ?? "";
        if (Uri.TryCreate(path, UriKind.Absolute, out Uri u) && (u.Scheme == "http" || u.Scheme == "https")) path = u.AbsolutePath;
        int q = path.IndexOfAny(new[] { '?', '#' });
        if (q >= 0) path = path[..q];
        path = Uri.UnescapeDataString(path);
        string asVersion = path.TrimStart('/').Replace('/', '\\');
        Table t = store.Get("ImageVersions", true);
        Row v = t.Rows.FirstOrDefault(r => r.Get("RelativeURL").Equals(asVersion, StringComparison.OrdinalIgnoreCase)
                                       || r.Get("RelativeURL").Equals(path, StringComparison.OrdinalIgnoreCase));
        if (v != null) return v;
        Row o = store.Get("ImageOriginals", true).Rows.FirstOrDefault(r => r.Get("RelativeURL").Equals(path, StringComparison.OrdinalIgnoreCase));
        if (o == null) return null;
        return GetImageVariant(o.ID, int.Parse(o.Get("Width"), CultureInfo.InvariantCulture), int.Parse(o.Get("Height"), CultureInfo.InvariantCulture));
    }

    /// <summary>The bytes of a picture at an address of the site, or null.</summary>
    public byte[] PictureAt(string path)
    {
        string asVersion = path.TrimStart('/').Replace('/', '\\');
        Row v = store.Get("ImageVersions", true).Rows.FirstOrDefault(r => r.Get("RelativeURL").Equals(asVersion, StringComparison.OrdinalIgnoreCase));
        if (v != null) return VersionData(v.ID);
        Row o = store.Get("ImageOriginals", true).Rows.FirstOrDefault(r => r.Get("RelativeURL").Equals(path, StringComparison.OrdinalIgnoreCase));
        return o != null ? ImageData(o.ID) : null;
    }

    public static string AbsoluteUrlOfVersion(Row v)
    {
        string s = v.Get("RelativeURL").Replace('\\', '/');
        return s.StartsWith('/') ? s : "/" + s;
    }

    /// <summary>As ImageVersion.CreateRelativeURL: "/img/" + the ID's bytes as folders + name + extension.</summary>
    public static string CreateRelativeURL(int id, string name, string ext)
    {
        uint n = (uint)id;
        var dirs = new List<string>();
        for (int shift = 24; shift >= 8; shift -= 8)
        {
            uint b = (n >> shift) & 0xff;
            if (b != 0) dirs.Add(b.ToString(CultureInfo.InvariantCulture));
        }
        string file = string.IsNullOrEmpty(name) ? (n & 0xff).ToString(CultureInfo.InvariantCulture) : UrlName(name);
        string result = "/img/" + string.Concat(dirs.Select(d => d + "/")) + file;
        if (result.Length > 180) result = result[..180];
        return result + ext;
    }

    /// <summary>A name made fit for an address: letters without accents, digits, '-', '_' and '.'.</summary>
    public static string UrlName(string name)
    {
        var sb = new StringBuilder();
        foreach (char c in name.Normalize(NormalizationForm.FormD))
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
            if (char.IsAsciiLetterOrDigit(c) || c == '-' || c == '_' || c == '.') sb.Append(char.ToLowerInvariant(c));
            else if (sb.Length > 0 && sb[^1] != '-') sb.Append('-');
        }
        return sb.ToString().Trim('-');
    }

    /// <summary>Width, height and file extension from a PNG, GIF, JPEG or BMP header.</summary>
    public static (int Width, int Height, string Ext) ImageInfo(byte[] d)
    {
        if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            return (BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(20)), ".png");
        if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
            return (BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(6)), BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(8)), ".gif");
        if (d.Length >= 26 && d[0] == 'B' && d[1] == 'M')
            return (BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(18)), Math.Abs(BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(22))), ".bmp");
        if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
        {
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) { i++; continue; }
                byte marker = d[i + 1];
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                int len = BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 2));
                bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (sof)
                    return (BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 7)), BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 5)), ".jpg");
                i += 2 + len;
            }
            return (0, 0, ".jpg");
        }
        throw new ShopException(500, "Nepodporovaný formát obrázku.");
    }

    static readonly uint[] CrcTable = Enumerable.Range(0, 256).Select(n =>
    {
        uint c = (uint)n;
        for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
        return c;
    }).ToArray();

    public static uint Crc32(byte[] data)
    {
        uint c = 0xFFFFFFFFu;
        foreach (byte b in data) c = CrcTable[(c ^ b) & 0xff] ^ (c >> 8);
        return c ^ 0xFFFFFFFFu;
    }
    #endregion
}
