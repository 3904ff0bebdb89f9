/*
 * Loads an Atom feed from XML text or a parsed Doc; loading checks that a feed element exists and
 * throws, naming the document URL, when it does not.
 */
using System;

using ME.Xml;

using ME.Html;

namespace ME.Xml
{
    /// <summary>
    /// Summary description for AtomFeed.
    /// http://cs.wikipedia.org/wiki/Atom_%28web_feed%29
    /// </summary>
    public class AtomFeed
	{
		public AtomFeed()
		{
		}
		
		public void Load(string strXmlData)
		{
			Doc doc = new Doc();
			doc.LoadFromString(strXmlData);
			Load(doc);
		}
		
		public void Load(Doc doc)
		{
			Element element = doc.GetFirstElementOfType("feed");
			if (element == null)
				throw new Exception("Chybný formát dat - nenalezen feed: " + doc.URL);
		}
	}
}
