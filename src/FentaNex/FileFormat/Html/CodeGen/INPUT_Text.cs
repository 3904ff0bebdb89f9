/*
 * Renders a text input, the class CreateByType returns for EType.Text. Type goes first, then the
 * shared INPUT attributes, then value and size.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Text : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_Text(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "text");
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
