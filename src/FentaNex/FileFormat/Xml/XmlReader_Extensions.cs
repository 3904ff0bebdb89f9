/*
 * Works forward through an XmlReader. Some helpers read one element's text content, trimmed, as
 * bool, int, float, decimal or string. Others pull out each occurrence of a named element as a DOM
 * XmlElement or an XElement. The content readers expect the reader to be on an element's start and
 * consume through its end tag. The Parse methods yield lazily, so the reader advances only while
 * the caller enumerates, and it must not be moved elsewhere in between.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml
{
    public static class XmlReader_Extensions
    {
        /// Pokud dále existuje element ve stejné úrovni jako aktuální, čte na něm a vrací true, pokud ne, vrací false
        public static bool ReadNextElement(this XmlReader rd)
        {
            // An EndElement means the parent's children are used up. Any other non-element node,
            // such as whitespace between elements or a comment, throws, so the reader must not
            // report such nodes.
            if(rd.Read() == false) return false;
            if(rd.NodeType == XmlNodeType.EndElement) return false;
            if(rd.NodeType != XmlNodeType.Element) throw new System.NotImplementedException();
            return true;
        }

        public static bool ReadBool(this XmlReader rd) => rd.ReadContentStringTrim().ToBool();
        public static bool? ReadBoolX(this XmlReader rd) => rd.ReadContentStringTrim().ToBoolX();
        public static int ReadInt(this XmlReader rd) => rd.ReadContentStringTrim().ToInt();
        public static float? ReadFloatX(this XmlReader rd) => rd.ReadContentStringTrim().ToFloatX_EN();
        public static decimal ReadDecimal(this XmlReader rd) => rd.ReadContentStringTrim().ToDecimalEN();
        public static string ReadString(this XmlReader rd) => rd.ReadContentStringTrim();
        /// Je předpoklad, že obsah je plně v jednom <sub>content</sub>, a ne že by se skládal odněkud.
        public static string ReadContentStringTrim(this XmlReader rd)
        {
            // Each Text or CDATA node overwrites ret, so when the content is split only the last
            // piece survives: "a<![CDATA[b]]>c" gives "c". An element whose start and end tags are
            // separate, with nothing between them, gives null. The method returns with the reader
            // on the end tag. Comments, child elements and end of input throw.
            string ret = null;
            while(rd.Read()) {
                switch (rd.NodeType) {
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        ret = rd.Value.TrimSafe();
                        continue;
                    case XmlNodeType.EndElement:
                        return ret;
                    default: throw new System.NotImplementedException();
                }
            }
            throw new System.NotImplementedException();
        }

        public static IEnumerable<XmlElement> ParseXmlElements(this XmlReader reader, string strElementName)
        {
            // Each fragment is parsed into its own XmlDocument, so the returned elements belong to
            // different owner documents and must be imported before they are combined.
            foreach (var strXml in reader.ParseOuterXmls(strElementName)) {
                var doc = new XmlDocument();
                doc.LoadXml(strXml);
                yield return doc.DocumentElement;
            }
        }

        private static IEnumerable<string> ParseOuterXmls(this XmlReader reader, string strElementName)
        {
            while(true) {
                // ReadOuterXml leaves the reader on the node after the element, and that node can
                // itself be the next match. The current name is checked first because
                // ReadToFollowing would skip past it.
                string strName = reader.Name;
                if (strName != strElementName) {
                    bool bRes = reader.ReadToFollowing(strElementName);
                    if (!bRes) yield break;
                }
                // Reads the whole element, including its subtree, as markup text and moves the
                // reader past it.
                yield return reader.ReadOuterXml();
            }
        }

        public static IEnumerable<XElement> ParseXElements(this XmlReader reader, string strElementName)
        {
            foreach (var strXml in reader.ParseOuterXmls(strElementName)) {
                var elemOut = XElement.Parse(strXml);
                yield return elemOut;
            }
        }

        public static IEnumerable<XElement> ParseXElements_OLD(this XmlReader reader, string strParentElementName, string strElementName)
        {
            // For each parent element, a subtree reader confined to that parent collects the
            // matches. After ReadOuterXml, the inner reader may already be on the next match,
            // which is tested before searching forward. Closing the subtree reader moves the outer
            // reader to the parent's end tag.
            while (reader.ReadToFollowing(strParentElementName)) {
                using (var inner = reader.ReadSubtree()) {
                    bool bFound = inner.ReadToFollowing(strElementName);
                    while (bFound) {
                        var elemOut = XElement.Parse(inner.ReadOuterXml());
                        yield return elemOut;
                        bFound = (inner.NodeType == XmlNodeType.Element && inner.Name == strElementName)
                            || inner.ReadToFollowing(strElementName);
                    }
                    inner.Close();
                }
            }
        }
    }
}
