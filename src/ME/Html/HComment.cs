using System.Collections.Generic;
using FentaNex.Text;
using HNodeType = FentaNex.FileFormat.Html.Dom.NodeType;

namespace ME.Html
{
	/// <summary>
	/// A comment; it has no text of its own for InnerText. Inside script it is written raw.
	/// </summary>
	public class HComment : HNode
	{
		public string Text { get; set; }
		public override HNodeType Typ { get { return HNodeType.Comment; } }
		public HComment(HDocument doc) : base(doc) { }
		public override void GenerateOuterHTML(HNodeStatus status, TextBuilder sb)
		{
			sb.Append("<!--");
			if (Parent != null && Parent.TagNameLower == "script")
				sb.Append(Text);
			else
				sb.Append(HSyntax.HtmlEncodeRemark(Text, Document.DocumentType));
			sb.Append("-->");
		}
		public override void GenerateInnerHTML(HNodeStatus status, TextBuilder sb) { }
		public override void GenerateInnerText(List<string> arrList, HNodeStatus status) { }
		public override void SetInnerText(string strValue, HNodeStatus status) { }
	}
}
