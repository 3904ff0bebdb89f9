using FentaNex.FileFormat.Html.Enum;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// <para>Titulek dokumentu, který zprostředkovává html-element TITLE pro výstup tohoto obsahu.</para>
	/// </summary>
	public class TITLE : ElemBaseForHead
	{
		/// <summary>
		/// Titulek dokumentu
		/// </summary>
		public string InnerText { get; set; }

		public override string TagName
		{
			get
			{
				return "title";
			}
		}

		protected override bool IsSimpleElement
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The title text is always encoded, so any markup in it shows up as plain text.
		/// </summary>
		protected override string GetInnerHTML()
		{
			return InnerText.HtmlEncode();
		}
	}
}
