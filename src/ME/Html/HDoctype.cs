using System.Collections.Generic;
using FentaNex.Text;
using HNodeType = FentaNex.FileFormat.Html.Dom.NodeType;

namespace ME.Html
{
	/// <summary>
	/// The &lt;!DOCTYPE …&gt; declaration; Text is what follows the keyword, written back as it was.
	/// </summary>
	public class HDoctype : HNode
	{
		public string Text { get; set; }
		public override HNodeType Typ { get { return HNodeType.Doctype; } }
		public HDoctype(HDocument doc) : base(doc) { }
		public override void GenerateOuterHTML(HNodeStatus status, TextBuilder sb)
		{
			sb.Append("<!DOCTYPE").Append(Text).Append(">");
		}
		public override void GenerateInnerHTML(HNodeStatus status, TextBuilder sb) { }
		public override void GenerateInnerText(List<string> arrList, HNodeStatus status) { }
		public override void SetInnerText(string strValue, HNodeStatus status) { }
	}
}
