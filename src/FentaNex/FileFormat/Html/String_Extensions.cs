/*
 * String extensions that strip tag markup, URL-encode and HTML-encode or decode text, and turn
 * line breaks into HTML. HtmlEncode scans first with MaHtmlSpecial and then escapes each character
 * that JeToHtmlSpecial flags. Both line-break converters pass the text through HtmlEncode before
 * adding their own tags, so the markup they emit is never escaped.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System.Linq;
using System.Text;
using System.Web;

namespace FentaNex.FileFormat.Html;

public static class String_Extensions
{
    public static string RemoveHtmlMarks(this string strText)
    {
        StringBuilder sb = new();

        // Set while inside a tag; there is no nesting count, so an unclosed '<' drops the rest of
        // the text.
        bool jeTag = false;

        foreach (char c in strText)
        {
            switch (c)
            {
                case '<':
                    jeTag = true;
                    continue;

                // A stray '>' outside a tag is dropped as well; for example, "a<b>c>d" gives
                // "acd".
                case '>':
                    jeTag = false;
                    continue;

                default:
                    if (!jeTag) sb.Append(c);
                    continue;
            }
        }
        return sb.ToString();
    }

    public static string UrlDecode(this string strText)
    {
        return HttpUtility.UrlDecode(strText);
    }

    public static string UrlEncode(this string strText)
    {
        return HttpUtility.UrlEncode(strText);
    }

    public static string? HtmlCRLFtoBRx(this string? strText)
    {
        if (strText.IsEmpty()) return strText;

        // Encoding runs before the tags are inserted; otherwise the new "<br />" would itself be
        // escaped.
        strText = strText.HtmlEncode();

        if (!strText.ContainsAnyOf('\n', '\r')) return strText;

        // The "\r\n" pair is replaced first so it yields one break, not two.
        strText = strText.Replace("\r\n", "<br />");
        strText = strText.Replace("\n", "<br />");
        strText = strText.Replace("\r", "<br />");

        return strText;
    }

    public static string? HtmlCRtoBRandLFtoP(this string? strText, string? strClassP = null)
    {
        if (strText == null) return null;

        // A CRLF pair turns into a line break within a paragraph, and only a bare "\n" starts a
        // new paragraph.
        strText = strText.Replace("\r\n", "\r");
        var arrParts = strText.SplitToSections("\n");

        StringBuilder sb = new();
        foreach (string strPart in arrParts)
        {
            var arrParts2 = strPart.SplitToSections("\r");

            string strPart2 = arrParts2.Select(a => a.HtmlEncode()).JoinStrings("<br />");

            // The class name is inserted as given, without encoding.
            if (strClassP.IsNotEmpty()) sb.Append("<p class=\"" + strClassP + "\">");
            else sb.Append("<p>");

            sb.Append(strPart2);
            sb.AppendLine("</p>");
        }
        return sb.ToString();
    }

    public static string HtmlDecode(this string strText)
    {
        return HttpUtility.HtmlDecode(strText);
    }

    public static string? HtmlEncode(this string? strSrc)
    {
        if (strSrc.IsEmpty()) return strSrc;
        // Text with nothing to escape is returned unchanged, with no new string built.
        if (!strSrc.MaHtmlSpecial()) return strSrc;

        var sb = new StringBuilder(strSrc.Length * 2);
        foreach (char c in strSrc)
        {
            if (c.JeToHtmlSpecial())
            {
                string strEncoded;

                // A non-breaking space gets the named entity; other flagged characters go to
                // HttpUtility.
                if (c == 0xA0) //nbsp
                    strEncoded = "&nbsp;";
                else
                    strEncoded = HttpUtility.HtmlEncode(c);

                sb.Append(strEncoded);
            }
            else sb.Append(c);
        }
        return sb.ToString();
    }

    public static bool MaHtmlSpecial(this string? strText)
    {
        if (strText.IsEmpty()) return false;

        return strText.Any(a => a.JeToHtmlSpecial());
    }

    private static bool JeToHtmlSpecial(this char c)
    {
        switch (c)
        {
            case ' ':
            case '&':
            case '\'':
            case '<':
            case '>':
            case '\"':
            case '\u00A0':
            case '\u00AD':
                return true;

            default:
                return false;
        }
    }
}
