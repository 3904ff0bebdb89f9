/*
 * Reads and validates DOM XmlElement content. It dispatches attributes and child elements to
 * handlers that the caller keys by local name, rejects attributes outside an allowed list, and
 * converts inner text to int, decimal, bool or DateTime. Lookups come in pairs: Attr,
 * GetFirstSubelement and the Inner readers return null when the element or item is missing, while
 * AttrSure, KidSure and NotNull throw. Kids matches by qualified Name, the Load methods match by
 * LocalName, and the subelement getters take an XPath. Handlers run in document order, so handlers
 * for earlier items have already run when a strict variant throws on a later unknown one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using SysCult = FentaNex.Sys.Globalization.Culture;

namespace FentaNex.FileFormat.Xml
{
    public static class XmlElement_Extensions
    {
        /// Zkontroluje přítomnost nepovolených atributů na prvku. Pokud některé nepovolené atributy jsou přítomny, vyhodí vyjímku
        public static void CheckUnallowedAttributes(this XmlElement elem, bool bThrowWithOuterXml, params string[] arrAllowedAttrNames)
        => CheckUnallowedAttributes(elem, arrAllowedAttrNames, bThrowWithOuterXml);

        /// <summary>
        /// Lists every disallowed name in a single message, joined by commas, and can also append
        /// the element's full markup. Nothing is thrown when every attribute is allowed.
        /// </summary>
        public static void CheckUnallowedAttributes(this XmlElement elem, string[] arrAllowedAttrNames, bool bThrowWithOuterXml)
        {
            var arrUnallowed = UnallowedAttributes(elem, arrAllowedAttrNames);
            if (arrUnallowed.Length != 0) {
                string strEx = "Nepovolené atributy v prvku <" + elem.Name + ">:\n" + arrUnallowed.JoinStrings(", ");
                if (bThrowWithOuterXml) strEx += "\n" + elem.OuterXml;
                throw new ExceptionMessage(strEx);
            }
        }

        /// Vrací pole nepovolených atributů
        public static string[] UnallowedAttributes(this XmlElement elem, string[] arrAllowedAttrNames)
        {
            var mnozAllowedNames = new Mnozina<string>(arrAllowedAttrNames);
            // Names are compared as the qualified Name, and DOM Attributes also contains namespace
            // declarations. To allow them, the list must include entries such as "xmlns" or
            // "xsi:type" exactly as written.
            return AttributesEnumerated(elem).Select(a => a.Name).Where(a => !mnozAllowedNames.Contains(a)).ToArray();
        }

        public static IEnumerable<XmlAttribute> AttributesEnumerated(this XmlElement elem)
        {
            // XmlAttributeCollection enumerates only as non-generic objects, so this wrapper gives
            // a typed sequence that LINQ can use.
            foreach (XmlAttribute attr in elem.Attributes) yield return attr;
        }

        /// <summary>
        /// An element's Name normally already carries its prefix, and in that case Name is returned
        /// unchanged.
        /// </summary>
        public static string FullName(this XmlElement elem) => !elem.Name.Contains(':') && elem.Prefix.IsNotEmptyTrim() ? elem.Prefix + ":" + elem.Name : elem.Name;

        public static void LoadAttribsStrict(this XmlElement elem, IDictionary<string, System.Action<string>> dictAttr)
        {
            // The fallback throws inside the loop of LoadAttribs, so handlers for attributes that
            // come before the unknown one have already run.
            LoadAttribs(elem, dictAttr, a => throw new System.NotImplementedException("Nezimplementováno čtení Xml atributu " + elem.Name + "." + a));
        }
        /// Pokud nenenajde atribut ve slovníku, pak volá štandardní funkci
        public static void LoadAttribs(this XmlElement elem, IDictionary<string, System.Action<string>> dictAttr, System.Action<string> funNotFoundAttr)
        {
            // Handlers are looked up by local name, so the prefix is ignored. Attributes with the
            // "msdata" prefix are skipped entirely, and the "xs" and "xsd" cases behave like the
            // default. Namespace declarations pass through as well: "xmlns:a" has LocalName "a"
            // and is looked up as "a".
            foreach (XmlAttribute attr in elem.Attributes) {
                string strName = attr.LocalName;
                switch (attr.Prefix) {
                    case "xs":
                    case "xsd":
                        strName = attr.LocalName;
                        break;
                    case "msdata":
                        continue;
                    default:
                        break;
                }
                System.Action<string> fuAttr = null;
                // With a null dictionary, or a key mapped to a null handler, the attribute goes to
                // the fallback. When the fallback is also null, the attribute is silently ignored,
                // unlike LoadKids, which throws.
                if (dictAttr != null && dictAttr.ContainsKey(strName)) fuAttr = dictAttr[strName];
                if (fuAttr != null) {
                    fuAttr(attr.Value);
                } else if (funNotFoundAttr != null) {
                    funNotFoundAttr(strName);
                }
            }
        }

        public static void LoadKidsStrict(this XmlElement elem, IDictionary<string, System.Action<XmlElement>> dictKids)
        {
            // Any child element with no handler throws and names both the parent and the child.
            LoadKids(elem, dictKids, a => throw new System.NotImplementedException("Nezimplementováno čtení Xml elementu " + elem.Name + "." + a.Name));
        }

        public static void LoadKids(this XmlElement elem, IDictionary<string, System.Action<XmlElement>> dictKids, System.Action<XmlElement> funNotFoundKid)
        {
            // Only element children are visited, so text, comments and CDATA under the element are
            // ignored. Handlers are keyed by the child's LocalName.
            foreach (XmlElement kid in elem.Kids()) {
                System.Action<XmlElement> fuKid = null;
                if (dictKids != null && dictKids.ContainsKey(kid.LocalName)) fuKid = dictKids[kid.LocalName];
                if (fuKid != null) {
                    fuKid(kid);
                } else if (funNotFoundKid != null) {
                    funNotFoundKid(kid);
                } else throw new System.NotImplementedException("Nezimplementováno čtení Xml dítěte " + elem.LocalName + "." + kid.LocalName);
            }
        }


        public static System.DateTime? InnerDateExact(this XmlElement elem, string strFormat, System.IFormatProvider provider)
        {
            // InnerText is null only for a null element. When the text does not match strFormat
            // exactly, ParseExact throws FormatException.
            string str = elem?.InnerText;
            if (str == null) return null;
            else return System.DateTime.ParseExact(str, strFormat, provider);
        }

        public static string InnerString(this XmlElement elem)
        {
            return elem?.InnerText;
        }

#region ======================== Překopírované z DataLib::Xml.cs ========================
#region Konvertory
        public static int? InnerInt(this XmlElement elem)
        {
            // A present but empty element fails TryParse and throws rather than returning null.
            // TryParse here uses the current culture.
            string DataString = elem?.InnerText;
            if (DataString == null) return null;
            else if (int.TryParse(DataString, out int val)) return val;
            else throw new System.ArgumentException();
        }

        public static decimal? InnerDecimal(this XmlElement elem, System.IFormatProvider provider)
        {
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // whitespace, but no thousands separators. With an invariant provider, "1.5e3" gives
            // 1500, while "1,000" throws ArgumentException.
            string DataString = elem?.InnerText;
            if (DataString == null) return null;
            else if (decimal.TryParse(DataString, System.Globalization.NumberStyles.Float, provider, out decimal val)) return val;
            else throw new System.ArgumentException();
        }
#endregion
        public static bool? InnerBool(this XmlElement elem)
        {
            string strVal = elem?.InnerText;
            // The match ignores case but does not trim, so " true" or an empty element throws.
            // Only a null element gives null.
            switch (strVal?.ToLowerSafe()) {
                case null: return null;
                case "true": case "yes": case "1": return true;
                case "false": case "no": case "0": return false;
                default: throw new System.Exception("Neznámá bool hodnota: " + strVal);
            }
        }

        /// Vrací sestupné prvky indetifikované jménem
        public static IEnumerable<XmlElement> Kids(this XmlElement elem, string strName)
        {
            // A null element yields an empty sequence. Children are matched by qualified Name, so
            // "x:item" does not match "item".
            if (elem == null) return new XmlElement[0];
            else return Kids(elem).Where(a => a.Name == strName);
        }

        public static IEnumerable<XmlElement> Kids(this XmlElement elem)
        {
            foreach (XmlNode node in elem.ChildNodes) {
                // Evaluated lazily, yielding only XmlElement children in document order.
                if (node is XmlElement kid) yield return kid;
            }
        }

        public static string AttrSure(this XmlElement elem, string strName)
        {
            // GetAttribute returns an empty string, never null, for a missing attribute, so
            // presence is checked with HasAttribute.
            string ret = elem.GetAttribute(strName);
            // An attribute that is present with an empty value passes the check and returns "".
            if (!elem.HasAttribute(strName)) throw new System.Exception("Element neobsahuje povinný atribut: <" + elem.Name + " " + strName + "=\"nějaká hodnota\" ");
            return ret;
        }

        public static string Attr(this XmlElement elem, string strName)
        {
            // Keeps "missing" (null) apart from "present but empty" (""), which GetAttribute alone
            // cannot do.
            if (elem.HasAttribute(strName)) return elem.GetAttribute(strName);
            else return null;
        }

        public static XmlElement KidSure(this XmlElement elem, string strName)
        {
            if (elem == null) throw new System.ArgumentNullException();
            // The indexer returns the first child element whose qualified Name matches, or null
            // when there is none.
            XmlElement kid = elem[strName];
            if (kid == null) throw new System.Exception("Xml element '" + elem.Name + "' neobsahuje povinný subelement '" + strName + "'");
            return kid;
        }

        public static XmlElement NotNull(this XmlElement elem)
        {
            if (elem != null) return elem;
            else throw new System.Exception("Nenalezen XML element");
        }


        public static string FirstChildAttribute(this XmlElement elem, string strName, string strAttrName)
        {
            // strName is evaluated as an XPath relative to the element, so a path such as "a/b"
            // also works. A found child that lacks the attribute gives "", not null.
            XmlElement childElem = elem.GetFirstSubelement(strName);
            if (childElem == null) return null;
            else return childElem.GetAttribute(strAttrName);
        }

        public static string FirstChildInnerText(this XmlElement elem, string strName)
        {
            XmlElement childElem = elem.GetFirstSubelement(strName);
            if (childElem == null) return null;
            else {
                string ret = childElem.InnerText;
                if (ret == null) return ret;
                else {
                    // Decodes HTML entities left in the text after XML parsing, for example
                    // "&amp;lt;" becomes "<".
                    ret = System.Web.HttpUtility.HtmlDecode(ret);
                    return ret;
                }
            }
        }

        public static List<XmlElement> GetSubelements(this XmlElement elem, string strName)
        {
            var ret = new List<XmlElement>();
            if (elem != null && strName.IsNotEmpty()) {
                // SelectNodes takes an XPath, and only element hits are kept, so attribute or text
                // results are dropped. A null element or an empty name gives an empty list. A
                // prefixed path makes SelectNodes throw, because no namespace manager is supplied.
                foreach (object node in elem.SelectNodes(strName)) {
                    if (node is XmlElement xEl) ret.Add(xEl);
                }
            }
            return ret;
        }

        public static XmlElement GetFirstSubelement(this XmlElement elem, string strName)
        {
            if (elem == null || strName.IsEmpty()) return null;
            // Returns the first element hit in document order, or null when there is none.
            foreach (object node in elem.SelectNodes(strName)) {
                if (node is XmlElement xEl) return xEl;
            }
            return null;
        }
#endregion
    }
}
