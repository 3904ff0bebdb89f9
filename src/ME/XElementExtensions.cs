/*
 * Reads typed values from LINQ to XML children: FirstChild finds the first child by local name,
 * and the Child* readers return 0, false or null when it is absent. String and number values pass
 * through CDataDecode, which strips CDATA markers left as literal text.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using FentaNex.Sys;

namespace ME;

public static class XElementExtensions
{
	/// <summary>
	/// Kids compares the full XName, so a namespaced child matches only a name that includes its
	/// namespace; Children compares just the local name.
	/// </summary>
	public static IEnumerable<XElement> Kids(this XElement elem, string strName)
	{
		return from a in elem.Nodes().OfType<XElement>() where a.Name == strName select a;
	}

	public static XElement FirstChild(this XElement elem, string strName)
	{
		return elem.Children(strName).FirstOrDefault();
	}

	public static IEnumerable<XElement> Children(this XElement elem, string strName)
	{
		return from a in elem.Elements() where a.Name.LocalName == strName select a;
	}

	public static decimal ChildDecimalEN(this XElement elem, string strName)
	{
		XElement subelem = elem.FirstChild(strName);
		if (subelem == null) return 0;
		return subelem.ValueDecoded().ToDecimalEN();
	}

	public static int ChildInt(this XElement elem, string strName)
	{
		XElement subelem = elem.FirstChild(strName);
		if (subelem == null) return 0;
		return CDataDecode(subelem.Value).ToInt();
	}

	public static bool ChildBool(this XElement elem, string strName)
	{
		XElement subelem = elem.FirstChild(strName);
		if (subelem == null) return false;
		return subelem.Value.ToBool();
	}

	public static string ChildString(this XElement elem, string strName)
	{
		XElement subelem = elem.FirstChild(strName);
		if (subelem == null) return null;
		return subelem.ValueDecoded();
	}

	public static string ValueDecoded(this XElement elem)
	{
		return CDataDecode(elem.Value);
	}

	public static string CDataDecode(string strData)
	{
		if (strData.IsEmpty()) return strData;
		string strCDATABegin = "<![CDATA[";
		string strCDATAEnd =  "]]>";
		int nCDATABegin = strData.CountStrings(strCDATABegin);
		int nCDATAEnd = strData.CountStrings(strCDATAEnd);
		// Either marker appearing exactly once is enough, so "<![CDATA[x]]>" gives "x"; when both
		// occur more than once the markers stay.
		if (nCDATABegin == 1 || nCDATAEnd == 1)
		{
			strData = strData.Replace(strCDATABegin, "");
			strData = strData.Replace(strCDATAEnd, "");
		}
		// The result then goes through CDataDecodeGartario for markers without angle brackets.
		return CDataDecodeGartario(strData);
	}

	/// <summary>
	/// For markers that have lost their angle brackets, such as "![CDATA[x]]". Both must occur
	/// exactly once, so a lone "]]" in ordinary text stays.
	/// </summary>
	public static string CDataDecodeGartario(string strData)
	{
		if (strData.IsEmpty()) return strData;
		string strCDATABegin = "![CDATA[";
		string strCDATAEnd = "]]";
		int nCDATABegin = strData.CountStrings(strCDATABegin);
		int nCDATAEnd = strData.CountStrings(strCDATAEnd);
		if (nCDATABegin == 1 && nCDATAEnd == 1)
		{
			strData = strData.Replace(strCDATABegin, "");
			strData = strData.Replace(strCDATAEnd, "");
		}
		return strData;
	}
}
