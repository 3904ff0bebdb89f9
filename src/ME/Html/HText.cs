using System.Collections.Generic;
using System.Linq;
using FentaNex.Text;
using HNodeType = FentaNex.FileFormat.Html.Dom.NodeType;

namespace ME.Html
{
	/// <summary>
	/// Text node. Text holds the decoded text; markup writes it encoded, except inside script.
	/// </summary>
	public class HText : HNode
	{
		public string Text { get; set; }
		public override HNodeType Typ { get { return HNodeType.Text; } }
		public HText(HDocument doc) : base(doc) { }
		/// <summary>
		/// Only text holding "&lt;%" goes through the document's computation.
		/// </summary>
		public string ComputedText(HNodeStatus status)
		{
			if (Text.Contains("<%"))
				return Document.ComputeText(Text, status);
			return Text;
		}
		bool IsInScript { get { return Parent != null && Parent.TagNameLower == "script"; } }
		public override void GenerateOuterHTML(HNodeStatus status, TextBuilder sb)
		{
			GenerateInnerHTML(status, sb);
		}
		public override void GenerateInnerHTML(HNodeStatus status, TextBuilder sb)
		{
			string strText = ComputedText(status);
			sb.Append(IsInScript ? strText : HSyntax.HtmlEncodeNormal(strText, Document.DocumentType));
		}
		public override void GenerateInnerText(List<string> arrList, HNodeStatus status)
		{
			HSyntax.AddTextSmart(ComputedText(status), arrList, HSyntax.TextJoinType.Whatever, HSyntax.TextJoinType.Whatever);
		}
		public override string InnerText(HNodeStatus status)
		{
			return ComputedText(status);
		}
		public override void SetInnerText(string strValue, HNodeStatus status)
		{
			this.Text = strValue;
		}
		/// <summary>
		/// Shortens runs of whitespace: after visible text a run with a line break becomes one
		/// CRLF, else one space; at the edges next to a block (bKeepFirstLF, bKeepLastLF) it is
		/// dropped or kept as a line break; at the edges next to inline content it is dropped when
		/// no visible text came before.
		/// </summary>
		internal void PrepareForMSIEEdit(SpaceInfo spaceInfo, bool bKeepFirstLF, bool bKeepLastLF)
		{
			TextParser parser = new TextParser(Text);
			while (parser.SelectNextWhiteSpaces())
			{
				if (spaceInfo.LastCharIsNotSpace)
				{
					if (parser.Selection.Contains('\n'))
						parser.SetSelection("\r\n");
					else if (parser.IsAtEnd && bKeepLastLF)
						parser.SetSelection("");
					else
						parser.SetSelection(" ");
				}
				else
				{
					if ((bKeepFirstLF && parser.IsAtBegin) || (bKeepLastLF && parser.IsAtEnd))
						parser.SetSelection(parser.Selection.Contains('\n') ? "\r\n" : "");
					else if (parser.IsAtBegin || parser.IsAtEnd)
						parser.SetSelection("");
				}
				if (parser.Selection != null && parser.Selection.Length > 0)
					spaceInfo.LastCharIsNotSpace = false;
				parser.SkipSelection();
				if (!parser.SelectNextNonWhiteSpaces())
					break;
				spaceInfo.LastCharIsNotSpace = true;
				parser.SkipSelection();
			}
			this.Text = parser.Text;
		}
	}
}
