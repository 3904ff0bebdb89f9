/*
 * Represents an HTML comment node. Create takes the text from a parser token, builds the node and
 * appends it to the parent. Outer output writes that text between <!-- and -->. Inside a script
 * element the text is written raw, and elsewhere it is encoded for the document type. The inner
 * HTML, inner text and inner source methods do nothing, so a comment adds only to outer output.
 */
using System.Collections.Generic;
using System.Text;
using FentaNex.FileFormat.Html.Dom.Parser;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.Dom
{
	public class Comment : Node
	{
		// p1:

		// PUBLIC:

		/// <summary>/// Node type.</summary>
		public override NodeType Typ { get { return NodeType.Comment; } }




		/// <summary>/// Text, obsah komentÃ¡Å™e bez uvozovek.</summary>
		public string Text { get { return text; } set { text = value; } }




		/// <summary>
		/// Appends the node to parent before returning it, so the caller gets a node that is
		/// already in the tree.
		/// </summary>
		public static Comment Create (Document doc, Token token, Element parent)
		{
			Comment nd = (new Comment (doc) { Text = token.Text });
			parent.Nodes.Append (nd);
			return nd;
		}




		// CONSTRUCTION:

		public Comment (Document doc) : base (doc)
		{
		}




		// IOutput:

		public override void GetOuterHTML (NodeStatus status, StringBuilder sb)
		{
			sb.Append ("<!--");
			if (Parent.TagNameLower == "script")
				sb.Append (this.Text);
			else
				sb.Append (Syntax.HtmlEncodeRemark (this.Text, this.Document.DocumentType));
			sb.Append ("-->");
		}




		public override void GetInnerHTML (NodeStatus status, StringBuilder sb)
		{
		}




		public override void GetInnerText (List<string> arrList, NodeStatus status)
		{
		}




		public override void SetInnerText (string strValue, NodeStatus status)
		{
		}




		public override void GetOuterSource (StringBuilder sb)
		{
			// Source output is the same markup as GetOuterHTML, called with a null status.
			GetOuterHTML (null, sb);
		}




		public override void GetInnerSource (StringBuilder sb)
		{
		}




		// TAJEMSTVÍ:

		string text;
	}
}
