/*
 * Renders a file input, writing type before the shared INPUT attributes and value and size after
 * them. SetValue keeps the ToStringSafe text of its argument.
 */
using System;
using FentaNex.Text;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_File : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_File(String strID) : base(strID) { }

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "file");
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
