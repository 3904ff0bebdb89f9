namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// HTML-element SPAN (ohraničovač obsahu v dokumentu) bez specifického použití.
	/// </summary>
	public class SPAN : ElemBaseComposed
	{
		/// <summary>
		/// Generic inline container with no ID.
		/// </summary>
		public override string TagName => "span";

		public SPAN() :
			base(null, null, null, false, false, null)
		{ }

		public SPAN(string ID, string Class, string InnerHTML, string Title) :
			base(ID, Class, null, false, false, null, null, InnerHTML)
		{
			this.Title = Title;
		}
	}
}
