using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FentaNex.Collections.Generic;


namespace FentaNex.FileFormat.Xml
{
    public static class XmlDocument_Extensions
    {
        public static XmlElement KidSure(this XmlDocument doc, string strName)
        {
            if(doc == null) throw new System.ArgumentNullException();
            // The indexer matches only a direct child of the document, so only the root element
            // can be found this way.
            XmlElement ret = doc[strName];
            if(ret == null) throw new System.Exception("XML dokument neobsahuje povinný subelement '" + strName + "'");
            return ret;
        }

        /// <summary>
        /// The bytes are in whatever encoding XmlDocument.Save picks for the document.
        /// </summary>
        public static byte[] SaveToBinary(this XmlDocument doc)
        {
            using (var ms = new System.IO.MemoryStream()) {
                doc.Save(ms);
                return ms.ToArray();
            }
        }

        /// Najde jediný root prvek dokumentu. Procházky proto stačí začínat od tohoto prvku místo perné vrstvy XmlDocument
        public static XmlElement Root(this XmlDocument doc)
        {
            // Only elements are counted. Declarations, comments and whitespace among the top-level
            // nodes are ignored.
            var rootElems = new List<XmlElement>();
            foreach (XmlNode node in doc.ChildNodes) {
                var elem = node as XmlElement;
                rootElems.AddNotNull(elem);
                /// XML komenty a, řekl bych že i CData nás nezajímají
            }
            // Throws when there is no root element as well as when there is more than one.
            if (rootElems.Count != 1) throw new System.Exception("XML soubor nemá právě jeden root element: " + doc.BaseURI);
            return rootElems[0];
        }
    }
}
