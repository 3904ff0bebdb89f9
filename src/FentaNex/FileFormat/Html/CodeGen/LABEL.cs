/*
 * Emits an HTML label element and writes its for and form attributes after the base attributes.
 * The constructors take the target id either from an element's ID or directly. CreateLabelFor
 * builds the label text with a separator and an optional mandatory star.
 */
using FentaNex.FileFormat.Html.Enum;
using FentaNex.Sys;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class LABEL : ElemBaseComposed
	{
		public LABEL() :
			base(null, null, null, false, false, null)
		{
		}

		/// <summary>ID, ke kterému se tento label vztahuje.</summary>
		public string For { get; private set; }

		/// <summary>ID html formuláře, ke kterému patří tento prvek</summary>
		public string Form { get; set; }


		public override string TagName
		{
			get
			{
				return "label";
			}
		}

		public LABEL(ElemBaseForBody elem, string strID) :
			base(strID, null, null, false, false, null)
		{
			For = elem.ID;
		}

		public LABEL(string strForID, string strThisID) :
			base(strThisID, null, null, false, false, null)
		{
			For = strForID;
		}

		protected override void WriteAttributes(Text.TextBuilder sb)
		{
			base.WriteAttributes(sb);

			sb.HtmlAttrNN("for", For)
			  .HtmlAttrNN("form", Form);
		}

		public static LABEL CreateLabelFor(ElemBaseForBody elem, string strLabel, bool bMandatory, string strAddClass = null)
		{
			// Radio labels get no separator, and every other element gets ":" appended to its
			// text.
			string strEncodeSep = (elem is INPUT_Radio) ? "" : ":";
			if (strLabel.IsEmpty())
				strLabel = "";
			if (bMandatory)
			{
				SPAN s = new SPAN() { Class = "mandatory-star", InnerText = "*" };
				// The label text is HTML-encoded by hand because the star span is raw markup set
				// through InnerHTML; for example "Name" gives "Name:" followed by the star span.
				return new LABEL(elem, null) { Class = "mandatory".HtmlAddClass(strAddClass), InnerHTML = strLabel.HtmlEncode() + strEncodeSep + s.OuterHTML };
			}
			else
			{
				return new LABEL(elem, null) { Class = strAddClass, InnerText = strLabel + strEncodeSep };
			}
		}
	}
}
