/*
 * Builds an HTML page by appending fragments to a list and joining them when FinishDocument is
 * called. Any write made before StartDocument first starts a default document through CheckStart.
 * Flags for the document, table and row enforce the order TableStart, TableRowStart, cells,
 * TableRowEnd, TableFinish, and throw ArgumentException when a step comes out of order.
 * FinishDocument will not run while a table is open. Only WriteText and ConvertPureTextToHTML
 * escape markup; the other writers insert their text as given.
 */
using FentaNex.IO;
using ME.Ut;
using System;
using System.Collections;

namespace ME.Html;

public class Writer
{
    public Writer()
    {
    }

    /// <summary>
    /// The style text goes into the style block after StyleMain in every document this writer
    /// starts.
    /// </summary>
    public Writer(string strStyle)
    {
        HeadStyle = strStyle;
    }

    #region Vlastnosti

    /// <summary>
    /// Stays null with the default constructor; the string concatenation in StartDocument turns a
    /// null into nothing.
    /// </summary>
    private string HeadStyle { get; }

    /// <summary>
    /// Set this before StartDocument or the first write, since its value is copied into the head at
    /// that point.
    /// </summary>
    public string StyleMain
    {
        get { return strStyleMain; }
        set { strStyleMain = value; }
    }

    #endregion

    public static string Anchor(string strHRef)
    {
        return Anchor(strHRef, strHRef);
    }

    /// <summary>
    /// The href first passes through Path.GetURLWithHttpAndWww, and the link opens in a new window
    /// or tab. Neither the href nor the text is escaped.
    /// </summary>
    public static string Anchor(string strHRef, string strText)
    {
        strHRef = Path.GetURLWithHttpAndWww(strHRef);
        return "<a href=\"" + strHRef + "\" target=\"_blank\">" + strText + "</a>";
    }

    private bool bStarted = false;
    private bool bFinished = false;
    private bool bInTable = false;
    private bool bInTableRow = false;
    /// <summary>
    /// Default stylesheet: Arial body text and bordered table cells with collapsed borders.
    /// </summary>
    private string strStyleMain =
        "body{font-family: Arial;} table{border: solid 2px black; border-collapse: collapse; font-size: 9pt;}td{border: solid 1px gray; padding: 3px;} ";

    /// <summary>
    /// Holds fragments in output order. It stays null until the document starts; CheckStart runs
    /// before any append, either directly or through TableStart, which every table method requires.
    /// </summary>
    private ArrayList? arrHTML = null;

    /// <summary>
    /// Převede čistý text zadaný v programu do HTML.
    /// </summary>
    public static string ConvertPureTextToHTML(string strText)
    {
        // & must be replaced first, or the & in &lt; and &gt; would be escaped a second time.
        strText = strText.Replace("&", "&amp;");
        strText = strText.Replace("<", "&lt;");
        strText = strText.Replace(">", "&gt;");
        // Line breaks are converted after escaping, so the inserted p and br tags are not escaped.
        return ConvertCRLFtoPBR(strText);
    }

    /// <summary>
    /// Převede prostý text (s ukončení řádků) na text bez ukončení řádků se zalomením pomocí PBR/P.
    /// </summary>
    /// <remarks>Vloźí i <P></P></remarks>
    public static string ConvertCRLFtoPBR(string strText)
    {
        // CRLF is replaced first so it becomes a single \n rather than two, which would turn every
        // line break into a paragraph break.
        strText = strText.Replace("\r\n", "\n");
        strText = strText.Replace("\r", "\n");

        // Example: "a\r\n\r\nb\nc" becomes "<p>a</p><p>b<br />c</p>". Text with no blank line gets
        // no p wrapper, only br tags. Three newlines in a row leave a br at the start of the next
        // paragraph.
        if (strText.Contains("\n\n"))
        {
            strText = strText.Replace("\n\n", "</p><p>");
            strText = "<p>" + strText + "</p>";
        }

        strText = strText.Replace("\n", "<br />");

        return strText;
    }


    #region Založení dokumentu

    public void StartDocument()
    {
        StartDocument(null);
    }

    /// <summary>
    /// Discards anything written so far and resets every flag, so calling this mid-document
    /// restarts the page.
    /// </summary>
    public void StartDocument(string? strStyle)
    {
        arrHTML = new();
        var strHead = "<html><head><meta content=\"text/html; charset=UTF-8\" http-equiv=\"Content-Type\" /><meta content=\"no\" http-equiv=\"imagetoolbar\" /><style>" + strStyleMain + "\r\n" + HeadStyle + "</style></head>";

        arrHTML.Add(strHead);

        // A non-empty strStyle goes onto the body tag as its inline style.
        if (ME.Ut.Text.IsNotEmpty(strStyle))
        {
            arrHTML.Add("<body style=\"" + strStyle + "\">\r\n");
        }
        else
        {
            arrHTML.Add("<body>\r\n");
        }

        bStarted = true;
        bFinished = false;
        bInTable = false;
        bInTableRow = false;
    }

    #endregion


    #region Obsah

    /// <summary>
    /// Neither the URL nor the text is escaped, and unlike Anchor no target is set.
    /// </summary>
    public void WriteA(string strURL, string strText)
    {
        Write("<a href=\"" + strURL + "\">" + strText + "</a>");
    }

    /// <summary>
    /// Unlike Write and the heading methods, this escapes markup and converts line breaks.
    /// </summary>
    public void WriteText(string strText)
    {
        CheckStart();
        var strConv = Writer.ConvertPureTextToHTML(strText);
        arrHTML!.Add(strConv);
    }

    public void WriteP(string strText)
    {
        CheckStart();
        arrHTML!.Add("<p>" + strText + "</p>\r\n");
    }

    public void WriteH1(string strText)
    {
        CheckStart();
        arrHTML!.Add("<h1>" + strText + "</h1>\r\n");
    }

    public void WriteH1(string strText, string strStyle)
    {
        CheckStart();
        arrHTML!.Add("<h1 style=\"" + strStyle + "\">" + strText + "</h1>\r\n");
    }

    public void WriteH2(string strText)
    {
        CheckStart();
        arrHTML!.Add("<h2>" + strText + "</h2>\r\n");
    }

    public void WriteH2(string strText, string strStyle)
    {
        CheckStart();
        arrHTML!.Add("<h2 style=\"" + strStyle + "\">" + strText + "</h2>\r\n");
    }

    public void WriteH3(string strText)
    {
        CheckStart();
        arrHTML!.Add("<h3>" + strText + "</h3>\r\n");
    }

    public void Write(string strText)
    {
        CheckStart();
        arrHTML!.Add(strText);
    }

    public void WriteLine(string strText)
    {
        Write(strText);
        this.BR();
    }

    public void BR()
    {
        CheckStart();
        arrHTML!.Add("<br />\r\n");
    }

    public void HR()
    {
        CheckStart();
        arrHTML!.Add("<hr />\r\n");
    }

    #endregion


    #region Tabulka

    public void TableStart()
    {
        TableStart(null);
    }

    public void TableBegin()
    {
        TableStart(null);
    }

    /// <summary>
    /// Throws if a table is already open, so tables cannot be nested through this writer. An empty
    /// or null style yields a bare table tag.
    /// </summary>
    public void TableStart(string? strStyle)
    {
        CheckStart();
        if (bInTable)
            throw new ArgumentException("Tabulka už je založena");

        if (ME.Ut.Text.IsEmpty(strStyle))
            arrHTML!.Add("<table>\r\n");
        else
            arrHTML!.Add("<table style=\"" + strStyle + "\">\r\n");

        bInTable = true;
        bInTableRow = false;
    }

    public void TableAddRow(object[] arrColumns)
    {
        TableAddRow(arrColumns, null);
    }

    /// <summary>
    /// These are the params forms of TableAddRow and TableAddHeadRow.
    /// </summary>
    public void TableAddRowEx(params object[] arrColumns)
    {
        TableAddRow(arrColumns, null);
    }

    public void TableAddHeadRowEx(params object[] arrColumns)
    {
        TableAddHeadRow(arrColumns, null);
    }

    /// <summary>
    /// Opens and closes the row itself, so it throws if a row is already open from TableRowStart.
    /// </summary>
    public void TableAddRow(object[] arrColumns, string? strStyle)
    {
        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");

        TableRowStart(strStyle);
        foreach (object obj in arrColumns)
        {
            TableAddCell(obj);
        }

        // Clears the row flag and closes the row the same way TableRowEnd does.
        bInTableRow = false;
        arrHTML!.Add("</tr>\r\n");
    }

    public void TableAddHeadRow(object[] arrColumns, string? strStyle)
    {
        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");

        TableRowStart(strStyle);
        foreach (object obj in arrColumns)
        {
            TableAddTH(obj);
        }

        bInTableRow = false;
        arrHTML!.Add("</tr>\r\n");
    }

    public void TableRowStart()
    {
        TableRowStart(null);
    }

    public void TableRowStart(string? strStyle)
    {
        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");
        if (bInTableRow)
            throw new ArgumentException("Řádek už je založen");

        if (ME.Ut.Text.IsEmpty(strStyle))
            arrHTML!.Add("<tr>\r\n");
        else
            arrHTML!.Add("<tr style=\"" + strStyle + "\">\r\n");

        bInTableRow = true;
    }

    public void TableRowEnd()
    {
        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");
        if (!bInTableRow)
            throw new ArgumentException("Řádek není založena");

        arrHTML!.Add("</tr>\r\n");
        bInTableRow = false;
    }

    public void TableAddCell(object obj)
    {
        TableAddCell(obj, null);
    }

    public void TableAddTH(object obj)
    {
        TableAddTH(obj, null);
    }

    /// <summary>
    /// The format is chosen by the runtime type name, and a null object becomes an empty cell. Any
    /// style the caller gives, even an empty one, replaces the default alignment, and an empty
    /// style gives a plain td.
    /// </summary>
    public void TableAddCell(object? obj, string? strStyle)
    {
        if (obj is null)
            obj = "";

        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");
        if (!bInTableRow)
            throw new ArgumentException("Řádek není založen");

        string strOut;
        var strR = obj!.GetType().Name;
        switch (strR)
        {

            case "Decimal":
                // Decimals are treated as currency. Non-breaking spaces from the formatter become
                // &nbsp; so the amount stays on one line.
                strOut = ME.Ut.Obj.MenaToString((decimal)obj) + "&nbsp;Kč";
                strOut = strOut.Replace("\u00A0", "&nbsp;");
                if (strStyle is null)
                    strStyle = "text-align: right;";
                break;

            case "DateTime":
                // Uses ToShortDateString, so the format follows the current culture.
                strOut = ((DateTime)obj).ToShortDateString();
                if (strStyle is null)
                    strStyle = "text-align: right;";
                break;

            case "Double":
            case "Float":
            case "Int32":
                strOut = obj.ToString();
                if (strStyle is null)
                    strStyle = "text-align: center;";
                break;

            // Other values use ToString with newlines turned into br tags. The text is not
            // escaped.
            default:
                strOut = obj.ToString();
                strOut = strOut.Replace("\n", "<br>");
                break;
        }

        if (ME.Ut.Text.IsEmpty(strStyle))
            arrHTML!.Add("<td>" + strOut + "</td>");
        else
            arrHTML!.Add("<td style=\"" + strStyle + "\">" + strOut + "</td>");
    }

    /// <summary>
    /// Applies the same formatting rules as TableAddCell, but writes a th header cell.
    /// </summary>
    public void TableAddTH(object? obj, string? strStyle)
    {
        if (obj is null)
            obj = "";

        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");
        if (!bInTableRow)
            throw new ArgumentException("Řádek není založen");

        string strOut;
        var strR = obj!.GetType().Name;
        switch (strR)
        {

            case "Decimal":
                strOut = ME.Ut.Obj.MenaToString((decimal)obj) + "&nbsp;Kč";
                strOut = strOut.Replace("\u00A0", "&nbsp;");
                if (strStyle is null)
                    strStyle = "text-align: right;";
                break;

            case "DateTime":
                strOut = ((DateTime)obj).ToShortDateString();
                if (strStyle is null)
                    strStyle = "text-align: right;";
                break;

            case "Double":
            case "Float":
            case "Int32":
                strOut = obj.ToString();
                if (strStyle is null)
                    strStyle = "text-align: center;";
                break;

            default:
                strOut = obj.ToString();
                strOut = strOut.Replace("\n", "<br>");
                break;
        }

        if (ME.Ut.Text.IsEmpty(strStyle))
            arrHTML!.Add("<th>" + strOut + "</th>");
        else
            arrHTML!.Add("<th style=\"" + strStyle + "\">" + strOut + "</th>");
    }

    /// <summary>
    /// Throws while a row is still open, so each TableRowStart needs its TableRowEnd first.
    /// </summary>
    public void TableFinish()
    {
        if (!bInTable)
            throw new ArgumentException("Tabulka není založena");
        if (bInTableRow)
            throw new ArgumentException("Řádek tabulky není ukončen");

        arrHTML!.Add("</table>\r\n");
        bInTable = false;
    }

    public void TableEnd()
    {
        TableFinish();
    }

    #endregion

    #region Dokončení

    /// <summary>
    /// Throws unless a document was started and any table was finished. The closing tags are
    /// appended, and the whole fragment list is joined by ME.Ut.Obj.MergeArrayToString.
    /// </summary>
    public string FinishDocument()
    {
        if (!bStarted)
            throw new ArgumentException("HTML dokument není nastartován");

        if (bInTable)
            throw new ArgumentException("Tabulka není ukončena");

        if (!bFinished)
        {
            arrHTML!.Add("</table>\r\n</body>\r\n</html>\r\n");
        }

        return ME.Ut.Obj.MergeArrayToString(arrHTML!);
    }

    #endregion
    /// <summary>
    /// Starts a default document on first use, so callers can write without calling StartDocument
    /// first.
    /// </summary>
    private void CheckStart()
    {
        if (!bStarted)
            StartDocument();
    }
}
