// Stands in for the shop web server's invoice document, <web>/faktuni.pdf?id=<FakturaUni ID>, which
// FakturaUni.ShowFakturaPDF opens after an invoice is made: a plain PDF (written here by hand, no
// library) with the invoice's number, dates, parties, items and totals from the FakturaUni and
// FakturaUniPolozka tables. No layout beyond lines of text; the site's own invoice template can't be had.
using System.Globalization;
using System.Text;

namespace ShopServer;

public static class InvoicePdf
{
    /// <summary>The PDF of the invoice, or null when no FakturaUni row has the ID.</summary>
    public static byte[] Make(TableStore store, string id)
    {
        if (!int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return null;
        Row f = store.Get("FakturaUni", true).FindByID(n);
        if (f == null) return null;
        Table itemsTable = store.Get("FakturaUniPolozka", true);
        var items = itemsTable.HasColumn("FakturaUniID") ? store.Where(itemsTable, "FakturaUniID", id).ToList() : new List<Row>();

        var lines = new List<(float X, string Text, bool Bold, float Size, bool NewLine)>();
        void Line(string text, bool bold = false, float size = 10) => lines.Add((50, text, bold, size, true));
        void Cell(float x, string text, bool bold = false) => lines.Add((x, text, bold, 10, false));
        string V(string column) => f.Get(column).Trim();
        string Date(string column) => TableStore.ParseDateTime(V(column)) is DateTime d ? d.ToString("d.M.yyyy", CultureInfo.InvariantCulture) : V(column);
        string Join(string sep, params string[] parts) => string.Join(sep, parts.Where(p => p.Length > 0));

        Line("Faktura " + V("CisloFakturyKomplet"), true, 16);
        Line("");
        Line("Datum vystavení: " + Date("DatumVystaveni") + "    Datum splatnosti: " + Date("DatumSplatnosti") + "    DUZP: " + Date("DatumUskutecneniPlneni"));
        Line(Join("    ", V("VariabilniSymbol").Length > 0 ? "Variabilní symbol: " + V("VariabilniSymbol") : "",
            V("FormaUhrady").Length > 0 ? "Forma úhrady: " + V("FormaUhrady") : "", V("ObjednavkaCislo").Length > 0 ? "Objednávka: " + V("ObjednavkaCislo") : ""));
        foreach (string side in new[] { "Dodavatel", "Odberatel" })
        {
            Line("");
            Line(side == "Dodavatel" ? "Dodavatel" : "Odběratel", true);
            foreach (string l in new[] {
                V(side + "_Nazev1"), V(side + "_Nazev2"),
                Join(" ", V(side + "_Ulice"), V(side + "_CisloPopisne")), Join(" ", V(side + "_PSC"), V(side + "_Mesto")),
                Join("    ", V(side + "_IC").Length > 0 ? "IČ: " + V(side + "_IC") : "", V(side + "_DIC").Length > 0 ? "DIČ: " + V(side + "_DIC") : ""),
                side == "Dodavatel" ? Join("    ", V("Dodavatel_Email"), V("Dodavatel_CisloUctu").Length > 0 ? "Účet: " + Join("/", V("Dodavatel_CisloUctu"), V("Dodavatel_KodBanky")) : "") : "" })
                if (l.Length > 0) Line(l);
        }
        Line("");
        float[] x = { 50, 270, 330, 400, 450, 510 };
        Line("Položka", true); Cell(x[1], "Množství", true); Cell(x[2], "Cena/j.", true); Cell(x[3], "DPH %", true); Cell(x[4], "Bez DPH", true); Cell(x[5], "S DPH", true);
        foreach (Row item in items)
        {
            Line(item.Get("Nazev"));
            Cell(x[1], item.Get("Mnozstvi")); Cell(x[2], item.Get("JednotkovaCena")); Cell(x[3], item.Get("ProcentoDPH"));
            Cell(x[4], item.Get("CenaBezDPH")); Cell(x[5], item.Get("CenaSDPH"));
        }
        Line("");
        string dph = V("DPH");
        if (dph.Length == 0 || TableStore.ParseDecimal(dph) == 0)
            if (TableStore.ParseDecimal(V("CenaSDPH")) is decimal s && TableStore.ParseDecimal(V("CenaBezDPH")) is decimal b)
                dph = (s - b).ToString("0.##", CultureInfo.GetCultureInfo("cs-CZ"));
        Line("Celkem bez DPH: " + V("CenaBezDPH"));
        Line("DPH: " + dph);
        Line("Celkem k úhradě: " + V("CenaSDPH"), true, 12);
        return Write(lines);
    }

    #region PDF
    static readonly Encoding Win1252 = CodePagesEncoding();

    static Encoding CodePagesEncoding()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        return Encoding.GetEncoding(1252, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
    }

    /// <summary>Glyph names of the letters outside Windows-1252 (WinAnsiEncoding) that the standard fonts have.</summary>
    static readonly Dictionary<char, string> Glyphs = new()
    {
        ['č'] = "ccaron", ['Č'] = "Ccaron", ['ď'] = "dcaron", ['Ď'] = "Dcaron", ['ě'] = "ecaron", ['Ě'] = "Ecaron",
        ['ň'] = "ncaron", ['Ň'] = "Ncaron", ['ř'] = "rcaron", ['Ř'] = "Rcaron", ['ť'] = "tcaron", ['Ť'] = "Tcaron",
        ['ů'] = "uring", ['Ů'] = "Uring", ['ľ'] = "lcaron", ['Ľ'] = "Lcaron", ['ĺ'] = "lacute", ['Ĺ'] = "Lacute",
        ['ŕ'] = "racute", ['Ŕ'] = "Racute", ['ő'] = "ohungarumlaut", ['ű'] = "uhungarumlaut", ['ł'] = "lslash", ['Ł'] = "Lslash",
        ['ą'] = "aogonek", ['ę'] = "eogonek", ['ś'] = "sacute", ['ź'] = "zacute", ['ż'] = "zdotaccent", ['ć'] = "cacute", ['ń'] = "nacute",
    };

    /// <summary>
    /// A PDF of A4 pages with the lines top-down (Helvetica, WinAnsiEncoding; the letters it lacks take
    /// codes of Windows-1252 characters that the text doesn't use, named in the font's /Differences).
    /// </summary>
    static byte[] Write(List<(float X, string Text, bool Bold, float Size, bool NewLine)> lines)
    {
        // the codes for letters outside Windows-1252
        var used = new HashSet<char>(lines.SelectMany(l => l.Text));
        var extra = new Dictionary<char, byte>();
        var free = Enumerable.Range(0x80, 0x80).Select(c => (byte)c)
            .Where(b => { try { return !used.Contains(Win1252.GetString(new[] { b })[0]); } catch (DecoderFallbackException) { return true; } });
        using (var codes = free.GetEnumerator())
            foreach (char c in used.Where(c => c >= 0x80 && Glyphs.ContainsKey(c) && !InWin1252(c)).OrderBy(c => c))
                if (codes.MoveNext()) extra[c] = codes.Current;

        byte[] Bytes(string text)
        {
            var b = new List<byte>();
            foreach (char c in text)
                b.Add(c < 0x80 ? (byte)c : extra.TryGetValue(c, out byte e) ? e : InWin1252(c) ? Win1252.GetBytes(c.ToString())[0] : (byte)'?');
            return b.ToArray();
        }

        // page contents
        var pages = new List<MemoryStream>();
        MemoryStream page = null;
        float y = 0, lineSize = 10;
        foreach (var l in lines)
        {
            if (l.NewLine)
            {
                y -= Math.Max(l.Size, 10) + 5;
                if (page == null || y < 50)
                {
                    page = new MemoryStream();
                    pages.Add(page);
                    y = 842 - 60;
                }
                lineSize = l.Size;
            }
            if (l.Text.Length == 0) continue;
            Ascii(page, FormattableString.Invariant($"BT /{(l.Bold ? "F2" : "F1")} {(l.NewLine ? l.Size : lineSize)} Tf {l.X} {y} Td ("));
            foreach (byte b in Bytes(l.Text))
            {
                if (b == '(' || b == ')' || b == '\\') page.WriteByte((byte)'\\');
                page.WriteByte(b);
            }
            Ascii(page, ") Tj ET\n");
        }

        var pdf = new MemoryStream();
        var offsets = new List<long>();
        void Obj(string body, byte[] stream = null)
        {
            offsets.Add(pdf.Position);
            Ascii(pdf, offsets.Count + " 0 obj\n" + body);
            if (stream != null)
            {
                Ascii(pdf, "\nstream\n");
                pdf.Write(stream);
                Ascii(pdf, "\nendstream");
            }
            Ascii(pdf, "\nendobj\n");
        }
        Ascii(pdf, "%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
        string encoding = "<< /Type /Encoding /BaseEncoding /WinAnsiEncoding /Differences [" +
            string.Concat(extra.OrderBy(e => e.Value).Select(e => " " + e.Value + " /" + Glyphs[e.Key])) + " ] >>";
        int firstPage = 5;
        Obj("<< /Type /Catalog /Pages 2 0 R >>");
        Obj("<< /Type /Pages /Kids [" + string.Concat(pages.Select((_, i) => " " + (firstPage + 2 * i) + " 0 R")) + " ] /Count " + pages.Count + " >>");
        Obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding " + encoding + " >>");
        Obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding " + encoding + " >>");
        for (int i = 0; i < pages.Count; i++)
        {
            Obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents " + (firstPage + 2 * i + 1) + " 0 R >>");
            byte[] content = pages[i].ToArray();
            Obj("<< /Length " + content.Length + " >>", content);
        }
        long xref = pdf.Position;
        Ascii(pdf, "xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
        foreach (long o in offsets) Ascii(pdf, o.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
        Ascii(pdf, "trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
        return pdf.ToArray();
    }

    static bool InWin1252(char c)
    {
        try { Win1252.GetBytes(c.ToString()); return true; }
        catch (EncoderFallbackException) { return false; }
    }

    /// <summary>Text of the PDF's own syntax (and the binary marker's Latin-1 bytes).</summary>
    static void Ascii(Stream s, string text) => s.Write(Encoding.Latin1.GetBytes(text));
    #endregion
}
