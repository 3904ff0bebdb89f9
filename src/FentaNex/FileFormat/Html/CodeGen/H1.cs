/*
 * Renders an h1 element whose content comes from ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class H1 : ElemBaseComposed
	{
		public override String TagName { get => "h1"; }

		public H1(String strID = null) : base(strID)
		{
		}
	}
}
