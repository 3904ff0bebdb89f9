/*
 * Renders a tel input, the class CreateByType returns for EType.Tel. Type comes before the shared
 * INPUT attributes, and value and size follow them.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Tel : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_Tel(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "tel");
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
