/*
 * Renders a hidden input with type and value written before the shared INPUT attributes. SetValue
 * stores the ToStringSafe text, and CreateByType has no case for this class.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Hidden : INPUT
	{
		public String Value { get; set; }

		public INPUT_Hidden(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("type", "hidden");
			sb.HtmlAttrNN("value", Value);
			base.WriteAttributes(sb);
		}

		public override void SetValue(Object objValue)
		{
			Value = objValue.ToStringSafe();
		}
	}
}
