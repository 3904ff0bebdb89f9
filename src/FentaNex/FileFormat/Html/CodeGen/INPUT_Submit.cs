/*
 * Renders a submit input with type and value written ahead of the shared INPUT attributes.
 * SetValue stores the ToStringSafe text of any object as that value.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Submit : INPUT
	{
		public String Value { get; set; }

		public INPUT_Submit(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "submit");
			sb.HtmlAttrNN("value", Value);
			base.WriteAttributes(sb);
		}

		public override void SetValue(Object objValue)
		{
			this.Value = objValue.ToStringSafe();
		}
	}
}
