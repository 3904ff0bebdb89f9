/*
 * Renders a tel input like INPUT_Tel, but writes type, value and size all before the shared INPUT
 * attributes. CreateByType never returns this class.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Telephone : INPUT
	{
		public String Value { get; set; }

		public Int32? Size { get; set; }

		public INPUT_Telephone(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "tel");
			sb.HtmlAttrNN("value", Value);
			sb.HtmlAttrNN("size", Size);
			base.WriteAttributes(sb);
		}

		public override void SetValue(Object objValue)
		{
			this.Value = objValue.ToStringSafe();
		}
	}
}
