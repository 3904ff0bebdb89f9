/*
 * Renders an email input, writing type before the shared INPUT attributes and value and size after
 * them. SetValue stores the ToStringSafe text of any object as Value.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Email : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_Email(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "email");
			base.WriteAttributes(sb);
			sb.HtmlAttrNN("value", Value);
			sb.HtmlAttrNN("size", Size);
		}

		public override void SetValue(Object objValue)
		{
			this.Value = objValue.ToStringSafe();
		}
	}
}
