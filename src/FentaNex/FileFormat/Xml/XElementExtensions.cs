/*
 * Reads the children of a LINQ to XML XElement by name and converts their text. FirstChild matches
 * children by local name, and the typed Child getters return 0, false or null when no child
 * matches. Most getters pass the text through CDataDecode, which strips complete CDATA markers and
 * then hands the result to CDataDecodeGartario, which strips a bracket-only form of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml
{
    public static class XElementExtensions
    {
        /// Vrací sestupné prvky indetifikované jménem
        public static IEnumerable<XElement> Kids(this XElement elem, string strName)
        {
            // Compares the full XName with the string, so a child that is in a namespace is not
            // matched here. Children compares local names only.
            return elem.Nodes().OfType<XElement>().Where(a => a.Name == strName);
        }

        public static XElement FirstChild(this XElement elem, string strName)
        {
            return Children(elem, strName).FirstOrDefault();
        }

        /// Vrací sestupné prvky indetifikované jménem
        public static IEnumerable<XElement> Children(this XElement elem, string strName)
        {
            return elem.Elements().Where(a => a.Name.LocalName == strName);
        }

        public static decimal ChildDecimalEN(this XElement elem, string strName)
        {
            XElement kid = FirstChild(elem, strName);
            if (kid == null) return 0;
            else return ValueDecoded(kid).ToDecimalEN();
        }

        public static int ChildInt(this XElement elem, string strName)
        {
            XElement kid = FirstChild(elem, strName);
            if (kid == null) return 0;
            else return CDataDecode(kid.Value).ToInt();
        }

        public static bool ChildBool(this XElement elem, string strName)
        {
            XElement kid = FirstChild(elem, strName);
            if (kid == null) return false;
            else return kid.Value.ToBool();
        }

        public static string ChildString(this XElement elem, string strName)
        {
            XElement kid = FirstChild(elem, strName);
            return kid == null ? null : ValueDecoded(kid);
        }

        public static string[] ChildStrings(this XElement elem, string strName)
        {
            // Gives one entry per matching child in document order, or an empty array when none
            // match.
            return Children(elem, strName).Select(a => a == null ? null : ValueDecoded(a)).ToArray();
        }

        public static string ValueDecoded(this XElement elem)
        {
            return CDataDecode(elem.Value);
        }

        public static string CDataDecode(string strData)
        {
            if (strData.IsEmpty()) return strData;
            const string xalf = "<![CDATA[", xomega = "]]>";
            int CountAlfa = strData.CountStrings(xalf), CountOmega = strData.CountStrings(xomega);
            // When either marker occurs exactly once, every occurrence of both markers is removed.
            // For example, "<![CDATA[abc]]>" becomes "abc", and the second stage then finds
            // nothing to strip.
            if (CountAlfa == 1 || CountOmega == 1) {
                strData = strData.Replace(xalf, "");
                strData = strData.Replace(xomega, "");
            }
            return CDataDecodeGartario(strData);
        }
        public static string CDataDecodeGartario(string strData)
        {
            if (strData.IsEmpty()) return strData;
            const string xalf = "![CDATA[", xomega = "]]";
            int CountAlfa = strData.CountStrings(xalf), CountOmega = strData.CountStrings(xomega);
            // Both bracket markers must occur exactly once. For example, "![CDATA[abc]]" becomes
            // "abc", while text with two "]]" is returned unchanged.
            if (CountAlfa == 1 && CountOmega == 1) {
                strData = strData.Replace(xalf, "");
                strData = strData.Replace(xomega, "");
            }
            return strData;
        }
    }
}
