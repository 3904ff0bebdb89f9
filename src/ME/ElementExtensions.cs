/*
 * Null-tolerant extensions on Element that let lookups be chained: First and SafeInnerTextTrim
 * return null for a null element, so a failed First can feed straight into SafeInnerTextTrim.
 */
using ME.Html;

namespace ME
{
    public static class ElementExtensions
    {
        #region First
        // nodoc
        public static Element First(this Element elem, string strTagName, string strAttrName, string strAttrValue)
        {
            if (elem == null)
                return null;

            return elem.GetFirstElement(strTagName, strAttrName, strAttrValue);
        }
        #endregion

        #region SafeInnerTextTrim
        // doc "Return element.InnerTextTrim or null if element is null."
        public static string SafeInnerTextTrim(this Element elem)
        {
            if (elem == null)
                return null;

            return elem.InnerTextTrim;
        }
        #endregion
    }
}
