/*
 * Renders a checkbox input whose type, value and checked attributes come before the shared INPUT
 * attributes; checked appears only when Checked is true.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Checkbox : INPUT
	{
		public String Value { get; set; }

		public Boolean Checked { get; set; }

		public INPUT_Checkbox(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb
				.HtmlAttrNN("type", "checkbox")
				.HtmlAttrNN("value", this.Value)
				.HtmlAttrNN("checked", Checked ? "checked" : null);
			base.WriteAttributes(sb);
		}

		public override void SetValue(Object objValue)
		{
			// Only a Boolean sets Checked; null or any other type leaves it unchanged, and Value
			// is never touched here.
			if (objValue != null && (objValue is Boolean val))
			{
				this.Checked = val;
			}
		}
	}
}
