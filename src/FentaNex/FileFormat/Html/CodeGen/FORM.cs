/*
 * Renders a form element whose action and method attributes are written before the base
 * attributes, each passed to HtmlAttrNN as set, null included.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class FORM : ElemBaseComposed
	{
		public override String  TagName { get { return "form"; } }

		public String Action { get; set; }

		public String Method { get; set; }

		public FORM(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("action", Action);
			sb.HtmlAttrNN("method", Method);
			base.WriteAttributes(sb);
		}
	}
}
