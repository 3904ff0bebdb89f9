/*
 * Writes XML through XmlWriter with null-aware helpers. Most ElementValue and AttributeNN
 * overloads write nothing when the value is null, and the string forms also skip empty strings.
 * Numbers are formatted in a fixed culture. Names with one colon are split, and their prefix must
 * already be declared in scope. StartRootElement declares a set of namespaces on the root, which
 * later prefixed names depend on. String element content is stripped of characters that XML 1.0
 * does not allow before it is written, and StartElement calls must each be paired with EndElement.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace FentaNex.FileFormat.Xml
{
    public static class XmlWriter_Extension
    {
        /// Přítomnost elementu podmíněn tím, že bude obsahovat hodnotu jiného datumu než dateMinVal
        public static XmlWriter ElementDateNN_YYYYMMDD(this XmlWriter wr, string strName, System.DateTime? dateX)
        {
            // Writes nothing for null or DateTime.MinValue. Otherwise the date is formatted by the
            // helper with '-' separators and written as an element. The writer is returned so that
            // calls can be chained.
            if (dateX.HasValue && (dateX.Value != System.DateTime.MinValue)) {
                string strDatum = dateX.Value.ToStringYYYY_MM_DD('-');
                wr.ElementString(strName, strDatum);
            }
            return wr;
        }

        public static XmlWriter Text(this XmlWriter wr, string strText)
        {
            // WriteString escapes markup characters such as "<" and "&" rather than writing them
            // as tags.
            wr.WriteString(strText);
            return wr;
        }

        public static XmlWriter AttributeNN(this XmlWriter wr, string strName, int? nxValue)
        {
            // WriteValue formats the int through XmlConvert, which does not depend on culture. An
            // empty name or a null value writes no attribute.
            if (strName.IsNotEmpty() && nxValue.HasValue) {
                wr.WriteStartAttribute(strName);
                wr.WriteValue(nxValue.Value);
                wr.WriteEndAttribute();
            }
            return wr;
        }

        public static XmlWriter AttributeNN(this XmlWriter wr, string strName, double? dfxValue)
        {
            if (strName.IsNotEmpty() && dfxValue.HasValue) {
                wr.WriteStartAttribute(strName);
                // XmlConvert formatting writes special values in xsd form, such as "NaN" and
                // "INF".
                wr.WriteValue(dfxValue.Value);
                wr.WriteEndAttribute();
            }
            return wr;
        }

        public static XmlWriter AttributeNN(this XmlWriter wr, string strName, string strValue)
        {
            // An empty string passes this test, but WriteAttribute skips empty values, so both
            // null and "" produce no attribute.
            if (strName.IsNotEmpty() && strValue != null) wr.WriteAttribute(strName, strValue);
            return wr;
        }

        public static void WriteAttribute(this XmlWriter wr, string strName, string strValue)
        {
            // No namespace URI is passed, so the writer resolves a prefix such as "x" in "x:id"
            // from declarations already in scope.
            if (strValue.IsNotEmpty()) {
                string strPrefix = strName.XmlNamePrefix();
                string strLocalName = strName.XmlNameLocal();
                if (strPrefix.IsNotEmptyTrim()) wr.WriteAttributeString(strPrefix, strLocalName, null, strValue);
                else wr.WriteAttributeString(null, strLocalName, null, strValue);
            }
        }

        public static void StartRootElement(this XmlWriter wr, string strName, IDictionary<string, string> dictNameSpaces)
        {
            // Example: for the name "x:root" and the map {x→uriA, y→uriB}, the output is the
            // x:root start tag in uriA plus an xmlns:y declaration. Entry x is removed after the
            // start tag, because passing its namespace already declares it. Without a prefix,
            // every entry becomes an xmlns:key attribute.
            string strPrefix = strName.XmlNamePrefix();
            string strLocalName = strName.XmlNameLocal();
            var nsDict = dictNameSpaces != null ? new SafeDictionary<string, string>(dictNameSpaces) : new SafeDictionary<string, string>();
            if (strPrefix.IsNotEmptyTrim()) {
                string strNS = nsDict[strPrefix];
                if (strNS.IsEmpty()) throw new System.Exception("XML name '" + strName + "' obsahuje prefix '" + strPrefix + "', pro který není definován namespace");
                wr.WriteStartElement(strPrefix, strLocalName, strNS);
                nsDict.Remove(strPrefix);
            } else {
                wr.StartElement(strLocalName);
            }
            foreach (var kv in nsDict) {
                wr.WriteAttributeString("xmlns", kv.Key, null, kv.Value);
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, string strValue)
        {
            // A null or empty string produces no element at all, not an empty one.
            if (strValue.IsNotEmpty()) {
                wr.StartElement(strName);
                wr.WriteValue(strValue);
                wr.EndElement();
            }
        }
        public static void ElementCDataValue(this XmlWriter wr, string elementName, string cdataValue)
        {
            // The element is always written. WriteCData writes an empty CDATA block for null.
            wr.StartElement(elementName);
            wr.WriteCData(cdataValue);
            wr.EndElement();
        }
        public static void ElementValue(this XmlWriter wr, string strName, int? nValue)
        {
            if (nValue.HasValue) {
                wr.StartElement(strName);
                // Formatting with Culture.enUS keeps the output independent of the machine's
                // locale, so 1234.5 is written with a point, never a comma.
                wr.WriteValue(nValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, short? nValue)
        {
            if (nValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteValue(nValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, long? nValue)
        {
            if (nValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteValue(nValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, bool? bValue)
        {
            if (bValue.HasValue) {
                wr.StartElement(strName);
                // The value is written in the xsd form "true" or "false".
                wr.WriteValue(bValue.Value);
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, float? fValue)
        {
            if (fValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteValue(fValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, double? dfValue)
        {
            if (dfValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteValue(dfValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void ElementValue(this XmlWriter wr, string strName, decimal? decValue)
        {
            if (decValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteValue(decValue.Value.ToString(Culture.enUS));
                wr.EndElement();
            }
        }

        public static void WriteDateTime(this XmlWriter wr, System.DateTime dtValue)
        {
            // A value whose time part is exactly midnight is written as date-only year-month-day
            // text with a padded month and day. Any other value is written by WriteValue in
            // xsd:dateTime round-trip form, with an offset that depends on the DateTime kind.
            if (dtValue == dtValue.Date) {
                string vv = string.Format("{0}-{1}-{2}", dtValue.Year, dtValue.Month.FZL(2), dtValue.Day.FZL(2));
                wr.WriteValue(vv);
            } else wr.WriteValue(dtValue);
        }

        public static void ElementValue(this XmlWriter wr, string strName, System.DateTime? dtValue)
        {
            if (dtValue.HasValue) {
                wr.StartElement(strName);
                wr.WriteDateTime(dtValue.Value);
                wr.EndElement();
            }
        }

        public static XmlWriter StartElement(this XmlWriter wr, string strName)
        {
            // With a prefix and a null namespace, the writer looks the prefix up among
            // declarations in scope, for example those written by StartRootElement. The writer is
            // returned so that calls can be chained.
            string strPrefix = strName.XmlNamePrefix();
            string strLocalName = strName.XmlNameLocal();
            if (strPrefix.IsNotEmptyTrim()) wr.WriteStartElement(strPrefix, strLocalName, null);
            else wr.WriteStartElement(strLocalName);
            return wr;
        }

        public static void StartDocument(this XmlWriter wr)
        {
            wr.WriteStartDocument();
        }

        public static void EndDocument(this XmlWriter wr)
        {
            // WriteEndDocument also closes any elements that are still open.
            wr.WriteEndDocument();
        }

        public static void StartElement(this XmlWriter wr, string strLocalName, string strXmlNS)
        {
            // The writer chooses, or declares if needed, a prefix or default namespace for
            // strXmlNS.
            wr.WriteStartElement(strLocalName, strXmlNS);
        }

        public static void StartElement(this XmlWriter wr, string strPrefix, string strLocalName, string strXmlNS)
        {
            wr.WriteStartElement(strPrefix, strLocalName, strXmlNS);
        }

        public static void Attr(this XmlWriter wr, string strLocalName, string strValue)
        {
            // Writes the attribute whatever its value, and a null value gives an empty attribute.
            wr.WriteAttributeString(strLocalName, strValue);
        }

        public static void EndElement(this XmlWriter wr)
        {
            wr.WriteEndElement();
        }

        public static void ElementString(this XmlWriter wr, string strLocalName, string strValue)
        {
            // Unlike ElementValueNN, this writes an empty element for a null or empty value.
            wr.WriteElementStringSafe(strLocalName, strValue);
        }

        public static void ElementValueNN(this XmlWriter wr, string strLocalName, string strValue)
        {
            // A null or empty value produces no element. ElementStringIfNotEmpty below does the
            // same.
            if (strValue.IsNotEmpty()) wr.WriteElementStringSafe(strLocalName, strValue);
        }

        public static void ElementStringIfNotEmpty(this XmlWriter wr, string strLocalName, string strValue)
        {
            if (strValue.IsNotEmpty()) wr.WriteElementStringSafe(strLocalName, strValue);
        }

        public static void ElementStringIfNotEmpty(this XmlWriter wr, string strPrefix, string strLocalName, string strNS, string strValue)
        {
            if (strValue.IsNotEmpty()) wr.WriteElementStringSafe(strPrefix, strLocalName, strNS, strValue);
        }

        public static void WriteElementStringSafe(this XmlWriter wr, string strPrefix, string strLocalName, string strNS, string strValue)
        {
            // Unlike the two-argument overload, this strips without a null check, so callers pass
            // a non-null value.
            strValue = XmlWriter_Extension.RemoveInvalidXmlChars(strValue);
            wr.WriteElementString(strPrefix, strLocalName, strNS, strValue);
        }

        public static void WriteElementStringSafe(this XmlWriter wr, string strLocalName, string strValue)
        {
            if (strValue != null) strValue = XmlWriter_Extension.RemoveInvalidXmlChars(strValue);
            wr.WriteElementString(strLocalName, strValue);
        }

        public static bool ContainsInvalidChars(string text)
        {
            for (int i = 0; i < text.Length; i++) {
                // A well-formed surrogate pair counts as valid and both of its units are skipped.
                // A lone surrogate fails the test below and counts as invalid.
                if (char.IsSurrogatePair(text, i)) { i++; continue; }
                if (IsValidXmlCharacter(text[i]) == false) return true;
            }
            return false;
        }

        public static string RemoveInvalidXmlChars(string text)
        {
            // When nothing needs stripping, the same string is returned without building a copy.
            if (ContainsInvalidChars(text) == false) return text;

            var ret = new StringBuilder();
            for (int i = 0; i < text.Length; i++) {
                if (char.IsSurrogatePair(text, i)) { ret.Append(text[i]).Append(text[i + 1]); i++; continue; }
                if (IsValidXmlCharacter(text[i])) ret.Append(text[i]);
            }
            return ret.ToString();
        }

        public static bool IsValidXmlCharacter(char c)
        {
            // These are the XML 1.0 Char ranges within one UTF-16 unit. Surrogates D800 to DFFF
            // fail the test; callers keep well-formed surrogate pairs separately.
            return (c >= 0x20 && c <= 0xD7FF)
                || (c >= 0xE000 && c <= 0xFFFD)
                || (c == 0x9)
                || (c == 0xA)
                || (c == 0xD);
        }
    }
}
