/*
 * Builds a style element, through CreateWithContent or the Content property, whose inner content
 * is Content returned as is with no encoding step.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class STYLE : ElemBaseForHead
	{
		public static STYLE CreateWithContent(string strContent) => new STYLE()
		{
			Content = strContent
		};

		public String Content { get; set; }

		public override String TagName { get { return "style"; } }

		protected override Boolean IsSimpleElement => false;

		protected override string GetInnerHTML() => this.Content;
	}
}
