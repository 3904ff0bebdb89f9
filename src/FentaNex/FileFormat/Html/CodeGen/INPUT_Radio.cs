/*
 * Renders a radio input with type, value and checked written before the shared INPUT attributes.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Radio : INPUT
	{
		public Boolean Checked { get; set; }

		public String Value { get; set; }

		public INPUT_Radio(String strID) : base(strID)
		{
		}

		public void CheckForValue(String strValue)
		{
			// Uses ordinal string equality, so Value "a" is checked only for "a", not "A"; two
			// nulls also count as equal.
			Checked = Value == strValue;
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "radio");
			sb.HtmlAttrNN("value", Value);
			sb.HtmlAttrNN("checked", Checked ? "checked" : null);

			base.WriteAttributes(sb);
		}

		public override void SetValue(Object objValue)
		{
			this.Value = objValue.ToStringSafe();
		}
	}
}
