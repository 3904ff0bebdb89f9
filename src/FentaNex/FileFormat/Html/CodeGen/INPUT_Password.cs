/*
 * Renders a password input, the class CreateByType returns for all three password kinds. Type
 * comes before the shared INPUT attributes, and value and size follow them.
 */
using FentaNex.Sys;
using System;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Password : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_Password(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "password");
			base.WriteAttributes(sb);
			sb.HtmlAttrNN("value", Value);
			sb.HtmlAttrNN("size", Size);
		}

		public override void SetValue(Object objValue)
		{
			Value = objValue.ToStringSafe();
		}
	}
}
