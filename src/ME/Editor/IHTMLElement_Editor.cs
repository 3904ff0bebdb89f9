using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FentaNex.FileFormat.Html;
using mshtml;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor
{
    /// <summary>
    /// Views of the edited page's elements that the editor's table and selection code uses.
    /// </summary>
    public static class IHTMLElement_Editor
    {
        /// <summary>
        /// The elements that are of the given kind (e.g. IHTMLTableRow), as that kind.
        /// </summary>
        public static IEnumerable<T> SelectByType<T>(this IEnumerable<IHTMLElement> arrElems) where T : class
        {
            return arrElems.Select(a => a as T).Where(a => a != null);
        }

        public static IHTMLElement AsElement(this IHTMLTableRow row) => row as IHTMLElement;
        public static IHTMLElement AsElement(this IHTMLTableCell cell) => cell as IHTMLElement;
        public static IHTMLDOMNode AsDomNode(this IHTMLTableRow row) => row as IHTMLDOMNode;
        public static IHTMLTableRow AsTableRow(this IHTMLDOMNode node) => node as IHTMLTableRow;

        /// <summary>
        /// The element itself or its nearest ancestor with one of the tags; null when the tag
        /// strStopAt (e.g. TABLE) comes first or none is found.
        /// </summary>
        public static IHTMLElement GetAncestorOrSelfOfTypesStopAt(this IHTMLElement elem, string[] arrTagNames, string strStopAt)
        {
            for (; elem != null; elem = elem.parentElement)
            {
                if (arrTagNames.Any(a => elem.IsTagName(a)))
                    return elem;
                if (elem.IsTagName(strStopAt))
                    return null;
            }
            return null;
        }

        /// <summary>
        /// The shop's objects (product, category, article, page ...) behind the links the element
        /// lies in, nearest first: each link's web address leads to its object (Url.GetBaseObject).
        /// </summary>
        public static object[] GetIdentifiedObjects(this IHTMLElement elem, IDataManager dataSource)
        {
            List<object> list = new List<object>();
            for (; elem != null; elem = elem.parentElement)
            {
                string strHref = elem.IsTagName("A") ? elem.GetAttribute("href") : null;
                if (string.IsNullOrEmpty(strHref))
                    continue;
                object obj = Url.FindByURLNoParams(strHref, dataSource)?.GetBaseObject();
                if (obj != null && !list.Contains(obj))
                    list.Add(obj);
            }
            return list.ToArray();
        }

        /// <summary>
        /// The colours of text and backgrounds in the page (each once, transparent left out), offered
        /// in the colour picker.
        /// </summary>
        public static Color[] UsedColors(this IHTMLDocument2 axDoc)
        {
            List<Color> list = new List<Color>();
            foreach (IHTMLElement elem in axDoc.Elements())
            {
                IHTMLCurrentStyle style = (elem as IHTMLElement2)?.currentStyle;
                if (style == null)
                    continue;
                foreach (object value in new[] { style.color, style.backgroundColor })
                {
                    Color clr = Colors.ColorHTMLToNET(value as string, out bool bFailed);
                    if (!bFailed && clr.A != 0 && !list.Contains(clr))
                        list.Add(clr);
                }
            }
            return list.ToArray();
        }
    }
}
