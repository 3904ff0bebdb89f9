/*
 * Defines the table cell classes. TDBase is their shared composed base, TH renders a header cell,
 * and TD renders a data cell with optional colspan and rowspan.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public abstract class TDBase : ElemBaseComposed
	{
		public TDBase(String strID) : base(strID)
		{
		}
	}

	public class TH : TDBase
	{
		public override String TagName { get { return "th"; } }

		public TH(String strID = null) : base(strID)
		{
		}
	}

	public class TD : TDBase
	{
		public override String TagName { get { return "td"; } }

		public int? Colspan { get; set; }

		public int? Rowspan { get; set; }

		public TD(String strID = null) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			// Base attributes come first, and unset spans are passed as null.
			base.WriteAttributes(sb);
			sb.HtmlAttrNN("colspan", Colspan);
			sb.HtmlAttrNN("rowspan", Rowspan);
		}
	}
}
