/*
 * Renders an i element; its content is handled by ElemBaseComposed.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class I : ElemBaseComposed
	{
		public override String TagName { get { return "i"; } }

		public I(String strID = null) : base(strID)
		{
		}
	}
}
