/*
 * Static HTML text helpers: they classify tag names, escape text for content, comments and
 * attributes, and join text fragments with controlled boundaries. AddTextSmart reads a fragment's
 * leading and trailing whitespace through JoinTypeBegin and JoinTypeEnd. It keeps the stronger
 * break by way of MaxType and GetPreference, then rewrites the boundary with SetJoinTypeBegin and
 * SetJoinTypeEnd. HtmlEncodeRemark and HtmlEncodeAttribute each run HtmlEncodeNormal first and
 * only then add their own escapes. No mutable state is shared; ArrCheck is a fixed array read by
 * the encoder.
 */
using FentaNex.Sys;
using ME.Utility;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using HDocumentType = FentaNex.FileFormat.Html.Dom.DocumentType;

namespace ME.Html
{
    public static class HSyntax
    {
        #region Enums (1)

        /// <summary>
        /// Kind of separator at a fragment boundary; GetPreference ranks them Whatever &lt;
        /// WhiteSpace &lt; CR &lt; LF &lt; CRLF.
        /// </summary>
        public enum TextJoinType
        {
            Whatever,
            WhiteSpace,
            CR,
            LF,
            CRLF
        }

        #endregion Enums

        #region Private properties (1)

        /// <summary>
        /// The encoder starts its replacement pass only if the text contains one of these
        /// characters; other text comes back unchanged.
        /// </summary>
        private static char[] ArrCheck { get; } = new char[] { '<', '>', '&' };

        #endregion Private properties

        #region Public methods (12)

        /// <summary>
        /// Merges a fragment's boundary into the list's last element instead of adding a separate
        /// separator. Example: list ["foo "], text "\nbar", both requests Whatever: begin type is
        /// LF, and the last element's WhiteSpace end loses to LF, so it becomes "foo\n". The text
        /// trims to "bar" and gets no end separator, giving ["foo\n", "bar"].
        /// </summary>
        public static void AddTextSmart(string strText, List<string> arrList, TextJoinType typBeginRequest,
                                        TextJoinType typEndRequest)
        {
            // Returns before touching the list when IsEmpty reports the text empty.
            if (strText.IsEmpty()) return;
            TextJoinType typBeginCur = JoinTypeBegin(strText);
            typBeginCur = MaxType(typBeginCur, typBeginRequest);
            if (arrList.Count > 0)
            {
                TextJoinType typEndCur = JoinTypeEnd(arrList.Last());
                typEndCur = MaxType(typBeginCur, typEndCur);
                arrList[arrList.Count - 1] = SetJoinTypeEnd(arrList.Last(), typEndCur);
                // Leading whitespace is dropped here because the boundary now lives at the end of
                // the previous element.
                strText = strText.TrimStart();
            }
            else
            {
                // With an empty list only the requested begin type is used; the text's own leading
                // whitespace is trimmed away.
                strText = SetJoinTypeBegin(strText, typBeginRequest);
            }
            // Text made only of whitespace trims to empty and is not added, though its boundary
            // has already been merged into the previous element.
            if (strText.IsEmpty()) return;
            // Trailing whitespace is replaced by the requested end separator; the next call may
            // overwrite this end again.
            strText = SetJoinTypeEnd(strText, typEndRequest);
            arrList.Add(strText);
        }

        /// <summary>
        /// Returns true only for "style" and "script", compared case-insensitively through
        /// ToLowerSafe.
        /// </summary>
        public static bool NemaInnerTextByDef(string strTagName)
        {
            switch (strTagName.ToLowerSafe())
            {
                case "style":
                case "script":
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps "br" to CR and "p" to CRLF, and any other name to Whatever, which has the lowest
        /// preference.
        /// </summary>
        public static TextJoinType JoinTypeByTagName(string strTagName)
        {
            switch (strTagName.ToLowerSafe())
            {
                case "br":
                    return TextJoinType.CR;

                case "p":
                    return TextJoinType.CRLF;

                default:
                    return TextJoinType.Whatever;
            }
        }

        /// <summary>
        /// Passes straight through to HttpUtility.HtmlDecode.
        /// </summary>
        public static string HtmlDecode(string strText)
        {
            return HttpUtility.HtmlDecode(strText);
        }

        public static string HtmlEncodeNormal(string strText, HDocumentType type)
        {
            if (strText.IsEmpty() ) return strText;

            // In MEX documents, "<%" and "%>" are swapped for generated IDs before escaping and
            // restored afterwards, so those markers stay literal.
            bool bIsMex = type == HDocumentType.MEX;
            // The round trip relies on the generated IDs holding no '&', '<' or '>' and not
            // already occurring in the text.
            string strFormServer1 = Utility.Random.GenerateUniqueID();
            string strFormServer2 = Utility.Random.GenerateUniqueID();

            // Example: "a<b & c" becomes "a&lt;b &amp; c".
            if (strText.IndexOfAny(ArrCheck) >= 0)
            {
                if (bIsMex)
                {
                    strText = strText.Replace("<%", strFormServer1);
                    strText = strText.Replace("%>", strFormServer2);
                }

                // '&' must be replaced first; done after '<' it would turn the "&lt;" just
                // produced into "&amp;lt;".
                strText = strText.Replace("&", "&amp;");
                strText = strText.Replace("<", "&lt;");
                strText = strText.Replace(">", "&gt;");

                if (bIsMex)
                {
                    // Example for MEX: "<%= x %> < y" becomes "<%= x %> &lt; y"; only the free '<'
                    // is escaped.
                    strText = strText.Replace(strFormServer1, "<%");
                    strText = strText.Replace(strFormServer2, "%>");
                }
            }
            return strText;
        }

        /// <summary>
        /// Encodes text for an HTML comment. Example: "a--b" becomes "a&amp;#45;&amp;#45;b".
        /// </summary>
        public static string HtmlEncodeRemark(string strText, HDocumentType type)
        {
            strText = HtmlEncodeNormal(strText, type);

            // Runs after the base encoding, so the "&" of "&lt;" and similar is never touched;
            // replacing '-' keeps text from forming "--" inside a comment.
            if (strText.IndexOf('-') >= 0) strText = strText.Replace("-", "&#45;");
            return strText;
        }

        /// <summary>
        /// Encodes text for a quoted attribute value. Example: say "hi" becomes say
        /// &amp;quot;hi&amp;quot;, and it&amp;#39;s for an apostrophe.
        /// </summary>
        public static string HtmlEncodeAttribute(string strText, HDocumentType type)
        {
            strText = HtmlEncodeNormal(strText, type);

            // Quotes are escaped after the base encoding so the new "&quot;" and "&#39;" are not
            // escaped a second time.
            if (strText.IndexOf('\"') >= 0) strText = strText.Replace("\"", "&quot;");
            if (strText.IndexOf('\'') >= 0) strText = strText.Replace("'", "&#39;");
            return strText;
        }

        /// <summary>
        /// A leading '/' is stripped, so a closing name such as "/br" matches too; the match is
        /// case-insensitive.
        /// </summary>
        public static bool IsSelfEnding(string strTagName)
        {
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);

            switch (strTagName.ToLower())
            {
                case "area":
                case "base":
                case "br":
                case "col":
                case "command":
                case "embed":
                case "hr":
                case "img":
                case "input":
                case "keygen":
                case "link":
                case "menuitem":
                case "meta":
                case "param":
                case "source":
                case "track":
                case "wbr":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for every block-level name, and also for "br" and "a".
        /// </summary>
        public static bool IsWordBreakingElement(string strTagName)
        {
            if (IsBlockLevelElement(strTagName)) return true;

            switch (strTagName.ToLower())
            {
                case "br":
                case "a":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Several names here, such as "br", "img" and "input", are also listed by IsSelfEnding;
        /// "script" counts as inline.
        /// </summary>
        public static bool IsInlineElement(string strTagName)
        {
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);

            switch (strTagName.ToLower())
            {
                case "a":
                case "abbr":
                case "acronym":
                case "b":
                case "bdo":
                case "big":
                case "br":
                case "button":
                case "cite":
                case "code":
                case "dfn":
                case "em":
                case "i":
                case "img":
                case "input":
                case "label":
                case "kbd":
                case "map":
                case "object":
                case "q":
                case "samp":
                case "script":
                case "select":
                case "small":
                case "span":
                case "strong":
                case "sub":
                case "sup":
                case "textarea":
                case "time":
                case "tt":
                case "var":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Three groups count as block-level: structural, table and list parts, and document parts;
        /// "meta" and "hr" are also self-ending.
        /// </summary>
        public static bool IsBlockLevelElement(string strTagName)
        {
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);

            switch (strTagName.ToLower())
            {
                ///BlockLevelElement:
                case "address":
                case "blockquote":
                case "center":
                case "dir":
                case "div":
                case "dl":
                case "fieldset":
                case "form":
                case "h1":
                case "h2":
                case "h3":
                case "h4":
                case "h5":
                case "h6":
                case "hr":
                case "isindex":
                case "menu":
                case "noframes":
                case "noscript":
                case "ol":
                case "p":
                case "pre":
                case "table":
                case "ul":

                ///outerBlockLevelElement:
                case "dd":
                case "dt":
                case "frameset":
                case "li":
                case "tbody":
                case "td":
                case "tfoot":
                case "th":
                case "thead":
                case "tr":

                ///htmlBlockLevelElement:
                case "head":
                case "body":
                case "title":
                case "meta":
                    return true;
            }
            return false;
        }

        #endregion Public methods

        #region Private methods (7)

        /// <summary>
        /// "\r\n" is tested before "\r", so a CRLF start is not read as a bare CR. Any other
        /// leading whitespace, such as a tab, yields WhiteSpace.
        /// </summary>
        private static TextJoinType JoinTypeBegin(string strText)
        {
            if (strText.IsEmpty()) return TextJoinType.Whatever;
            else if (strText.StartsWith("\r\n")) return TextJoinType.CRLF;
            else if (strText.StartsWith("\r")) return TextJoinType.CR;
            else if (strText.StartsWith("\n")) return TextJoinType.LF;
            else if (strText.FirstChar().IsWhiteSpace()) return TextJoinType.WhiteSpace;
            else return TextJoinType.Whatever;
        }

        /// <summary>
        /// Mirror of JoinTypeBegin for the end. Example: "a\r\n" gives CRLF, "a\n\r" gives CR, and
        /// "a\t" gives WhiteSpace.
        /// </summary>
        private static TextJoinType JoinTypeEnd(string strText)
        {
            if (strText.IsEmpty()) return TextJoinType.Whatever;
            else if (strText.EndsWith("\r\n")) return TextJoinType.CRLF;
            else if (strText.EndsWith("\r")) return TextJoinType.CR;
            else if (strText.EndsWith("\n")) return TextJoinType.LF;
            else if (strText.LastChar().IsWhiteSpace()) return TextJoinType.WhiteSpace;
            else return TextJoinType.Whatever;
        }

        /// <summary>
        /// All leading whitespace is collapsed into one separator. Example: "  \n x" with CR
        /// becomes "\rx".
        /// </summary>
        private static string SetJoinTypeBegin(string strText, TextJoinType type)
        {
            return GetString(type) + strText.TrimStart();
        }

        /// <summary>
        /// Example: "foo \n" with WhiteSpace becomes "foo ".
        /// </summary>
        private static string SetJoinTypeEnd(string strText, TextJoinType type)
        {
            return strText.TrimEnd() + GetString(type);
        }

        /// <summary>
        /// Throws for an enum value outside the five named members, such as a cast integer.
        /// </summary>
        private static string GetString(TextJoinType type)
        {
            switch (type)
            {
                case TextJoinType.WhiteSpace:
                    return " ";

                case TextJoinType.CRLF:
                    return "\r\n";

                case TextJoinType.CR:
                    return "\r";

                case TextJoinType.LF:
                    return "\n";

                case TextJoinType.Whatever:
                    return "";
            }
            throw new ArgumentOutOfRangeException(nameof(type));
        }

        /// <summary>
        /// Ties return the first argument; example: MaxType(CR, LF) is LF.
        /// </summary>
        private static TextJoinType MaxType(TextJoinType a, TextJoinType b)
        {
            return GetPreference(a) < GetPreference(b) ? b : a;
        }

        /// <summary>
        /// Boundaries are ranked, not concatenated: a "\r" end meeting a "\n" start yields LF, not
        /// CRLF.
        /// </summary>
        private static int GetPreference(TextJoinType a)
        {
            switch (a)
            {
                case TextJoinType.Whatever:
                    return 0;

                case TextJoinType.WhiteSpace:
                    return 1;

                case TextJoinType.CR:
                    return 2;

                case TextJoinType.LF:
                    return 3;

                case TextJoinType.CRLF:
                    return 4;
            }
            throw new ArgumentOutOfRangeException(nameof(a));
        }

        #endregion Private methods
    }
}
