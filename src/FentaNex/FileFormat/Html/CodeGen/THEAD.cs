/*
 * Renders a thead element that holds at most one row, TR.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class THEAD : ElemBaseForBody
	{
		public TR TR { get; set; }

		public override String TagName { get { return "thead"; } }

		protected override bool IsSimpleElement { get { return false; } }

		public THEAD(String strID = null) : base(strID)
		{
		}

		protected override String GetInnerHTML()
		{
			// With no row set, the inner markup is null rather than an empty string.
			return this.TR?.OuterHTML;
		}
	}
}
