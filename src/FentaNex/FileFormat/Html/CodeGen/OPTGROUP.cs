/*
 * Renders an optgroup element, writing its label and disabled flag before the base attributes.
 */
using FentaNex.Text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class OPTGROUP : OPTIONBase
	{
		public String Label { get; set; }

		public Boolean Disabled { get; set; }

		public List<OPTION> Options { get; set; } = new List<OPTION>();

		public override String TagName { get { return "optgroup"; } }

		public OPTGROUP(String strID) : base(strID)
		{
		}

		/// <summary>
		/// Builds the inner markup only from Options, appending each OuterHTML in list order.
		/// InnerText, InnerHTML and InnerElements inherited from ElemBaseComposed are therefore
		/// ignored.
		/// </summary>
		protected override string GetInnerHTML()
		{
			var sb = new TextBuilder(TextBuilderMode.CRLF);
			foreach (var option in this.Options) sb.Append(option.OuterHTML);
			return sb.ToString();
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			sb.HtmlAttrNN("label", Label);
			// Disabled is written with its own name as the value only when true; otherwise null is
			// passed.
			sb.HtmlAttrNN("disabled", Disabled ? "disabled" : null);
			base.WriteAttributes(sb);
		}
	}
}
