using System;
using System.Linq;
using System.Net;

namespace ME.Utility;

public static class Html
{
	/// <summary>
	/// Text that already contains an anchor is returned unchanged so existing links are not wrapped
	/// again.
	/// </summary>
	public static string AddAnchorsToText(string strText)
	{
		if (strText.ContainsNoCase("<a ")) return strText;
		string strNewText = strText;
		foreach (string strWord in strText.Split(Text.WhiteCharacters))
		{
			string strAnchor = CreateHtmlAnchors(strWord);
			// Replace substitutes every occurrence, including text inside words and inside anchors
			// already inserted, so repeated or nested words can be wrapped more than once.
			if (strAnchor != null)
				strNewText = strNewText.Replace(strWord, strAnchor);
		}
		return strNewText;
	}

	private static string CreateHtmlAnchors(string strWord)
	{
		if (!strWord.Contains('.')) return null;
		if (strWord.StartsWith("http://"))
		{
			if (strWord.CountChars('.') > 0) return MakeAnchor(strWord, "http://");
		}
		else if (strWord.StartsWith("www."))
		{
			if (strWord.CountChars('.') > 1) return MakeAnchor(strWord, "http://");
		}
		else if (strWord.Contains("@") || strWord.StartsWith("mailto:"))
		{
			int nAt = strWord.IndexOf("@");
			int nDot = strWord.IndexOf(".");
			if (0 < nAt && nAt < nDot)
				return MakeAnchor(strWord, "mailto:");
		}
		return null;
	}

	private static string MakeAnchor(string strURL, string strPrefix)
	{
		string strAbsoluteURL = strURL;							// zajisti absolutni URL v hrefu
		if (!strURL.StartsWith("http://") &&
			!strURL.StartsWith("https://") &&
			!strURL.StartsWith("mailto:") &&
			!strURL.StartsWith("ftp://") &&
			!strURL.StartsWith("ftps://"))
			strAbsoluteURL = strPrefix + strURL;
		// Both the href and the visible text are HTML-encoded.
		return "<a href=\"" + WebUtility.HtmlEncode(strAbsoluteURL) + "\">" + WebUtility.HtmlEncode(strURL) + "</a>";
	}
}
