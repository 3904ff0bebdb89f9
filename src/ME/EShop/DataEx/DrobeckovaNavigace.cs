/*
 * Builds breadcrumb HTML from a Home item followed by Items. Every entry except the last becomes a
 * link (or its plain name when it has no URL), followed by a separator span. The last entry is
 * written as its plain name inside a span. Home takes its name and absolute URL from the Url
 * helpers when the object is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.FileFormat.Html.Enum;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Drawing;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	public class DrobeckovaNavigace
	{
		public DrobeckovaNavigaceItem Home { get; private set; }
		/// <summary>
		/// Home is always yielded first, so the sequence has at least one element.
		/// </summary>
		public IEnumerable<DrobeckovaNavigaceItem> HomeAndItems
		{
			get
			{
				{
					yield return Home;
					foreach (var item in Items)
						yield return item;
				}
			}
		}
		public List<DrobeckovaNavigaceItem> Items { get; } = new List<DrobeckovaNavigaceItem>();

		public DrobeckovaNavigace(IDataManager dataSource, string strDefaultHomeNameCZ)
		{
			Home = new DrobeckovaNavigaceItem(Nazev: ME.EShop.DataEx.Url.HomePageNameLang(dataSource, strDefaultHomeNameCZ)
				,URLForWeb: ME.EShop.DataEx.Url.HomepageURLForWeb_WithProtocol(dataSource)
			);
           }

		public string OuterHTML
		{
			get
			{
				DrobeckovaNavigaceItem[] arrItems = HomeAndItems.ToArray();
				if (arrItems.Length > 0)
				{
					var sb = new TextBuilder(TextBuilderMode.CRLF);

					// text pro separator SPAN, ; last item je nahrazen samostatnym .Append(), ve filtrech je doporucen css .drobecova-navigace-sipky
					const string html_drobeckova_navigace_sipky = "»";
					
					// With Home plus items X and Y, this produces a Home link, a separator, an X
					// link, a separator, and then Y's name in the closing span. With Home alone,
					// only the closing span with Home's name is written.
					foreach (var item in arrItems.SkipLast(1))
					{
						sb.Append(item.OuterHTMLWithAnchor);
						sb.Append(new SPAN(null, "drobeckova-navigace-sipky", html_drobeckova_navigace_sipky, null));
					}

					// pokud je class=drobeckova-navigace-nazev, je doporucen styl: display:none;
					sb.Append(new SPAN(null, "drobeckova-navigace-nazev", arrItems.Last().OuterHTMLWithoutAnchor, null));

					return sb.ToString();
				}
				else
					return "";
			}
		}
	}

	public class DrobeckovaNavigaceItem
	{
		public string Nazev { get; set; }
		public string URLForWeb { get; set; }
		public string Title { get; set; }

		public DrobeckovaNavigaceItem(string Nazev = null, string URLForWeb = null, string Title = null) => (this.Nazev, this.URLForWeb, this.Title) = (Nazev, URLForWeb, Title);

		/// <summary>
		/// Without a URL the item is written as its bare name instead of an anchor; Title becomes
		/// the anchor's title attribute.
		/// </summary>
		public string OuterHTMLWithAnchor => URLForWeb.IsNotEmpty() ? new A(null, null, URLForWeb, null, null, Title, Nazev).OuterHTML : OuterHTMLWithoutAnchor;
		public string OuterHTMLWithoutAnchor => Nazev;
	}

	public static class IHtmlHeaderTags_Extenstions
	{
		/// <summary>
		/// Falls back to NazevLang when TitleLang fails IsNotEmptyTrim.
		/// </summary>
		public static string GetTitleLangSure(this ICmsGenHeaderTags obj)
		{
			var Title = obj.TitleLang;
			return Title.IsNotEmptyTrim() ? Title : obj.NazevLang;
		}
	}
}
