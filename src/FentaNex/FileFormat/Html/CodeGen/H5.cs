/*
 * Renders an h5 element; unlike H1, its ID argument has no default.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class H5 : ElemBaseComposed
	{
		public override String TagName { get { return "h5"; } }

		public H5(String strID) : base(strID)
		{
		}
	}
}
