/*
 * Static helpers for an HTML DOM parser that join text fragments into a list, HTML-encode text,
 * and classify tag names. AddTextSmart joins fragments. It uses JoinTypeBegin and JoinTypeEnd to
 * detect the whitespace or line break at a fragment's edge, picks the stronger of two kinds
 * through MaxType and GetPreference, and rewrites edges with SetJoinTypeBegin, SetJoinTypeEnd and
 * GetString. The comment and attribute encoders first run HtmlEncodeNormal and then add their own
 * replacements. The tag predicates are case-insensitive lookups in fixed lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.Dom.Parser
{
    public static class
    Syntax
    {

        /// <summary>
        /// Kinds of separator at a seam between text fragments. GetString turns each kind into text
        /// and GetPreference ranks them, from Whatever (no separator) up to CRLF.
        /// </summary>
        public enum TextJoinType { Whatever, WhiteSpace, CR, LF, CRLF }


        /// <summary>
        /// Detects which separator the text already starts with. The CRLF test must come before CR,
        /// because a text starting with "\r\n" also starts with "\r".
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
        /// Mirror of JoinTypeBegin for the end of the text, with the same order of checks.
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
        /// Removes all leading whitespace and puts exactly one separator of the given kind in its
        /// place. With Whatever, the leading whitespace is simply removed.
        /// </summary>
        private static string SetJoinTypeBegin(string strText,TextJoinType type)
        {
            return GetString(type) + strText.TrimStart();
        }


        /// <summary>
        /// Removes all trailing whitespace and appends exactly one separator of the given kind.
        /// </summary>
        private static string SetJoinTypeEnd(string strText, TextJoinType type)
        {
            return strText.TrimEnd() + GetString(type);
        }


        private static string GetString(TextJoinType type)
        {
            switch (type)
            {
                case TextJoinType.WhiteSpace: return " ";
                case TextJoinType.CRLF: return "\r\n";
                case TextJoinType.CR: return "\r";
                case TextJoinType.LF: return "\n";
                case TextJoinType.Whatever: return "";
                // Reached only by values outside the five named members, for example an int cast
                // to the enum.
                default: throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Returns the kind with the higher preference. On a tie it returns a, though equal
        /// preference means equal kinds here, so the choice cannot matter.
        /// </summary>
        private static TextJoinType MaxType(TextJoinType a, TextJoinType b)
        {
            if (GetPreference(a) < GetPreference(b)) return b; else return a;
        }

        private static int GetPreference(TextJoinType a)
        {
            switch (a)
            {
                case TextJoinType.Whatever: return 0;
                case TextJoinType.WhiteSpace: return 1;
                case TextJoinType.CR: return 2;
                case TextJoinType.LF: return 3;
                case TextJoinType.CRLF: return 4;
                default: throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Appends a fragment to arrList so that every seam holds exactly one separator, the
        /// strongest of those requested or already present on either side. For example, with
        /// ["Hello  "] and "\nWorld" and both requests Whatever: the begin kind is LF, the previous
        /// end kind is WhiteSpace, and the maximum is LF. The list becomes ["Hello\n", "World"].
        /// </summary>
        public static void
        AddTextSmart(string strText,List<string> arrList, TextJoinType typBeginRequest, TextJoinType typEndRequest)
        {
            if (strText.IsEmpty()) return;

            // The fragment's own leading separator counts as a request too, so an existing line
            // break is never weakened to a space.
            TextJoinType typBegin = JoinTypeBegin(strText);
            typBegin = MaxType(typBegin, typBeginRequest);
            if (arrList.Count > 0)
            {
                TextJoinType typEnd = JoinTypeEnd(arrList.Last());
                // The seam takes the stronger of the new fragment's begin kind and the previous
                // entry's end kind. The separator is then stored on the previous entry rather than
                // on the new text.
                typEnd = MaxType(typBegin, typEnd);

                arrList[arrList.Count - 1] = SetJoinTypeEnd(arrList.Last(),typEnd);
                // The separator now lives at the end of the previous entry, so the fragment's own
                // leading whitespace is dropped to avoid doubling it.
                strText = strText.TrimStart();
            } else
            {
                // With an empty list there is no previous entry, so only typBeginRequest is
                // prepended. Any leading whitespace the fragment had is removed.
                strText = SetJoinTypeBegin(strText, typBeginRequest);
            }

            // A fragment made only of whitespace ends here. Its separator has already been merged
            // into the previous entry's end, and no empty entry is added.
            if (strText.IsEmpty()) return;

            // The end is normalized at once. With Whatever, all trailing whitespace is cut, and a
            // later call can raise the end to a stronger separator.
            strText = SetJoinTypeEnd(strText,typEndRequest);
            arrList.Add(strText);
        }


        /// <summary>
        /// True for style and script, compared case-insensitively through ToLowerSafe. Any other
        /// name gives false.
        /// </summary>
        public static bool NemaInnerTextByDef(string strTagName)
        {
            switch (strTagName.ToLowerSafe())
            {
                case "style": return true;
                case "script": return true;
                default: return false;
            }
        }


        /// <summary>
        /// Maps br to CR and p to CRLF, and any other tag to Whatever. The result has the type
        /// AddTextSmart takes as its begin and end requests.
        /// </summary>
        public static TextJoinType JoinTypeByTagName(string strTagName)
        {
            switch (strTagName.ToLowerSafe())
            {
                case "br": return TextJoinType.CR;
                case "p": return TextJoinType.CRLF;
                default: return TextJoinType.Whatever;
            }
        }


        /// <summary>
        /// Decodes an HTML-encoded string and returns the decoded string.
        /// </summary>
        /// <param name="strText">The HTML string to decode. </param>
        /// <returns>The decoded text.</returns>
        public static string
        HtmlDecode(string strText)
        {
            return System.Web.HttpUtility.HtmlDecode(strText);
        }


        /// <summary>
        /// HTML-encodes a string.
        /// Normal variant.
        /// </summary>
        public static string
        HtmlEncodeNormal(string strText, DocumentType type)
        {
            if (strText.IsEmpty()) return strText;
            else
            {
                // For MEX documents, "<%" and "%>" markers must come through encoding unchanged.
                bool bolMEX = (type == DocumentType.MEX);
                // Each marker is swapped for a generated ID before encoding and swapped back
                // afterwards. The restore finds an ID only if HtmlEncode leaves its characters
                // unchanged.
                string strUID1 = FentaNex.Sys.Random.GenerateUniqueID();
                string strUID2 = FentaNex.Sys.Random.GenerateUniqueID();

                // Encoding is done only when MaHtmlSpecial reports true for the text. Otherwise
                // the input is returned as it came in.
                if (String_Extensions.MaHtmlSpecial(strText))
                {
                    if (bolMEX)
                    {
                        // The order is fixed: hide the markers, encode, then restore them.
                        // Encoding first would turn the markers' angle brackets into entities.
                        strText = strText.Replace("<%", strUID1);
                        strText = strText.Replace("%>", strUID2);
                    }

                    strText = strText.HtmlEncode();

                    if (bolMEX)
                    {
                        strText = strText.Replace(strUID1, "<%");
                        strText = strText.Replace(strUID2, "%>");
                    }
                }
                return strText;
            }
        }


        /// <summary>
        /// To avoid
        /// Unclosed comment.
        /// -- is not allowed within comments.
        /// ... and W3C compliance
        /// -- -> &#45; &#45;
        /// </summary>
        public static string
        HtmlEncodeRemark(string strText, DocumentType type)
        {
            strText = Syntax.HtmlEncodeNormal(strText, type);
            // Replacing after the normal encoding keeps the '&' of "&#45;" from being encoded
            // again. Every hyphen is replaced, so "--" becomes "&#45;&#45;".
            if (0 <= strText.IndexOf('-')) strText = strText.Replace("-", "&#45;");
            return strText;
        }


        /// <summary>
        /// HTML-encodes a string.
        /// Html attribute variant
        /// </summary>
        public static string
        HtmlEncodeAttribute(string strText, DocumentType type)
        {
            // Quotes are replaced after the normal encoding, so the '&' of the inserted entities
            // is not encoded again. If HtmlEncodeNormal has already turned a quote into an entity,
            // the IndexOf check finds nothing and the step is skipped.
            strText = HtmlEncodeNormal(strText, type);
            if (0 <= strText.IndexOf('\"')) strText = strText.Replace("\"", "&quot;");
            // Both quote kinds are replaced, so the result can be placed inside either double or
            // single attribute quotes.
            if (0 <= strText.IndexOf('\'')) strText = strText.Replace("'", "&#39;");
            return strText;
        }


        /// <summary>
        /// True for tags written without a closing tag, compared case-insensitively.
        /// </summary>
        public static bool
        IsSelfEnding(string strTagName)
        {
            // One leading "/" is stripped, so a closing-tag name such as "/br" gives the same
            // answer as "br".
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);
            switch (strTagName.ToLower())
            {
                case "area": return true;
                case "base": return true;
                case "br": return true;
                case "col": return true;
                case "command": return true;
                case "embed": return true;
                case "hr": return true;
                case "img": return true;
                case "input": return true;
                case "keygen": return true;
                case "link": return true;
                case "menuitem": return true;
                case "meta": return true;
                case "param": return true;
                case "source": return true;
                case "track": return true;
                case "wbr": return true;
                default: return false;
            }
        }


        /// <summary>
        /// True for block-level tags and also for br and a.
        /// </summary>
        public static bool
        IsWordBreakingElement(string strTagName)
        {
            if (IsBlockLevelElement(strTagName)) return true;
            // Unlike IsBlockLevelElement, this switch does not strip a leading "/". A name like
            // "/a" therefore matches only through the block-level check, which gives false for it.
            switch (strTagName.ToLower())
            {
                case "br": return true;
                case "a": return true;
            }
            return false;
        }


        /// <summary>
        /// Case-insensitive membership test in a fixed list of inline tags, after stripping one
        /// leading "/". Several names here, such as br, img and input, also return true from
        /// IsSelfEnding, because the lists are checked independently.
        /// </summary>
        public static bool
        IsInlineElement(string strTagName)
        {
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);
            switch (strTagName.ToLower())
            {
                case "a": return true;
                case "abbr": return true;
                case "acronym": return true;
                case "b": return true;
                case "bdo": return true;
                case "big": return true;
                case "br": return true;
                case "button": return true;
                case "cite": return true;
                case "code": return true;
                case "dfn": return true;
                case "em": return true;
                case "i": return true;
                case "img": return true;
                case "input": return true;
                case "label": return true;
                case "kbd": return true;
                case "map": return true;
                case "object": return true;
                case "q": return true;
                case "samp": return true;
                case "script": return true;
                case "select": return true;
                case "small": return true;
                case "span": return true;
                case "strong": return true;
                case "sub": return true;
                case "sup": return true;
                case "textarea": return true;
                case "time": return true;
                case "tt": return true;
                case "var": return true;
                default: return false;
            }
        }


        /// <summary>
        /// Case-insensitive membership test after stripping one leading "/". Besides visible
        /// blocks, the list includes head, body, title and meta. IsWordBreakingElement therefore
        /// treats those as breaks too.
        /// </summary>
        public static bool
        IsBlockLevelElement(string strTagName)
        {
            if (strTagName.StartsWith("/")) strTagName = strTagName.Substring(1);
            switch (strTagName.ToLower())
            {
                case "address": return true;
                case "blockquote": return true;
                case "center": return true;
                case "dir": return true;
                case "div": return true;
                case "dl": return true;
                case "fieldset": return true;
                case "form": return true;
                case "h1": return true;
                case "h2": return true;
                case "h3": return true;
                case "h4": return true;
                case "h5": return true;
                case "h6": return true;
                case "hr": return true;
                case "isindex": return true;
                case "menu": return true;
                case "noframes": return true;
                case "noscript": return true;
                case "ol": return true;
                case "p": return true;
                case "pre": return true;
                case "table": return true;
                case "ul": return true;
                case "dd": return true;
                case "dt": return true;
                case "frameset": return true;
                case "li": return true;
                case "tbody": return true;
                case "td": return true;
                case "tfoot": return true;
                case "th": return true;
                case "thead": return true;
                case "tr": return true;
                case "head": return true;
                case "body": return true;
                case "title": return true;
                case "meta": return true;
                default: return false;
            }
        }

    }
}
