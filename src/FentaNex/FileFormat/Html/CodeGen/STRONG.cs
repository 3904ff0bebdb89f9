/*
 * Renders a strong element; its text or child elements come from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class STRONG : ElemBaseComposed
	{
		public override String TagName { get { return "strong"; } }

		public STRONG(String strID = null) : base(strID)
		{
		}
	}
}
