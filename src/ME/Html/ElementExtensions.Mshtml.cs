/*
 * Reparses a live MSHTML document's markup into a Doc and keeps its URL.
 */
using FentaNex.FileFormat.Html;

namespace ME.Html
	{
	public static partial class ElementExtensions
		{
		public static Doc HtmlDoc(this mshtml.IHTMLDocument2 axDoc)
			{
			string s = axDoc.OuterHTML();
			Doc doc = new Doc();
			doc.LoadFromString(s);
			doc.URL = axDoc.url;
			return doc;
			}
		}
	}
