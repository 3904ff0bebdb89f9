/*
 * Classifies one raw HTML fragment (a tag, comment, doctype or text run) and splits it into a tag
 * name and raw attribute text. Load runs a throwaway ParserBase over the fragment with no token
 * callback, using prefix matches to choose the kind and NotParseableEndingChars to hide the
 * closing characters.
 */
using System;
using System.Diagnostics;

using FentaNex.FileFormat.Html.Dom.Parser;

#pragma warning disable RS0016 // Add public types and members to the declared API

namespace FentaNex.FileFormat.Html.Dom.Parser {

    [DebuggerDisplay("TagName = {TagName}")]
    public class Token : UniToken {

        public TokenType Typ { get; private set; }
        public string TagName { get; private set; }
        public string Attributes { get; private set; }
        public bool TagEndMarked { get; private set; }

        public Token(string strText) {
            Load(strText);
        }


        /// <summary>
        /// Prefixes are tested longest-first so "&lt;!DOCTYPE", "&lt;!--", "&lt;/" and "&lt;%" are
        /// not taken as a plain "&lt;"; a "&lt;%" block is kept as text.
        /// </summary>
        public void Load(string strText) {
            var parser = ParserBase<UniToken>.LoadFromString(strText, null);

            // Kind
            if (parser.CondReadMatchNoCase("<!DOCTYPE")) Typ = TokenType.Doctype;
            else if (parser.CondReadMatchNoCase("<!--")) Typ = TokenType.Remark;
            else if (parser.CondReadMatchNoCase("</")) Typ = TokenType.EndTag;
            else if (parser.CondReadMatchNoCase("<%")) Typ = TokenType.Text; //specialni
            else if (parser.CondReadMatchNoCase("<")) Typ = TokenType.ElementTag;
            else Typ = TokenType.Text;
            //
            switch (Typ) {

                case TokenType.Doctype:
                    // Tag name
                    parser.NotParseableEndingChars = 1;
                    TagName = "!DOCTYPE";
                    LoadAttributes(parser);
                    break;
                case TokenType.ElementTag:
                    // Tag name
                    parser.NotParseableEndingChars = 1;
                    // Name runs to the first whitespace; a trailing "/" on it, as in "<br/>",
                    // marks a self-closing tag and is removed from the name.
                    var name = parser.ReadTokenBeforeWhiteChar().ToString();
                    // Attributes are read before the name check, so the self-closing flag taken
                    // from "<br/>" is not reset by LoadAttributes, which finds nothing there and
                    // sets the flag false.
                    LoadAttributes(parser);
                    if (name.Length > 1 && name.EndsWith("/")) {
                        name = name.Substring(0, name.Length - 1);
                        TagEndMarked = true;
                    }
                    TagName = name;
                    break;
                case TokenType.Text:
                    Text = Syntax.HtmlDecode(strText);
                    break;
                case TokenType.Remark:
                    // Hides the closing "-->", so Text is the decoded comment body.
                    parser.NotParseableEndingChars = 3;
                    Text = Syntax.HtmlDecode(parser.ReadToEnd());
                    break;
                case TokenType.EndTag:
                    parser.NotParseableEndingChars = 1;
                    // Only the name is read; anything after whitespace in an end tag is dropped.
                    TagName = parser.ReadTokenBeforeWhiteChar().ToString();
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Takes everything after the name up to the hidden '&gt;', leading whitespace included; a
        /// trailing '/' as in "&lt;img src=x /&gt;" sets TagEndMarked and is removed, giving "
        /// src=x ".
        /// </summary>
        void LoadAttributes(ParserBase<UniToken> parser) {
            var attr = parser.ReadToEnd();
            if (attr.EndsWith("/")) {
                TagEndMarked = true;
                Attributes = attr.Substring(0, attr.Length - 1);
            } else {
                Attributes = attr;
                TagEndMarked = false;
            }
        }
    } // class
} // namespace
