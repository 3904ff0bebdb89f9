/*
 * Renders a p element whose content comes from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class P : ElemBaseComposed
	{
		public override String TagName { get { return "p"; } }

		public P(String strID = null) : base(strID) { }
	}
}
