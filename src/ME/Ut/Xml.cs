/*
 * Wraps the System.Xml DOM and XPath to find, read, create and remove nodes. Lookups run an XPath
 * expression through GetNodes, which returns null instead of throwing on a bad expression, and get
 * XmlNode objects out of the iterator through IHasXmlNode. Most overloads that take an XmlDocument
 * forward to its root element, so their paths are relative to that element. Writers such as
 * FindOrCreateChild and SetCDATAToNode search first and create a missing child only when needed,
 * in the parent's owner document.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;

namespace ME.Ut
{
   public class Xml
   {
      Xml() { }

      /// <summary>
      /// Returns the first child with the given name, or null; if that child has a different node
      /// type, it throws instead of looking further.
      /// </summary>
      public static XmlNode FindChild(XmlNode nodeParent, string strNodeName, XmlNodeType type)
      {
         foreach (XmlNode node in nodeParent.ChildNodes)
         {
            if (node.Name == strNodeName)
            {
               if (node.NodeType != type)
               {
                  throw new Exception("Porušena konzistence dat");
               }
               return node;
            }
         }
         return null;
      }

      public static string GetFirstElementText(XmlElement elem, string strName)
      {
         XmlElement e = Xml.GetFirstElement(elem, strName);
         return e?.InnerText;
      }
      public static string GetFirstElementText(XmlDocument doc, string strName)
      {
         XmlElement e = Xml.GetFirstElement(doc, strName);
         return e?.InnerText;
      }

      // Vyhledá nod, má bezpečné vyhledání, nenastane chyba při neexistenci 
      // a vytvoří nod s daným atributem.
      public static XmlNode FindOrCreateChild(XmlNode nodeParent, string strChildName, XmlNodeType type)
      {
         XmlNode childNode = null;

         // Zjisti zda daný nod existuje
         switch (type)
         {
            // CDATA sections are matched by type alone, so the first one is taken whatever
            // strChildName says.
            case XmlNodeType.CDATA:
               foreach (XmlNode node in nodeParent.ChildNodes)
               {
                  if (node.NodeType == XmlNodeType.CDATA)
                  {
                     childNode = node;
                     break;
                  }
               }
               break;
            default:
               childNode = Xml.FindChild(nodeParent, strChildName, type);
               break;
         }
         // Nenalezen, tak založ (v rámci daného dokumentu)
         if (childNode == null)
         {
            // OwnerDocument is null when nodeParent is the XmlDocument itself, so the parent must
            // be a node inside a document.
            childNode = nodeParent.OwnerDocument.CreateNode(type, strChildName, "");
            nodeParent.AppendChild(childNode);
         }
         return childNode;
      }

      public static XmlNode FindOrCreateChild(XmlDocument doc, string strNodePath,
         string strChildName, XmlNodeType type)
      {
         return Xml.FindOrCreateChild(doc.DocumentElement, strNodePath,
            strChildName, type);
      }

      /// <summary>
      /// The child is looked up by XPath relative to xmlElem: path "a/b" with child "c" searches
      /// "a/b/c". For CDATA, the first CDATA child of the first node at the path is returned.
      /// </summary>
      public static XmlNode FindOrCreateChild(XmlElement xmlElem, string strNodePath, string strChildName, XmlNodeType type)
      {
         XmlNode childNode = null;
         XmlNode parentNode;
         switch (type)
         {
            case XmlNodeType.CDATA:
               parentNode = Xml.GetFirstNode(xmlElem, strNodePath);
               if (parentNode != null)
               {
                  foreach (XmlNode node in parentNode.ChildNodes)
                  {
                     if (node.NodeType == XmlNodeType.CDATA)
                        return node;
                  }
               }
               break;
            default:
               childNode = Xml.GetFirstNode(xmlElem, strNodePath + "/" + strChildName);
               break;
         }
         if (childNode != null)
         {
            return childNode;
         }
         // Creation needs exactly one node at strNodePath; GetUniqueNode throws when the path
         // matches none or several.
         parentNode = Xml.GetUniqueNode(xmlElem, strNodePath);

         // Nenalezen, tak založ (v rámci daného dokumentu)
         if (childNode == null)
         {
            childNode = parentNode.OwnerDocument.CreateNode(type, strChildName, "");
            parentNode.AppendChild(childNode);
         }
         return childNode;
      }

      public static void Remove(XmlNode node)
      {
         if (node == null)
            return;
         // The node must be attached to a parent, because removal goes through that parent.
         Debug.Assert(node.ParentNode != null);
         node.ParentNode.RemoveChild(node);
      }
      public static string GetStringAttribute(XmlNode node, string strAttrName)
      {
         XmlNode attrNode = node.Attributes.GetNamedItem(strAttrName);
         // A missing attribute gives null, unlike GetIntAttribute, which sees the empty string
         // that XmlElement.GetAttribute returns for one.
         return attrNode == null ? null : attrNode.Value;
      }
      public static int GetIntAttribute(XmlElement elem, string strAttrName, int nDefault)
      {
         string strVal = elem.GetAttribute(strAttrName);
         if (strVal != null && strVal.Length > 0)
         {
            // A missing or empty attribute gives nDefault; a present value that is not an integer
            // makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(strVal);
         }
         return nDefault;
      }

      public static XmlNode GetNodeFromIter(XPathNodeIterator Iter)
      {
         // Navigators created from XmlNode and XmlDocument implement IHasXmlNode, which is how the
         // DOM node is recovered from the iterator's current position.
         IHasXmlNode iter = (IHasXmlNode)(Iter.Current);
         return iter.GetNode();
      }
      public static XmlElement GetElementFromIter(XPathNodeIterator Iter)
      {
         IHasXmlNode iter = (IHasXmlNode)(Iter.Current);
         return (XmlElement)iter.GetNode();
      }
      public static XmlElement[] GetNodesArray(XmlDocument doc, string strXPathSelect)
      {
         // Non-element matches, such as attributes or text, are skipped; an invalid expression
         // gives an empty array.
         ArrayList arr = new ArrayList();
         XPathNodeIterator iter = Xml.GetNodes(doc, strXPathSelect);
         if (iter != null)
         {
            while (iter.MoveNext())
            {
               if (Xml.GetNodeFromIter(iter) is XmlElement aa)
                  arr.Add(aa);
            }
         }
         return arr.ToArray(typeof(XmlElement)) as XmlElement[];
      }

      public static XmlElement[] GetNodesArray(XmlElement elemParent, string strXPathSelect)
      {
         ArrayList arr = new ArrayList();
         XPathNodeIterator iter = Xml.GetNodes(elemParent, strXPathSelect);
         if (iter != null)
         {
            while (iter.MoveNext())
            {

               if ((object)Xml.GetNodeFromIter(iter) is XmlElement aa)
                  arr.Add(aa);
            }
         }
         return arr.ToArray(typeof(XmlElement)) as XmlElement[];
      }

      public static XPathNodeIterator GetNodes(XmlDocument doc, string strXPathSelect)
      {
         // Any failure, most often an invalid XPath expression, is turned into null, so callers
         // have to check the result.
         try
         {
            XPathNavigator nav = doc.CreateNavigator();
            return nav.Select(strXPathSelect);
         }
         catch
         {
            return null;
         }
      }

      // Unikátní attributy
      public static string[] GetListOfAllAttributes(XmlDocument xmlDoc, string strAttrName)
      {
         // Walks every element below the root depth-first, in document order, and adds each
         // non-empty value of the attribute, repeats included; the root's own attribute is not
         // read.
         ArrayList arr = new ArrayList();
         Xml.AddListOfAllAttributes(xmlDoc.DocumentElement, strAttrName, arr);
         return arr.ToArray(typeof(string)) as string[];
      }

      public static void AddListOfAllAttributes(XmlElement xmlElem, string strAttrName, ArrayList arrList)
      {
         foreach (XmlNode node in xmlElem.ChildNodes)
         {
            if ((object)node is XmlElement elem)
            {
               string aa = elem.GetAttribute(strAttrName);
               if (Text.IsNotEmpty(aa)) arrList.Add(aa);
               Xml.AddListOfAllAttributes(elem, strAttrName, arrList);
            }
         }

      }

      public static XPathNodeIterator GetNodes(XmlNode node, string strXPathSelect)
      {
         try
         {
            XPathNavigator nav = node.CreateNavigator();
            return nav.Select(strXPathSelect);
         }
         catch
         {
            return null;
         }
      }

      public static XmlElement GetFirstElement(XmlDocument doc, string strNodePath)
      {
         return Xml.GetFirstNode(doc, strNodePath) as XmlElement;
      }

      public static XmlElement GetFirstElement(XmlElement elem, string strNodePath)
      {
         return Xml.GetFirstNode(elem, strNodePath) as XmlElement;
      }

      public static XmlNode GetFirstNode(XmlElement elem, string strNodePath)
      {
         XPathNodeIterator iter = Xml.GetNodes(elem, strNodePath);
         if (iter != null && iter.MoveNext())
         {
            return Xml.GetNodeFromIter(iter);
         }

         return null;
      }

      public static XmlNode GetFirstNode(XmlDocument doc, string strNodePath)
      {
         // The XPath is evaluated with the root element as context, so paths start below it and
         // not at the document.
         return Xml.GetFirstNode(doc.DocumentElement, strNodePath);
      }

      public static XmlElement[] GetAllElements(XmlDocument doc, string strNodePath)
      {
         return GetAllElements(doc.DocumentElement, strNodePath);
      }

      public static XmlElement[] GetAllElements(XmlElement elem, string strNodePath)
      {
         ArrayList arr = new ArrayList();
         XPathNodeIterator iter = Xml.GetNodes(elem, strNodePath);
         while (iter.MoveNext())
         {
            XmlNode node = Xml.GetNodeFromIter(iter);
            if (node is XmlElement)
               arr.Add(node);
         }
         return arr.ToArray(typeof(XmlElement)) as XmlElement[];
      }

      public static XmlNode GetUniqueNode(XmlDocument doc, string strNodePath)
      {
         return Xml.GetUniqueNode(doc.DocumentElement, strNodePath);
      }

      /// <summary>
      ///   Najde konkrétní node podle cesty, vyvolá exception pokud se najde více nebo méně
      /// </summary>
      public static XmlNode GetUniqueNode(XmlElement xmlElem, string strNodePath)
      {
         XPathNodeIterator iter = Xml.GetNodes(xmlElem, strNodePath);
         // Count is evaluated before MoveNext positions the iterator on the single match; zero or
         // several matches throw, with the path in the message.
         if (iter.Count != 1 || !iter.MoveNext())
         {
            throw new Exception("Nekonzistentní data: " + strNodePath);
         }
         return Xml.GetNodeFromIter(iter);
      }

      public static XmlElement AddChildElement(XmlDocument doc, string strChildName)
      {
         XmlElement elem = doc.CreateElement(strChildName);
         // A document accepts only one element child, so this fails once the document already has
         // a root element.
         doc.AppendChild(elem);
         return elem;
      }

      public static XmlElement AddChildElement(XmlNode nodeParent, string strChildName)
      {
         XmlNode child =
             nodeParent.OwnerDocument.CreateNode(XmlNodeType.Element, strChildName, null);
         // The new element is appended after any existing children of nodeParent and returned.
         return (XmlElement)nodeParent.AppendChild(child);
      }
      public static XmlElement AddChildElement(XmlNode nodeParent, string strChildName,
          string strChildText)
      {
         XmlNode child =
             nodeParent.OwnerDocument.CreateNode(XmlNodeType.Element, strChildName, null);
         child.InnerText = strChildText;
         return (XmlElement)nodeParent.AppendChild(child);
      }
      public static string GetCDATAFromElement(XmlElement elem)
      {
         foreach (XmlNode node in elem.ChildNodes)
         {
            if (node.NodeType == XmlNodeType.CDATA)
            {
               return node.Value;

            }
         }
         return null;
      }

      public static string GetCDATAFromNode(XmlDocument xmlDoc, string strNodePath)
      {
         return Xml.GetCDATAFromNode(xmlDoc.DocumentElement, strNodePath);
      }
      public static string GetCDATAFromNode(XmlElement xmlElem, string strNodePath)
      {
         // text() matches text and CDATA children alike, so the first one's value is returned even
         // when it is not a CDATA section; the result is null when the element has no text.
         strNodePath += "/text()";
         XmlNode node = Xml.GetFirstNode(xmlElem, strNodePath);
         return node == null ? null : node.Value;
      }
      public static void SetCDATAToNode(XmlDocument xmlDoc, string strNodePath,
         string strCDATA)
      {
         Xml.SetCDATAToNode(xmlDoc.DocumentElement, strNodePath, strCDATA);
      }
      public static void SetCDATAToNode(XmlElement xmlElem, string strNodePath,
          string strCDATA)
      {
         // Reuses the first CDATA child under the path, or creates one, which needs the path to
         // match exactly one node, and then replaces its content.
         XmlNode node = Xml.FindOrCreateChild(xmlElem,
             strNodePath, "#cdata-section", XmlNodeType.CDATA);
         node.Value = strCDATA;
      }

      public static XmlEnumerator SelectNodes(XmlDocument xmlDoc, string strXPathSelect)
      {
         return Xml.SelectNodes(xmlDoc.DocumentElement, strXPathSelect);
      }
      public static XmlEnumerator SelectNodes(XmlElement elem, string strXPathSelect)
      {
         XPathNodeIterator iter = Xml.GetNodes(elem, strXPathSelect);
         // The returned enumerator is single-pass, so it supports one foreach.
         return new XmlEnumerator(iter);
      }
   }


}
