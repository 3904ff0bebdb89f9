/*
 * Returns the node itself when it is an XmlElement, otherwise its nearest element ancestor, or
 * null.
 */
using System.Xml;

namespace FentaNex.FileFormat.Xml
{
    public static class XmlNode_Extensions
    {
        public static XmlElement ParentElementOrSelf(this XmlNode node)
        {
            return (node as XmlElement) ?? node.ParentNode?.ParentElementOrSelf();
        }
    }
}
