/*
 * Null-tolerant extension on Doc: First returns null for a null document, else the first element
 * matching tag and attribute via GetFirstElement.
 */
using ME.Html;

namespace ME
{
    public static class DocumentExtensions
    {
        #region First
        // userdoc "Document extensions"
        public static Element First(this Doc doc, string strTagName, string strAttrName, string strAttrValue)
        {
            if (doc == null)
                return null;

            return doc.GetFirstElement(strTagName, strAttrName, strAttrValue);
        }
        #endregion  
    }
}
