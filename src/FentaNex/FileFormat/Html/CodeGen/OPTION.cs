/*
 * Renders an option element whose label text comes through the InnerText or InnerHTML it inherits
 * from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class OPTION : OPTIONBase
	{
		public String Value { get; set; }

		public Boolean Selected { get; set; }

		public Boolean Disabled { get; set; }

		public override String TagName { get { return "option"; } }

		public OPTION(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("value", Value);
			// Selected and disabled each carry their own name as the value when true and null
			// otherwise, and both come ahead of the base attributes.
			sb.HtmlAttrNN("selected", Selected ? "selected" : null);
			sb.HtmlAttrNN("disabled", Disabled ? "disabled" : null);
			base.WriteAttributes(sb);
		}
	}
}
