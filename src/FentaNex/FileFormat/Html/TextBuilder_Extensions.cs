/*
 * Writes HTML and JavaScript object text into a TextBuilder. The HTML helpers mirror the
 * StringBuilder ones: each attribute variant decides whether to write and then calls
 * HtmlAttrAlways, which adds a space and writes the encoded name="value". The JavaScript helpers
 * write name: value pairs that each end with a comma. Strings are escaped through JSString, and
 * arrays are built by MakeArrayRaw, which chooses a one-line or per-item layout from the total
 * length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Text;
using System.Web;

namespace FentaNex.FileFormat.Html
{
    /// <summary>
    /// Contains class extensions.
    /// </summary>
    public static class TextBuilder_Extensions
    {
        /// <summary>/// Apends HTML remark.</summary>
        public static TextBuilder AppendHtmlRemark (this TextBuilder sb, string strText)
        {
            // Spaces surround the text, so empty text gives "<!--  -->"; the text itself goes
            // through AppendHtmlText.
            sb.Append ("<!-- ");
            AppendHtmlText (sb, strText);
            sb.Append (" -->");

            return sb;
        }

        /// <summary>/// Apends HTML encoded text.</summary>
        public static TextBuilder AppendHtmlText (this TextBuilder sb, string strText)
        {
            // Empty text adds nothing; otherwise the HTML-encoded form is appended.
            if (strText.IsEmpty ())
                return sb;

            return sb.Append (strText.HtmlEncode ());
        }






        /// <summary>
        /// Adds a default attribute.
        /// </summary>
        public static TextBuilder HtmlAttrNN (this TextBuilder sb, string strName, string strValue)
        {
            // Only values for which IsNotEmpty holds produce an attribute, so an empty value
            // writes no name="" pair.
            if (strValue.IsNotEmpty ())
                sb.HtmlAttrAlways (strName, strValue);

            return sb; // Fluent
        }




        /// <summary>
        /// Adds a default attribute.
        /// </summary>
        public static TextBuilder HtmlAttrNN (this TextBuilder sb, string strName, int? nxVal)
        {
            // Routed through the int overload to the string overload, so 12 writes name="12" and
            // null writes nothing.
            if (nxVal.HasValue)
                sb.HtmlAttrNN (strName, nxVal.Value);

            return sb; // Fluent
        }




        /// <summary>
        /// Adds a default attribute.
        /// </summary>
        public static TextBuilder HtmlAttrNN (this TextBuilder sb, string strName, bool? bxVal)
        {
            // A present value is written in lowercase, as "true" or "false".
            if (bxVal.HasValue)
                sb.HtmlAttrAlways (strName, bxVal.Value ? "true" : "false");

            return sb; // Fluent
        }




        public static TextBuilder HtmlAttrNN (this TextBuilder sb, string strName, int nVal)
        {
            // Unlike HtmlAttrNonzero, zero is written, giving name="0".
            return sb.HtmlAttrNN (strName, nVal.ToString ());
        }




        public static TextBuilder HtmlAttrSimple (this TextBuilder sb, string strName, bool? bxVal)
        {
            // Repeats the name as the value, so true for "disabled" writes disabled="disabled";
            // false and null write nothing.
            if (bxVal.HasValue && bxVal.Value)
                sb.HtmlAttrNN (strName, strName);

            return sb; // Fluent
        }




        public static TextBuilder HtmlAttrSimple (this TextBuilder sb, string strName, bool bVal)
        {
            if (bVal)
                sb.HtmlAttrNN (strName, strName);

            return sb; // Fluent
        }




        public static TextBuilder HtmlAttrNonzero (this TextBuilder sb, string strName, int nVal)
        {
            // Zero counts as absent and is skipped; any other number is written through the string
            // overload.
            if (nVal != 0)
                sb.HtmlAttrNN (strName, nVal.ToString ());

            return sb; // Fluent
        }




        /// <summary>
        /// Adds a mandatory attribute string (single line).
        /// </summary>
        public static TextBuilder HtmlAttrAlways (this TextBuilder sb, string strName, int nValue)
        {
            return sb.HtmlAttrAlways (strName, nValue.ToString ());
        }




        /// <summary>
        /// Ensures whitespace at the end of html text.
        /// </summary>
        public static TextBuilder EnsureWiteSpaceAtEnd (this TextBuilder sb)
        {
            // Adds one space only when the last character is not whitespace, so attributes are
            // separated from the tag name and from each other.
            if (sb.LastChar.IsWhiteSpace () == false)
                sb.Append (" ");

            return sb; // Fluent
        }




        /// <summary>/// Ensures linefeed as the last character.</summary>
        public static TextBuilder EnsureLinefeedAtEnd (this TextBuilder sb)
        {
            // A last character of '\0' is treated like a linefeed and gets no '\n'; otherwise
            // repeated calls leave at most one linefeed.
            if (sb.LastChar != '\n' && sb.LastChar != '\0')
                sb.Append ('\n');

            return sb; // Fluent
        }




        /// <summary>
        /// Adds one attribute.
        /// </summary>
        public static TextBuilder HtmlAttrAlways (this TextBuilder sb, string strName, string strValue)
        {
            // The space check comes first so that chained calls give a="1" b="2".
            sb.EnsureWiteSpaceAtEnd ();
            sb.Append (strName);
            sb.Append ("=\"");
            // A null value still writes name=""; any other value is HTML-encoded.
            if (strValue != null)
                sb.Append (strValue.HtmlEncode ());
            sb.Append ("\"");

            return sb; // Fluent
        }




        /// <summary>
        /// Zajistí zápis dvojice s " na konci a interpunkcí.
        /// </summary>
        public static TextBuilder JSDictObject (this TextBuilder sb, string strName, string strValue)
        {
            // The value is written as an escaped string literal.
            return sb.Append (strName).Append (": ").JSString (strValue).Append (",");
        }




        /// <summary>
        /// Raw dvojice (value je tedy JSON text).
        /// </summary>
        public static TextBuilder JSDictObjectRaw (this TextBuilder sb, string strName, string strValue)
        {
            // The value is appended verbatim, for example the array text from JSDictArray, so it
            // must already be valid script text. The trailing comma lets pairs be chained, giving
            // a: 1,b: 2,.
            return sb.Append (strName).Append (": ").Append (strValue).Append (",");
        }




        /// <summary>
        /// Zápis neprázné pole.
        /// </summary>
        public static TextBuilder JSDictArrayNE (this TextBuilder sb, string strName, IEnumerable<string> arrValuesSrc, int nMaxLengthThreshold = 80)
        {
            // Null is rejected here, while an empty sequence is not an error.
            if (arrValuesSrc == null)
                throw new ArgumentNullException ();
            // The sequence is materialized once, so the emptiness test and the written items come
            // from the same enumeration; with no items, neither the name nor an array is written.
            string[] arrValues = arrValuesSrc.ToArray ();
            if (arrValues.Length == 0)
                return sb;
            return sb.JSDictArray (strName, arrValues, nMaxLengthThreshold);
        }




        /// <summary>
        /// Zápis pole.
        /// </summary>
        public static TextBuilder JSDictArray (this TextBuilder sb, string strName, IEnumerable<string> arrValues, int nMaxLengthThreshold = 80)
        {
            // Each text is quoted by MakeArrayTexts, then laid out by MakeArrayRaw and written as
            // a raw pair.
            string strArrayText = arrValues.MakeArrayTexts (nMaxLengthThreshold);

            return sb.JSDictObjectRaw (strName, strArrayText);
        }






        private static string MakeArrayTexts (this IEnumerable<string> arrTexts, int nMaxLengthThreshold)
        {
            return arrTexts.Select (a => a.AddQuotes ()).MakeArrayRaw (nMaxLengthThreshold);
        }

        /// <summary>/// Makes javascript array text</summary>
        private static string MakeArrayRaw (this IEnumerable<string> arrValues, int nMaxLengthThreshold)
        {
            // Each item counts its length plus three. With the default threshold of 80, four items
            // of 20 characters sum to 92 and take the multiline layout, while three sum to 69 and
            // stay on one line. The sequence is enumerated here and again in the loop.
            int nLengthSum = arrValues.Select (a => a.Length + 3).Sum ();
            bool bMultiline = nLengthSum > nMaxLengthThreshold;
            TextBuilder sb = new TextBuilder (TextBuilderMode.CRLF);

            // The layout flag is passed to Line after the opening bracket and after every item;
            // each item, the last included, is followed by a comma.
            sb.Append ("[").Line (bMultiline);
            foreach (string strValue in arrValues) {
                sb.Append (strValue).Append (",").Line (bMultiline);
            }
            sb.Append ("]");

            return sb.ToString ();
        }



        /// <summary>
        /// Zápis dvojice, pokud hodnota není null.
        /// </summary>
        public static TextBuilder JSDictObjectNN (this TextBuilder sb, string strName, string strValue)
        {
            // Only null skips the pair; an empty string is still written as name: "",.
            if (strValue == null)
                return sb;

            return sb.JSDictObject (strName, strValue);
        }




        public static TextBuilder JSDictObject (this TextBuilder sb, string strName, decimal decValue)
        {
            // The number text comes from ToStringEN rather than ToString and is written without
            // quotes.
            string strValue = decValue.ToStringEN ();
            return sb.Append (strName).Append (": ").Append (strValue).Append (",");
        }




        public static TextBuilder JSDictObject (this TextBuilder sb, string strName, int nValue)
        {
            return sb.Append (strName).Append (": ").Append (nValue).Append (",");
        }




        public static TextBuilder JSDictObject (this TextBuilder sb, string strName, bool bValue)
        {
            // The boolean text is written unquoted, as a script literal.
            return sb.Append (strName).Append (": ").Append (bValue.ToLowerCase()).Append (",");
        }





        /// <summary>
        /// JavaScript string (i.e. double-quotes are added with escaping).
        /// </summary>
        /// <example>https://stackoverflow.com/questions/1580048/escape-string-to-be-used-in-javascript</example>
        public static TextBuilder JSString (this TextBuilder sb, string strText)
        {
            // Both quote characters are escaped, so the content stays valid whichever quote style
            // surrounds it.
            sb.Append ("\"");
            // Text must not be null, since the loop enumerates it; JSDictObjectNN filters null
            // first. Quotes, backslash and the listed control characters are escaped, and every
            // other character is copied, so He said "hi" plus a newline becomes "He said
            // \"hi\"\n".
            foreach (char c in strText) {
                if (c == '"')
                    sb.Append ("\\\"");
                else if (c == '\'')
                    sb.Append ("\\'");
                else if (c == '\r')
                    sb.Append ("\\r");
                else if (c == '\n')
                    sb.Append ("\\n");
                else if (c == '\t')
                    sb.Append ("\\t");
                else if (c == '\\')
                    sb.Append ("\\\\");
                else if (c == '\b')
                    sb.Append ("\\b");
                else if (c == '\f')
                    sb.Append ("\\f");
                else
                    sb.Append (c);
            }
            sb.Append ("\"");

            return sb; // Fluent
        }



        /// <summary>
        /// Apends html text version of the string. CrLf are replaced to br tags. Safe against XSS attacks.
        /// </summary>
        public static TextBuilder AppendHtmlTextCRLFtoBR (this FentaNex.Text.TextBuilder sb, string strText)
        {
            // Encoding runs before CRLFtoBR, so the inserted line-break tags stay markup while the
            // user text is encoded.
            string strHTML = HttpUtility.HtmlEncode (strText).CRLFtoBR ();

            return sb.Append (strHTML);
        }






        /// <summary>
        /// Mandatory attribute string (single line).
        /// </summary>
        public static TextBuilder HtmlAttrAlways (this TextBuilder sb, string strName, object objValue)
        {
            // Same separator rule as EnsureWiteSpaceAtEnd, written inline.
            if (sb.LastChar.IsWhiteSpace () == false)
                sb.Append (" ");
            sb.Append (strName);
            sb.Append ("=\"");
            // Calls with int or string arguments bind to their own overloads, so this one serves
            // other types; a bool passed here is not lowercased as it is in HtmlAttrNN.
            sb.Append (HttpUtility.HtmlEncode (objValue));
            sb.Append ("\"");

            return sb; // Fluent
        }
    }
}
