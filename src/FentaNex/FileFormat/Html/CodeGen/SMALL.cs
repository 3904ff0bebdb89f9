/*
 * Renders a small element whose only constructor setting is its id.
 */
using FentaNex.FileFormat.Html.Enum;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class SMALL : ElemBaseComposed
	{
		public override string TagName
		{
			get
			{
				return "small";
			}
		}

		public SMALL(string strID) :
			base(strID, null, null, false, false, null)
		{ }
	}
}
