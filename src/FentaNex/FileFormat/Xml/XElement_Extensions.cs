/*
 * Converts an XElement to a DOM XmlElement by reading it through its own XmlReader, either into a
 * fresh XmlDocument or as a node of a given document. It also reads an attribute, giving null when
 * the attribute is missing.
 */
using System.Xml;
using System.Xml.Linq;

namespace FentaNex.FileFormat.Xml
{
    public static class XElement_Extensions
    {
        public static string GetAttributeOrNull(this XmlElement elem, string strName) => elem.HasAttribute(strName) ? elem.GetAttribute(strName) : null;

        public static XmlElement ToXmlElement(this XElement el)
        {
            var docXml = new XmlDocument();
            docXml.Load(el.CreateReader());
            return docXml.DocumentElement;
        }

        public static XmlElement ToXmlElement(this XElement el, XmlDocument ownerDocument)
        {
            // ReadNode creates a node that the given document owns but does not insert it anywhere
            // in that document.
            return (XmlElement)ownerDocument.ReadNode(el.CreateReader());
        }
    }
}
