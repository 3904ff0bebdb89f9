/*
 * Writes HTML-encoded text and attributes into a StringBuilder through fluent extensions that
 * return the same builder. Every attribute overload ends in HtmlAttrAlways(string, string), which
 * adds a separating space when needed and then writes name="value". The NN, Simple and Nonzero
 * variants only decide whether to make that call, so a call chain can pass optional values without
 * checking them itself.
 */
using System;
using System.Linq;
using System.Text;
using FentaNex.Sys;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html
{
    /// <summary>
    /// Contains class extensions.
    /// </summary>
    public static class StringBuilder_Extensions
    {
        /// <summary>/// Outputs text.</summary>
        public static StringBuilder HtmlText (this StringBuilder sb, string strText)
        {
            // Empty text adds nothing; other text is HTML-encoded before it is appended.
            if (strText.IsEmpty ())
                return sb;

            return sb.Append (strText.HtmlEncode ());
        }






        /// <summary>
        /// Adds a default attribute.
        /// </summary>
        public static StringBuilder HtmlAttrNN (this StringBuilder sb, string strName, string strValue)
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
        public static StringBuilder HtmlAttrNN (this StringBuilder sb, string strName, int? nxVal)
        {
            // The value goes through the int overload, then ToString, then the string overload, so
            // 5 writes name="5"; null writes nothing.
            if (nxVal.HasValue)
                sb.HtmlAttrNN (strName, nxVal.Value);

            return sb; // Fluent
        }




        /// <summary>
        /// Adds a default attribute.
        /// </summary>
        public static StringBuilder HtmlAttrNN (this StringBuilder sb, string strName, bool? bxVal)
        {
            // Booleans are written in lowercase, so true gives name="true"; null writes nothing.
            if (bxVal.HasValue)
                sb.HtmlAttrAlways (strName, bxVal.Value ? "true" : "false");

            return sb; // Fluent
        }




        public static StringBuilder HtmlAttrNN (this StringBuilder sb, string strName, int nVal)
        {
            // Zero is still written, so width 0 gives width="0", unlike HtmlAttrNonzero.
            return sb.HtmlAttrNN (strName, nVal.ToString ());
        }




        public static StringBuilder HtmlAttrSimple (this StringBuilder sb, string strName, bool? bxVal)
        {
            // Boolean-style attribute that repeats its name as the value: "checked" with true
            // writes checked="checked", while false or null writes nothing.
            if (bxVal.HasValue && bxVal.Value)
                sb.HtmlAttrNN (strName, strName);

            return sb; // Fluent
        }




        public static StringBuilder HtmlAttrSimple (this StringBuilder sb, string strName, bool bVal)
        {
            if (bVal)
                sb.HtmlAttrNN (strName, strName);

            return sb; // Fluent
        }




        public static StringBuilder HtmlAttrNonzero (this StringBuilder sb, string strName, int nVal)
        {
            // Zero means absent here, so 0 adds nothing and 3 writes name="3".
            if (nVal != 0)
                sb.HtmlAttrNN (strName, nVal.ToString ());

            return sb; // Fluent
        }




        /// <summary>
        /// Adds a mandatory attribute string (single line).
        /// </summary>
        public static StringBuilder HtmlAttrAlways (this StringBuilder sb, string strName, int nValue)
        {
            return sb.HtmlAttrAlways (strName, nValue.ToString ());
        }




        /// <summary>
        /// Ensures whitespace at the end of html text.
        /// </summary>
        public static StringBuilder EnsureWiteSpaceAtEnd (this StringBuilder sb)
        {
            // Separates a new attribute from the tag name or the previous attribute by adding one
            // space when the last character is not whitespace.
            if (sb.LastChar ().IsWhiteSpace () == false)
                sb.Append (" ");

            return sb; // Fluent
        }




        /// <summary>/// Ensures linefeed as the last character.</summary>
        public static StringBuilder EnsureLinefeedAtEnd (this StringBuilder sb)
        {
            // Appends '\n' only when the builder does not already end with one, so repeated calls
            // add at most one linefeed.
            if (sb.LastChar () != '\n')
                sb.Append ('\n');

            return sb; // Fluent
        }




        /// <summary>
        /// Adds one attribute.
        /// </summary>
        public static StringBuilder HtmlAttrAlways (this StringBuilder sb, string strName, string strValue)
        {
            // Runs before the name so that chained attributes come out as a="1" b="2" rather than
            // a="1"b="2".
            sb.EnsureWiteSpaceAtEnd ();
            sb.Append (strName);
            sb.Append ("=\"");
            // A null value still writes the name with empty quotes, name=""; any other value is
            // HTML-encoded.
            if (strValue != null)
                sb.Append (strValue.HtmlEncode ());
            sb.Append ("\"");

            return sb; // Fluent
        }
    }
}
