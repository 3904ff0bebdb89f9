using FentaNex.FileFormat.Html.Enum;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class LINK : ElemBaseForHead
	{
		/// <summary>
		/// Vytváří CSS-link, který můžeme normálně použít k importu kaskádových stylů do našeho XHTML dokumentu.
		/// </summary>
		/// <param name="strHRef">URL, odkaz na soubor, který chceme vložit</param>
		/// <returns>instanci elementu LINK pro vložení do hlavičky dokumentu</returns>
		public static LINK CreateCss(string strHRef)
		{
			return
				new LINK
				{
					HRef = strHRef,
					Rel = ELinkRel.Stylesheet,
					Type = "text/css"
				};
		}

		public string HRef { get; set; }
		public string HRefLang { get; set; }
		public string Media { get; set; }
		public ELinkRel? Rel { get; set; }
		public string Sizes { get; set; }
		public string Type { get; set; }

		public override string TagName
		{
			get
			{
				return "link";
			}
		}

		/// <summary>
		/// Link is written as a self-contained tag with no closing tag or inner content.
		/// </summary>
		protected override bool IsSimpleElement
		{
			get
			{
				return true;
			}
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			base.WriteAttributes(sb);

			// Every attribute is written only when its value is not null, so unset properties
			// never appear as empty attributes.
			sb.HtmlAttrNN("rel", Rel.ToText())
			  .HtmlAttrNN("type", this.Type)
			  .HtmlAttrNN("media", this.Media)
			  .HtmlAttrNN("href", this.HRef)
			  .HtmlAttrNN("hreflang", this.HRefLang)
			  .HtmlAttrNN("sizes", this.Sizes);
		}
	}
}
