/*
 * Renders an iframe, writing the base attributes first and then src, width and height. Unset
 * nullable sizes are passed to HtmlAttrNN as null.
 */
using System;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class IFRAME : ElemBaseComposed
	{
		public override String TagName { get => "iframe"; }

		public String Src;

		public Int32? Width;

		public Int32? Height;

		public Int32? FrameBorder;

		public IFRAME(String strID = null) : base(strID) { }

		protected override void WriteAttributes(TextBuilder sb)
		{
			base.WriteAttributes(sb);

			sb.HtmlAttrNN("src", this.Src);
			sb.HtmlAttrNN("width", this.Width);
			sb.HtmlAttrNN("height", this.Height);
		}
	}
}
