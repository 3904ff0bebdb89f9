/*
 * Renders a select element; its options come in through the InnerElements or InnerHTML it inherits
 * from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class SELECT : ElemBaseComposed
	{
		public String Name { get; set; }

		public Boolean Disabled { get; set; }

		public Boolean Multiple { get; set; }

		public Int32? Size { get; set; }

		public override String TagName { get { return "select"; } }

		public SELECT(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			// Every select attribute goes before the base ones. Multiple and disabled appear only
			// when true, and an unset Size is passed as null.
			sb.HtmlAttrNN("name", Name);
			sb.HtmlAttrNN("disabled", Disabled ? "disabled" : null);
			if (Multiple) sb.HtmlAttrNN("multiple", "multiple");
			sb.HtmlAttrNN("size", Size);

			base.WriteAttributes(sb);
		}
	}
}
