/*
 * Renders an h2 element; its text or children come from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class H2 : ElemBaseComposed
	{
		public override String TagName { get { return "h2"; } }

		public H2(String strID = null) : base(strID)
		{
		}
	}
}
