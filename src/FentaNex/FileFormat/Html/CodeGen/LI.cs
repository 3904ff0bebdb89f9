/*
 * Renders an li list item; every base constructor argument except the optional id is left null or
 * false.
 */
using FentaNex.FileFormat.Html.Enum;

namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// Prvek seznamu (list item).
	/// </summary>
	public class LI : ElemBaseComposed
	{
		public override string TagName
		{
			get
			{
				return "li";
			}
		}

		public LI(string strID = null) :
			base(strID, null, null, false, false, null)
		{ }
	}
}
