/*
 * Renders a ul list element with an optional id and otherwise default base settings.
 */
namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// Seznam (list).
	/// </summary>
	public class UL : ElemBaseComposed
	{
		public override string TagName
		{
			get
			{
				return "ul";
			}
		}

		public UL(string strID = null) :
			base(strID, null, null, false, false, null)
		{ }
	}
}
