/*
 * Turns bare web and e-mail addresses in plain text into HTML links, leaving text that already
 * holds an "<a " tag unchanged. Words are split on Text.WhiteCharacters, each word that looks like
 * an address becomes an HTML-encoded anchor, and the original separators are copied back between
 * the words.
 */
using System;
using System.Linq;
using System.Net;

namespace ME.Utility;

public static class Html
{
	public static string AddAnchorsToText(string strText)
	{
		if (strText.ContainsNoCase("<a ")) return strText;
		string strNewText = "";
		int nPos = 0;
		foreach (string strWord in strText.Split(Text.WhiteCharacters))
		{
			string strAnchor = CreateHtmlAnchors(strWord);
			// Each word is written once at its own position, followed by its separator.
			strNewText += strAnchor ?? strWord;
			// nPos tracks the end of the word in the source text, so the separator copied next is
			// the exact character that split it.
			nPos += strWord.Length;
			if (nPos < strText.Length)
				strNewText += strText[nPos++];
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
			int nDot = strWord.LastIndexOf(".");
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
		return "<a href=\"" + WebUtility.HtmlEncode(strAbsoluteURL) + "\">" + WebUtility.HtmlEncode(strURL) + "</a>";
	}
}
