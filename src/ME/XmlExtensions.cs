/*
 * Typed readers over System.Xml elements. The Inner* readers return null for a null element and
 * otherwise parse InnerText, throwing when it does not parse. The *Sure and NotNull helpers throw
 * on a missing element or attribute, while Attr and the FirstChild* helpers return null.
 * GetSubelements and GetFirstSubelement treat the name as an XPath expression.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using FentaNex.Sys;

namespace ME;

public static class XmlExtensions
{
	public static DateTime? InnerDateExact(this XmlElement elem, string strFormat, IFormatProvider provider)
	{
		string strData = elem?.InnerText;
		if (strData == null) return null;
		// ParseExact throws FormatException when the text does not match strFormat; only a null
		// element gives null.
		return DateTime.ParseExact(strData, strFormat, provider);
	}

	public static string InnerString(this XmlElement elem)
	{
		return elem?.InnerText;
	}

	public static int? InnerInt(this XmlElement elem)
	{
		string strData = elem?.InnerText;
		if (strData == null) return null;
		int nValue;
		if (Int32.TryParse(strData, out nValue)) return nValue;
		throw new ArgumentException();
	}

	public static decimal? InnerDecimal(this XmlElement elem, IFormatProvider provider)
	{
		string strData = elem?.InnerText;
		if (strData == null) return null;
		decimal rValue;
		// NumberStyles.Float allows a sign, an exponent and a decimal point but no thousands
		// separators, so under en-US "1.5e2" parses and "1,000" throws.
		if (Decimal.TryParse(strData, NumberStyles.Float, provider, out rValue)) return rValue;
		throw new ArgumentException();
	}

	public static bool? InnerBool(this XmlElement elem)
	{
		string strData = elem?.InnerText;
		// A null element reaches case null and gives null; any text outside the six listed values
		// throws.
		switch (strData?.ToLowerSafe())
		{
			case "true":
			case "yes":
			case "1":
				return true;
			case "false":
			case "no":
			case "0":
				return false;
			case null:
				return null;
		}
		throw new Exception("Neznámá bool hodnota: " + strData);
	}

	/// <summary>
	/// A null element gives an empty sequence; Name here is the qualified name, prefix included.
	/// </summary>
	public static IEnumerable<XmlElement> Kids(this XmlElement elem, string strName)
	{
		if (elem == null) return new XmlElement[0];
		return from a in elem.Kids() where a.Name == strName select a;
	}

	public static IEnumerable<XmlElement> Kids(this XmlElement elem)
	{
		foreach (XmlNode node in elem.ChildNodes)
		{
			XmlElement kid = node as XmlElement;
			if (kid != null) yield return kid;
		}
	}

	/// <summary>
	/// XmlElement.GetAttribute returns an empty string, not null, for a missing attribute, so
	/// presence is checked with HasAttribute.
	/// </summary>
	public static string AttrSure(this XmlElement elem, string strName)
	{
		string strValue = elem.GetAttribute(strName);
		if (!elem.HasAttribute(strName)) throw new Exception("Element neobsahuje povinný atribut: <" + elem.Name + " " + strName + "=\"nějaká hodnota\" ");
		return strValue;
	}

	public static string Attr(this XmlElement elem, string strName)
	{
		if (elem.HasAttribute(strName)) return elem.GetAttribute(strName);
		return null;
	}

	public static XmlElement KidSure(this XmlElement elem, string strName)
	{
		if (elem == null) throw new ArgumentNullException();
		// The indexer gives the first child element with that name or null, and null becomes an
		// exception naming parent and child.
		XmlElement kid = elem[strName];
		if (kid == null) throw new Exception("Xml element '" + elem.Name + "' neobsahuje povinný subelement '" + strName + "'");
		return kid;
	}

	public static XmlElement NotNull(this XmlElement elem)
	{
		if (elem != null) return elem;
		else throw new Exception("Nenalezen XML element");
	}

	public static string FirstChildAttribute(this XmlElement elem, string strName, string strAttrName)
	{
		// GetAttribute on the found child gives "" for a missing attribute, so null here means
		// only that the child is absent.
		XmlElement subelem = elem.GetFirstSubelement(strName);
		if (subelem == null) return null;
		return subelem.GetAttribute(strAttrName);
	}

	public static string FirstChildInnerText(this XmlElement elem, string strName)
	{
		XmlElement subelem = elem.GetFirstSubelement(strName);
		if (subelem == null) return null;
		string strInnerText = subelem.InnerText;
		if (strInnerText == null) return strInnerText;
		// The text is HTML-decoded as well, so entities such as "&amp;amp;" that survived XML
		// parsing become plain characters.
		strInnerText = HttpUtility.HtmlDecode(strInnerText);
		return strInnerText;
	}

	public static List<XmlElement> GetSubelements(this XmlElement elem, string strName)
	{
		List<XmlElement> arrSubelements = new List<XmlElement>();
		// strName is evaluated as XPath against elem, so "item" selects direct children and "a/b"
		// grandchildren; a null element or empty name gives an empty list.
		if (elem != null && !strName.IsEmpty())
		{
			foreach (Object subelem in elem.SelectNodes(strName))
			{
				XmlElement subxelem = subelem as XmlElement;
				if (subxelem != null) arrSubelements.Add(subxelem);
			}
		}
		return arrSubelements;
	}

	public static XmlElement GetFirstSubelement(this XmlElement elem, string strName)
	{
		// Returns the first element node the XPath selects, skipping other results such as text or
		// attribute nodes.
		if (elem == null || strName.IsEmpty()) return null;

		foreach (Object subelem in elem.SelectNodes(strName))
		{
			XmlElement subxelem = subelem as XmlElement;
			if (subxelem != null) return subxelem;
		}
		return null;
	}
}
