/*
 * A text node. Create copies a token's text and appends the node to its parent. Output takes one
 * of two paths. The HTML path evaluates "<%" sections through Document.ComputeText and then
 * HTML-encodes the result, unless the parent is a script element. The source path encodes the
 * stored Text without evaluating anything. PrepareForMSIEEdit rewrites Text in place with a
 * TextParser, collapsing whitespace runs according to a SpaceInfo that carries state between calls
 * and to whether leading and trailing line breaks must be kept.
 */
using FentaNex.FileFormat.Html.Dom.Parser;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Text;

namespace FentaNex.FileFormat.Html.Dom
{
    public class HText : Node
    {
        public string Text { get; set; }

        // ----------------------------------------------------------------------------
        //yr,1:1,Create()
        // ----------------------------------------------------------------------------

        public static HText Create(Document doc, Token token, Element parent)
        {
            HText s = new HText(doc);
            s.Text = token.Text;

            parent.Nodes.Append(s);

            return s;
        }

        // ----------------------------------------------------------------------------
        //yy,1:1,ComputedText - něco jako nový inner text jenž kontroluje <% %>
        // ----------------------------------------------------------------------------

        public string ComputedText(NodeStatus status)
        {

            string strText = Text;

            // Only text containing "<%" is sent to ComputeText; plain text is returned as stored.
            // Text must not be null, since Contains is called on it.
            if (Text.Contains("<%"))
                return Document.ComputeText(Text, status);
            else
                return strText;
        }

        public string EncodedText(NodeStatus status)
        {
            string strComputedText = ComputedText(status);

            // Script content is emitted exactly as computed, without HTML encoding. All other text
            // goes through the document's encoder for its DocumentType.
            if (IsInScript == false)
                return Document.HtmlEncodeNormal(strComputedText);

            return strComputedText;
        }

        public override NodeType Typ { get { return NodeType.Text; } }

        /// <summary>
        /// Reads Parent without a null check, so this requires the node to have a parent element.
        /// </summary>
        public bool IsInScript { get { return Parent.TagNameLower == "script"; } }

        // --------------------------------------------------------------------------------
        //yr,1:1,Konstruktor
        // --------------------------------------------------------------------------------

        public HText(Document doc) : base(doc)
        {
        }

        // --------------------------------------------------------------------------------
        //yq,1:1,OuterHTML()
        // --------------------------------------------------------------------------------

        public override void GetOuterHTML(NodeStatus status, StringBuilder sb)
        {
            // Text has no tags of its own, so outer and inner HTML are identical.
            GetInnerHTML(status, sb);
        }

        // --------------------------------------------------------------------------------
        //yi,1:1,InnerHTML()
        // --------------------------------------------------------------------------------

        public override void GetInnerHTML(NodeStatus status, StringBuilder sb)
        {
            string strText = EncodedText(status);

            sb.Append(strText);
        }

        // ----------------------------------------------------------------------------
        //yb,1:1,GetInnerText()
        // ----------------------------------------------------------------------------

        public override void GetInnerText(List<string> arrList, NodeStatus status)
        {
            // Evaluated "<%" sections are included in the inner text, and joining with
            // neighbouring pieces is left to Syntax.AddTextSmart.
            Syntax.AddTextSmart(ComputedText(status), arrList, Syntax.TextJoinType.Whatever, Syntax.TextJoinType.Whatever);
        }

        /// <summary>
        /// A single text node's inner text is just its computed text, with no HTML encoding
        /// applied.
        /// </summary>
        public override string InnerText(NodeStatus status)
        {
            return ComputedText(status);
        }

        // ----------------------------------------------------------------------------
        //yy,1:1,SetInnerText()
        // ----------------------------------------------------------------------------

        public override void SetInnerText(string strValue, NodeStatus status)
        {
            throw new NotImplementedException();
        }

        // ----------------------------------------------------------------------------
        //yk,1:1,OuterSource()
        // ----------------------------------------------------------------------------

        public override void GetOuterSource(StringBuilder sb)
        {
            // Outer and inner source are the same for text.
            GetInnerSource(sb);
        }

        // ----------------------------------------------------------------------------
        //ii,1:1,InnerSource()
        // ----------------------------------------------------------------------------

        public override void GetInnerSource(StringBuilder sb)
        {
            // Source output encodes the raw Text (written raw inside script) without evaluating
            // "<%" sections, unlike GetInnerHTML.
            string strText = (Parent != null && IsInScript) ? this.Text : this.Document.HtmlEncodeNormal(this.Text);

            sb.Append(strText);
        }

        // ----------------------------------------------------------------------------
        //yi,1:1,PŘÍPRAVA skrytého textarea pro editaci v MSIE
        // ----------------------------------------------------------------------------

        internal void PrepareForMSIEEdit(SpaceInfo spaceInfo, bool bKeepFirstLF, bool bKeepLastLF)
        {
            // The parser works on its own copy of the text, which it rebuilds on each replacement,
            // and Text is only replaced once at the end. Example with LastCharIsNotSpace true and
            // both keep flags false: "\n x  y" first turns the leading run "\n " into "\r\n", then
            // turns the inner run "  " into " ", giving "\r\nx y".
            TextParser parser = new TextParser(Text);

            // Zkrátit bílo místa
            while (parser.SelectNextWhiteSpaces())
            {
                // When the preceding output ended in a non-space: a run containing a newline
                // becomes "\r\n". A newline-free run at the end is removed if bKeepLastLF is set.
                // Any other run becomes a single space.
                if (spaceInfo.LastCharIsNotSpace)
                {
                    // Když tady končím bílým, zkraťym to na 1
                    if (parser.Selection.Contains('\n'))
                        parser.SetSelection("\r\n");
                    else
                    {
                        // Ale pokud končym bílým na konci, zkraťym to na 0.
                        if (parser.IsAtEnd && bKeepLastLF)
                            parser.SetSelection("");
                        else
                            parser.SetSelection(" ");
                    }
                }
                else
                {
                    // Jsme pod zadním tagem
                    if ((bKeepFirstLF && parser.IsAtBegin) // Na začátku včetně nás není tag, ale nějaký začátek.
                        || (bKeepLastLF && parser.IsAtEnd)  // Na konci včetně nás není tag, ale nějaký konec.
                        )
                    {
                        if (parser.Selection.Contains('\n'))
                            parser.SetSelection("\r\n");
                        else
                            parser.SetSelection("");
                    }
                    else
                    {
                        if (parser.IsAtBegin)
                        {
                            parser.SetSelection("");
                        }
                        else if (parser.IsAtEnd)
                        {
                            parser.SetSelection("");
                        }
                    }
                }

                // Only a non-empty replacement marks the output as ending in whitespace. A run
                // that was removed entirely leaves LastCharIsNotSpace as it was.
                if (parser.Selection != null && parser.Selection.Length > 0)
                    spaceInfo.LastCharIsNotSpace = false;

                // SetSelection stored the replacement's length, so this moves past the inserted
                // text and the next search starts right after it.
                parser.SkipSelection();

                // ----------------------------------------------------------------------------
                // X - tag - WS - WS - Tag - X --> X - Tag - " " - Tag - X
                // ----------------------------------------------------------------------------

                if (parser.SelectNextNonWhiteSpaces())
                {
                    // A word follows, so the next whitespace run is treated as coming after text.
                    spaceInfo.LastCharIsNotSpace = true;
                    parser.SkipSelection();
                }
                else
                {
                    // Only whitespace or nothing remains, so there is no further run to process.
                    break;
                }
            }

            // spaceInfo keeps its final state for the next call that receives it.
            this.Text = parser.Text;
        }
    }
}
