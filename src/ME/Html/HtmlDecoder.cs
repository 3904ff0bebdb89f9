/*
 * Turns raw HTML bytes into a string by choosing a text encoding. GetHTMLInString uses a name
 * given by the caller. Otherwise it reads the bytes as ASCII, parses the part before "<body" with
 * Doc and takes the charset from a content-type meta element. If there is none, it guesses from
 * byte counts of Czech accented letters in three encodings. The chosen name is trimmed and
 * resolved through GetEncodingFromHtmlName, which maps several windows-1250 spellings and, when a
 * name fails, falls back to meta detection from the data or to UTF-8. Two TimeMeter properties
 * time the meta detection.
 */
using System;
using System.Text;
using ME.Ut;

namespace ME.Html
{
    /// <summary>
    /// Static utility class with encodings for HTML.
    /// </summary>
    public class HtmlDecoder
    {
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private HtmlDecoder()
        {
        }

        /// <summary>
        /// Decodes sended data based on encoding specified in HTML
        /// </summary>
        public static string GetHTMLInString(byte[] arrData)
        {
            int CodePage;
            // The detected code page is read into a local and thrown away.
            return GetHTMLInString(arrData, null, out CodePage);
        }

        /// <summary>Decodes sended data based on encoding specified in input string.</summary>
        public static string GetHTMLInString(byte[] arrData, string strEncoding, out int nCodePage)
        {
            nCodePage = 0;
            // Null or empty input returns null with nCodePage 0, before any detection runs.
            if (arrData == null || arrData.Length == 0) return null;

            // A name of "0" counts as no name and starts detection.
            if (strEncoding == "0") strEncoding = null;

            Encoding enc;
            if (ME.Ut.Text.IsEmpty(strEncoding))
            {
                //detect from HTML
                string strPre = ME.Ut.Text.Decode(arrData, Encoding.ASCII);
                // ASCII decoding is enough to find the charset, because tags, attribute names and
                // charset names are ASCII. Other bytes become replacement characters and do not
                // affect the search.
                strEncoding = GetEncodingFromHTML(strPre);

                if (ME.Ut.Text.IsEmpty(strEncoding))
                {
                    // Reached only when no meta charset is found. It returns "utf-8",
                    // "windows-1250" or "iso-8859-2", so strEncoding is not null after this block.
                    strEncoding = AutoDetectCoding(arrData);
                }
            }

            if (strEncoding == "en-us") strEncoding = "ASCII";
            // A trailing semicolon is cut and spaces trimmed, e.g. "utf-8; " goes through Trim and
            // "utf-8;" becomes "utf-8".
            if (strEncoding.EndsWith(";")) strEncoding = strEncoding.Substring(0, strEncoding.Length - 1);
            strEncoding = strEncoding.Trim();

            // Passing arrData lets a name that cannot be resolved fall back to meta detection on
            // the same bytes.
            enc = GetEncodingFromHtmlName(strEncoding, arrData);
            if (enc != null)
            {
                // nCodePage reports the encoding actually used, e.g. 65001 for UTF-8 or 1250 for
                // windows-1250.
                nCodePage = enc.CodePage;
                string strText = enc.GetString(arrData);
                if (strText.Length > 0)
                {
                    // A byte order mark that GetString keeps appears as U+FEFF in front, and it is
                    // dropped so the text starts with the markup.
                    if (strText[0] == '\xFEFF') strText = strText.Substring(1);
                }
                return strText;
            }
            else
            {
                //unsupported
                nCodePage = 0;
                return null;
            }
        }

        /// <summary>
        /// Gets encoding from string representing encoding. Returs null if no encoding can be detected.
        /// </summary>
        /// <param name="strEncodingName">String with encoding name, eg. utf-8, win-1250, windows1250.</param>
        public static Encoding GetEncodingFromHtmlName(string strEncodingName)
        {
            // With no data, a name that cannot be resolved ends in UTF-8.
            return GetEncodingFromHtmlName(strEncodingName, null);
        }

        /// <summary>
        /// Gets encoding from string representing encoding. If no encoding can be detected data are automatically detected
        /// </summary>
        /// <param name="strEncodingName">String with encoding name, eg. utf-8, win-1250, windows1250.</param>
        /// <param name="arrData">Data to be used for automatic detection</param>
        public static Encoding GetEncodingFromHtmlName(string strEncodingName, byte[] arrData)
        {
            try
            {
                Encoding enc = null;
                // Quotes are removed because GetEncodingFromHTMLContent keeps them, e.g.
                // "\"utf-8\"" becomes "utf-8".
                strEncodingName = strEncodingName.Replace("\"", "");
                if (strEncodingName != null)
                {
                    // When the name splits into more than one section on ';', only the first
                    // section is used.
                    string[] arr = ME.Ut.Text.SplitToSectionsStr(strEncodingName, ';');
                    if (arr.Length > 1)
                        strEncodingName = arr[0];
                }

                // The lower-cased name is matched against fixed spellings. Nine windows-1250
                // spellings map to "windows-1250", and "utf8" maps to "UTF-8".
                switch (ME.Ut.Text.ToLower(strEncodingName))
                {
                    case "utf8": enc = Encoding.GetEncoding("UTF-8"); break;
                    case "win-1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "windows1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "window-1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "cp-1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "cp1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "iso-1250": enc = Encoding.GetEncoding("windows-1250"); break;
                    case "iso1250": enc = Encoding.GetEncoding("windows-1250"); break;

                    // For "no", the encoding comes from the meta element in arrData when data is
                    // given. Otherwise the name is passed on as it is.
                    case "no":
                        if (arrData != null) enc = GetEncodingFromHTML(arrData);
                        else enc = Encoding.GetEncoding(strEncodingName);
                        break;

                    // Any other name goes straight to Encoding.GetEncoding, which throws for a
                    // name it does not know and so ends in the catch below.
                    default: enc = Encoding.GetEncoding(strEncodingName); break;
                }

                return enc;
            }
            catch (Exception)
            {
                // On any exception the data, when given, decides through meta detection; otherwise
                // the result is UTF-8.
                if (arrData != null) return GetEncodingFromHTML(arrData);
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Timer for the byte-array overload of GetEncodingFromHTML; the next property times the
        /// string overload.
        /// </summary>
        private static TimeMeter TmGetEncodingFromHTMLByte { get; } = new TimeMeter("GetEncodingFromHTMLByte");

        private static TimeMeter TmGetEncodingFromHTMLString { get; } = new TimeMeter("GetEncodingFromHTMLString");

        /// <summary>
        /// Decode encoding from HTML.
        /// </summary>
        private static Encoding GetEncodingFromHTML(byte[] arrData)
        {
            TmGetEncodingFromHTMLByte.Start();
            string strPre = ME.Ut.Text.Decode(arrData, Encoding.ASCII);
            string strContentType = GetEncodingFromHTML(strPre);
            try
            {
                // When no charset is found, strContentType is null, GetEncoding throws, and the
                // result is ASCII. An unknown name also ends in ASCII.
                return Encoding.GetEncoding(strContentType);
            }
            catch (Exception)
            {
                return Encoding.ASCII;
            }
            finally
            {
                // The finally block stops the timer on both the normal return and the catch path.
                TmGetEncodingFromHTMLByte.End();
            }
        }

        /// <summary>
        /// Get encoding string from HTML string
        /// </summary>
        public static string GetEncodingFromHTML(string strHTML)
        {
            TmGetEncodingFromHTMLString.Start();
            //stop at boby
            int pos = ME.Ut.Text.IndexOfNoCase("<body", strHTML);
            if (pos >= 0)
            {
                strHTML = strHTML.Substring(0, pos);
            }
            Doc doc = new Doc();
            doc.PreserveIncorrectInput = true;
            doc.LoadJustEncodingOrHeader = true;
            doc.LoadFromString(strHTML);
            string strContentType = null;

            // The first content-type meta with a non-empty content decides. The loop stops there
            // even if that content has no charset, so later meta elements are not tried.
            foreach (Element elem in doc.GetAllElementsOfType("meta"))
            {
                string strHTTP_EQUIV = elem.GetAttribute("http-equiv");
                if (ME.Ut.Text.ToLower(strHTTP_EQUIV) != "content-type")
                {
                    continue;
                }
                string strContent = elem.GetAttribute("content");
                if (ME.Ut.Text.IsNotEmpty(strContent))
                {
                    strContentType = GetEncodingFromHTMLContent(strContent);
                    break;
                }
            }

            TmGetEncodingFromHTMLString.End();
            return strContentType;
        }

        /// <summary>
        /// Parse encoding from content attribute.
        /// </summary>
        public static string GetEncodingFromHTMLContent(string strContent)
        {
            int nLength = strContent.Length;
            // Case-insensitive search for "charset". A content without it gives null, and i + 7
            // below steps past the word.
            int i = ME.Ut.Text.IndexOfNoCase("charset", strContent);
            if (i >= 0)
            {
                //is there = ?
                i = i + 7;
                while (i < nLength && char.IsWhiteSpace(strContent[i])) i++;
                // After the spaces, the next character must be '=', so "charset utf-8" gives null.
                if (i >= nLength || strContent[i] != '=')
                    //not valid
                    return null;
                i++;
                while (i < nLength && char.IsWhiteSpace(strContent[i])) i++;

                //get encoding
                int nEnd = i;
                // The value runs to whitespace, ';' or the end, e.g. "text/html; charset = utf-8;
                // x" gives "utf-8". Quotes are kept.
                while (nEnd < nLength)
                {
                    char ch = strContent[nEnd];
                    if (char.IsWhiteSpace(ch) || ch == ';')
                    {
                        break;
                    }
                    nEnd++;
                }

                // An empty value, as in "charset=" or "charset=;", gives null.
                if (nEnd <= i)
                    //not valid
                    return null;
                return strContent.Substring(i, nEnd - i);
            }
            else
                return null;
        }

        /// <summary>Tries to detect encoding simply by counting diacritic character occurences for different encodings.
        /// </summary>
        public static string AutoDetectCoding(byte[] arrData)
        {
            //heuristics
            //has BOM
            if (arrData.Length >= 3 && arrData[0] == 0xef && arrData[1] == 0xBB && arrData[2] == 0xBF) return "utf-8";

            //higest difference
            int nDiacAcsii = CountDiacritics(arrData, "windows-1250");
            // Each score counts the input bytes that match some byte of the accented letters in
            // that encoding.
            int nDiacISO = CountDiacritics(arrData, "iso-8859-2");
            int nDiacUTF8 = CountDiacritics(arrData, "utf-8");

            // Windows-1250 wins only when its count is above both of the others, and iso-8859-2
            // must also beat utf-8. Every other case, including all-zero counts for plain ASCII
            // text, gives utf-8.
            if (nDiacAcsii > nDiacISO)
            {
                if (nDiacAcsii > nDiacUTF8)
                    return "windows-1250";
                else
                    return "utf-8";
            }
            else
            {
                if (nDiacISO > nDiacUTF8)
                    return "iso-8859-2";
                else
                    return "utf-8";
            }
        }
        /// <summary>
        /// Counts number of diacritics characters in arrData for strEncoding.
        /// </summary>
        public static int CountDiacritics(byte[] arrData, string strEncodingName)
        {
            // One flag for each possible byte value. arrMask[b] becomes 1 when b occurs in the
            // encoded letters.
            byte[] arrMask = new byte[256];
            string strDiacritics = "áčďéěíňóřšťůúýžÁČĎÉĚÍŇÓŘŠŤŮÚÝŽ";

            //generate encoding
            Encoding enc = Encoding.GetEncoding(strEncodingName);
            // In windows-1250 and iso-8859-2 each letter is one byte. In UTF-8 each is two bytes,
            // so both its lead and trail bytes are marked, and a UTF-8 letter in the data adds 2.
            byte[] arrDiacritics = enc.GetBytes(strDiacritics);

            foreach (byte b in arrDiacritics) arrMask[b] = 1;

            int nDiac = 0;
            // Summing the 0 or 1 flags gives the number of matching bytes. Indexing by a byte
            // always stays within 0..255.
            foreach (byte b in arrData) nDiac += arrMask[b];

            return nDiac;
        }

    }//endofclass

}
