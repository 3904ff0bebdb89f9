/*
 * Wraps an XPathNodeIterator so foreach can walk the XmlNode objects it selects; GetEnumerator
 * returns the same object, so it enumerates once, and Reset only asserts.
 */
using System.Xml;
using System.Xml.XPath;
using System.Collections;

namespace ME.Ut
{
	public class XmlEnumerator: IEnumerator, IEnumerable
	{
		XPathNodeIterator Iter { get; }
		public XmlEnumerator ( XPathNodeIterator iter )
		{
			Iter = iter;
		}

		public object Current 
        {
            get
            {
                IHasXmlNode iter = (IHasXmlNode) ( Iter.Current );
                return iter.GetNode();
            }
        }

		public bool MoveNext()
		{
			return Iter.MoveNext();
		}
		public void Reset()
		{
			System.Diagnostics.Debug.Assert ( false );
		}
		public IEnumerator GetEnumerator()
		{
			return this;
		}
	}
	
}
