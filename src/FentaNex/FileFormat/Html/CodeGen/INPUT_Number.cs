/*
 * Renders a number input in this order: type, the shared INPUT attributes, then value, min and
 * max. SetValue stores the ToStringSafe text of its argument.
 */
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class INPUT_Number : INPUT
	{
		public decimal? Min { get; set; }

		public decimal? Max { get; set; }

		public String Value { get; set; }

		public INPUT_Number(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			// Bounds pass through RoundOptimal and then ToStringEN before writing; an unset bound
			// gives null.
			var strMin = this.Min.HasValue ? this.Min.Value.RoundOptimal().ToStringEN() : null;
			var strMax = this.Max.HasValue ? this.Max.Value.RoundOptimal().ToStringEN() : null;

			sb.HtmlAttrNN("type", "number");
			base.WriteAttributes(sb);
			sb.HtmlAttrNN("value", Value);
			sb.HtmlAttrNN("min", strMin);
			sb.HtmlAttrNN("max", strMax);
		}

		public override void SetValue(Object objValue)
		{
			this.Value = objValue.ToStringSafe();
		}
	}
}
