using System.Collections.Generic;
using FentaNex.FileFormat.Html;

namespace ME.Html
	{
	public static class ElementExtensions
		{
		public static IEnumerable<Element> GetElements(this IEnumerable<IAtom> arrAtoms)
			{
			foreach (var atom in arrAtoms)
				if (atom.Typ == AtomTyp.TypElement)
					yield return atom as Element;
			}

		/// <summary>
		/// Parses the page's current markup from the live document into a new Doc and copies its
		/// url, so later relative links resolve against the page's address.
		/// </summary>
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
