/*
 * Renders a br element, flagged as a simple element, that takes only an ID.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class BR : ElemBaseForBody
	{
		public override String TagName { get { return "br"; } }

		protected override bool IsSimpleElement { get { return true; } }

		public BR(String strID) : base(strID)
		{
		}
	}
}
