/*
 * Copies each element of an MSHTML control range into a list and returns it through UniqueSorted.
 * A null range yields an empty list instead of an exception.
 */
using mshtml;
using System.Collections.Generic;

namespace FentaNex.FileFormat.Html
{
	public static class IHtmlControlRangeExtensions
	{
        public static IEnumerable<IHTMLElement> GetElements(this IHTMLControlRange controlRange)
        {
            if (controlRange == null)
                return new List<IHTMLElement>();

            List<IHTMLElement> results = new List<IHTMLElement>();
            // The length is read once, and items are fetched by index from 0 to length - 1.
            int nCnt = controlRange.length;
            for (int n = 0; n < nCnt; n++)
            {
                IHTMLElement elem = controlRange.item(n);
                results.Add(elem);
            }
            return results.UniqueSorted();

        }
    }
}
