/*
 * Represents the doctype declaration as a DOM node. Create accepts only a Doctype token, keeps
 * that token's raw attribute text, and appends the new node to the given parent's node list. When
 * serialized, both the HTML path and the source path write the declaration back as "<!doctype ",
 * then the stored text, then ">". The inner HTML, inner source and inner text members contribute
 * nothing, so the node never shows up in its parent's inner text. Setting inner text is silently
 * ignored.
 */
using FentaNex.FileFormat.Html.Dom.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace FentaNex.FileFormat.Html.Dom
{
    public class Doctype : Node
    {
        // --------------------------------------------------------------------------------
        //yh,1:1,Interní proměnné (properties)
        // --------------------------------------------------------------------------------

        private string strAttributes;

        // --------------------------------------------------------------------------------
        //yd,1:1,Interní proměnné (properties). Override base
        // --------------------------------------------------------------------------------

        public override NodeType Typ { get { return NodeType.Doctype; } }

        // --------------------------------------------------------------------------------
        //yy,1:1,Medota Create()
        // --------------------------------------------------------------------------------

        public static Doctype Create(Document doc, Token token, Element parent)
        {
            // Any token other than a Doctype token raises ArgumentException before a node is
            // created or attached anywhere.
            if (token.Typ != TokenType.Doctype) throw new ArgumentException();

            Doctype s = new Doctype(doc);
            // The attribute text is stored unparsed, exactly as the token gives it, and is later
            // written verbatim after the keyword.
            s.strAttributes = token.Attributes;

            // Appending here is what places the node in the tree; the returned reference is the
            // same object already attached to parent.
            parent.Nodes.Append(s);

            return s;
        }

        // --------------------------------------------------------------------------------

        private Doctype(Document doc) : base (doc)
        {
        }

        // --------------------------------------------------------------------------------
        //yr,1:1,GetOuterHTML()
        // --------------------------------------------------------------------------------

        public override void GetOuterHTML(NodeStatus status, StringBuilder sb)
        {
            // The keyword is a fixed lowercase literal and status is never read, so the output is
            // identical for any NodeStatus, including null.
            sb.Append("<!doctype ");
            sb.Append(strAttributes);
            sb.Append(">");
        }

        // --------------------------------------------------------------------------------
        //ya,1:1,GetInnerHTML()
        // --------------------------------------------------------------------------------

        public override void GetInnerHTML(NodeStatus status, StringBuilder sb)
        {
        }

        // --------------------------------------------------------------------------------
        //ys,1:1,GetInnerText()
        // --------------------------------------------------------------------------------

        public override void GetInnerText(List<string> arrList, NodeStatus status)
        {
        }

        // --------------------------------------------------------------------------------
        //ym,1:1,SetInnerText()
        // --------------------------------------------------------------------------------

        public override void SetInnerText(string strValue, NodeStatus status)
        {
        }

        // --------------------------------------------------------------------------------
        //ye,1:1,GetOuterSource()
        // --------------------------------------------------------------------------------

        public override void GetOuterSource(StringBuilder sb)
        {
            // Source output reuses the HTML form, passing a null status, which GetOuterHTML does
            // not use.
            GetOuterHTML(null, sb);
        }

        // --------------------------------------------------------------------------------
        //ph,1:1,GetInnerSource()
        // --------------------------------------------------------------------------------

        public override void GetInnerSource(StringBuilder sb)
        {
        }
    }
}
