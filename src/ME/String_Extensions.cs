/*
 * Extension methods for searching, slicing, splitting and comparing strings. Position helpers such
 * as Enumerate, GoToNextLine and MatchesAtPosition let a caller walk a text with its own running
 * index. Most case-insensitive searches go through IndexOfNoCase. Null text is tolerated only
 * where a method checks for it, as in the *Safe helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FentaNex.Sys;

namespace ME;

public static class String_Extensions
{
	/// <summary>
	/// Drops up to nCount trailing characters, clamped at zero: "abc" with 5 gives "".
	/// </summary>
	public static string CutLastChars(this string strText, int nCount)
	{
		if (nCount < 0) throw new ArgumentException();
		if (strText.IsEmpty()) return strText;
		int nLen = Math.Max(strText.Length - nCount, 0);
		return strText.Substring(0, nLen);
	}

	public static string XmlEncode(this string strText)
	{
		// Serializing an XText escapes characters that are special in element text, for example
		// "a<b" becomes "a&lt;b".
		XText x = new XText(strText);
		strText = x.ToString();
		return strText;
	}

	/// <summary>
	/// Returns the index just past the next line break at or after nPos, counting "\r\n" as one
	/// break: "ab\r\ncd" from 0 gives 4. With no break after a position inside the text it returns
	/// strText.Length.
	/// </summary>
	public static int GoToNextLine(this string strText, int nPos)
	{
		int nPosLast = nPos;
		foreach (char c in strText.Enumerate(nPos))
		{
			if (c == '\r')
			{
				if (nPosLast + 1 < strText.Length && strText[nPosLast + 1] == '\n') return nPosLast + 2;
				return nPosLast + 1;
			}
			if (c == '\n') return nPosLast + 1;

			++nPosLast;
		}
		return nPosLast;
	}
	/// <summary>
	/// True when only whitespace lies between nPos and the next \r, \n or the end of the text.
	/// </summary>
	public static bool IsEmptyLineFrom(this string strText, int nPos)
	{
		foreach (char c in strText.Enumerate(nPos))
		{
			if (c == '\n' || c == '\r') return true;
			if (!c.IsWhiteSpace()) return false;
		}
		return true;
	}

	/// <summary>
	/// nStartPos is a local copy, so advancing it leaves the caller's index where it was.
	/// </summary>
	public static IEnumerable<char> Enumerate(this string strText, int nStartPos)
	{
		while (nStartPos < strText.Length) { yield return strText[nStartPos++]; }
	}
	/// <summary>
	/// nPos outside the text throws, but a match that would run past the end only returns false.
	/// </summary>
	public static bool MatchesAtPosition(this string strText, int nPos, string strMatch)
	{
		if (nPos < 0 || strText.Length <= nPos) throw new IndexOutOfRangeException();
		int nLen = strMatch.Length;
		if (nPos + nLen > strText.Length) return false;
		for (int i = 0; i < nLen; ++i)
		{
			if (strText[nPos + i] != strMatch[i]) return false;
		}
		return true;
	}
	/// <summary>
	/// Same bounds rules as MatchesAtPosition, comparing each pair of characters after ToLower.
	/// </summary>
	public static bool MatchesAtPositionNoCase(this string strText, int nPos, string strMatch)
	{
		if (nPos < 0 || strText.Length <= nPos) throw new IndexOutOfRangeException();
		int nLen = strMatch.Length;
		if (nPos + nLen > strText.Length) return false;
		for (int i = 0; i < nLen; ++i)
		{
			if (strText[nPos + i].ToLower() != strMatch[i].ToLower()) return false;
		}
		return true;
	}


	/// <summary>
	/// Searches again from one past each hit, so overlaps count: "aaa".FindNth("aa", 2) finds 0,
	/// then 1. nCount below 1 gives -1.
	/// </summary>
	public static int FindNth(this string strText, string strMatch, int nCount)
	{
		int nPos = 0;

		while (nPos >= 0 && nCount > 0)
		{
			nPos = strText.IndexOf(strMatch, nPos);
			if (nPos < 0 || nCount == 1) return nPos;
			++nPos;
			--nCount;
		}
		return -1;
	}

	/// <summary>
	/// Splits into plain runs and whole sections that keep both markers, so joining the pieces
	/// restores the input: "a[b]c" with "[" and "]" gives "a", "[b]", "c". An opener with no later
	/// closer ends the scan and the rest becomes one plain piece.
	/// </summary>
	public static IEnumerable<string> SplitToSections(this string strText, string strBeginSection, string strEndSection)
	{
		List<string> arrSections = new List<string>();
		if (strText == null) return arrSections;

		int nPos = 0;
		while (true)
		{
			int nPosOpen = strText.IndexOf(strBeginSection, nPos);
			// The closer is sought only after the opener, so equal markers never close on
			// themselves.
			int nPosClose = nPosOpen >= 0 ? strText.IndexOf(strEndSection, nPosOpen + strBeginSection.Length) : -1;
			if (nPosOpen < 0 || nPosClose < 0)
			{
				if (nPos < strText.Length)
				{
					string strText2 = strText.Substring(nPos, strText.Length - nPos);
					arrSections.Add(strText2);
				}

				break;
			}

			if (nPos < nPosOpen)
			{
				string strText2 = strText.Substring(nPos, nPosOpen - nPos);
				arrSections.Add(strText2);
			}

			string strSection = strText.Substring(nPosOpen, nPosClose - nPosOpen + strEndSection.Length);
			arrSections.Add(strSection);
			nPos = nPosClose + strEndSection.Length;
		}

		return arrSections;
	}

	/// <summary>
	/// "k=v=w" on "=" gives "k" and "v=w"; without the delimiter the array has one element.
	/// </summary>
	public static string[] SplitByFirstDelim(this string strText, string strDelim)
	{
		string[] arrParts;

		int nDelim = strText.IndexOf(strDelim);
		if (nDelim < 0)
		{
			arrParts = new[] { strText };
		}
		else
		{
			arrParts = new string[2];
			arrParts[0] = strText.Substring(0, nDelim);
			arrParts[1] = strText.Substring(nDelim + strDelim.Length);
		}

		return arrParts;
	}

	/// <summary>
	/// Each \r and \n splits on its own, so "a\r\nb" yields "a", "", "b".
	/// </summary>
	public static IEnumerable<string> SplitToLines(this string strData)
	{
		return strData.Split('\r', '\n');
	}

	public static bool IsWhiteSpace(this char c)
	{
		return Char.IsWhiteSpace(c);
	}

	public static bool IsLetterOrDigit(this char c)
	{
		return Char.IsLetterOrDigit(c);
	}

	/// <summary>
	/// The no-break space (160) counts as content, not whitespace.
	/// </summary>
	public static bool IsWhiteSpaceHtml(this char c)
	{
		return c != 160 && c.IsWhiteSpace() && c != 0;
	}

	public static string[] SplitAtPos(this string strText, int nPos)
	{
		string[] arrParts = { strText.Substring(0, nPos), strText.Substring(nPos) };
		return arrParts;
	}

	public static string TrimEmptyToNull(this string strText)
	{
		if (strText == null) return null;
		if (strText.Trim() == "") return null;
		return strText;
	}

	public static string AddQuotes(this string strText)
	{
		if (strText == null) throw new ArgumentNullException();
		return "\"" + strText + "\"";
	}

	/// <summary>
	/// Strips one pair of enclosing double quotes; a lone quote character is returned as is.
	/// </summary>
	public static string TrimQuotes(this string strText)
	{
		if (strText == null || strText.Length <= 1) return strText;
		if (strText.StartsWith("\"") && strText.EndsWith("\"")) return strText.Substring(1, strText.Length - 2);
		return strText;
	}

	/// <summary>
	/// "7".FillLeft('0', 3) gives "007"; longer text is returned uncut.
	/// </summary>
	public static string FillLeft(this string strText, char c, int nCount)
	{
		if (strText.Length >= nCount) return strText;
		return new string(c, nCount - strText.Length) + strText;
	}

	public static bool StartsWithNoCase(this string strText, string strMatch)
	{
		return strText.IndexOfNoCase(strMatch) == 0;
	}

	public static bool ContainsSafe(this string strText, string strMatch)
	{
		if (strText == null) return false;
		return strText.Contains(strMatch);
	}

	public static bool ContainsAnyNoCase(this string strText, IEnumerable<string> arrMatches)
	{
		return arrMatches.Any(a => strText.ContainsNoCase(a));
	}
	public static bool ContainsAny(this string strText, IEnumerable<string> arrMatches) => arrMatches.Any(a => strText.Contains(a));

	public static bool ContainsNoCase(this string strText, string strMatch)
	{
		if (strText == null) return false;
		return strText.IndexOfNoCase(strMatch) >= 0;
	}

	public static int IndexOfNoCase(this string strData, string strMatch)
	{
		return strData.IndexOfNoCase(strMatch, 0);
	}
	public static int LastIndexOfNoCase(this string strData, string strMatch)
	{
		strData = strData.ToLower();
		strMatch = strMatch.ToLower();
		return strData.LastIndexOf(strMatch);
	}
	/// <summary>
	/// Compares the upper-cased first character before the rest, and stops at the last start that
	/// leaves room for the whole match: for "abcd" and "cd" that is index 2. Null or empty text or
	/// match gives -1.
	/// </summary>
	public static int IndexOfNoCase(this string strData, string strMatch, int nStart)
	{
		if (strMatch == null || strMatch == "" || strData == null || strData == "") return -1;

		char c0 = Char.ToUpper(strMatch[0]);
		int nLenMatch = strMatch.Length;
		int nLimit = strData.Length - nLenMatch;

		for (int i = nStart; i <= nLimit; ++i)
		{
			if (Char.ToUpper(strData[i]) == c0)
			{
				int j;
				for (j = 0; j < nLenMatch; ++j)
				{
					if (Char.ToUpper(strMatch[j]) != Char.ToUpper(strData[i + j])) break;
				}

				if (j == nLenMatch) return i;
			}
		}

		return -1;
	}

	public static string ReplaceSafe(this string strText, string strOld, string strNew)
	{
		if (strText != null) return strText.Replace(strOld, strNew);
		else return null;
	}
	public static string ReplaceSafe(this string strText, char cOld, char cNew)
	{
		if (strText != null) return strText.Replace(cOld, cNew);
		else return null;
	}

	public static bool IsWhiteSpace(this string strText)
	{
		return !strText.Any(a => !a.IsWhiteSpace());
	}

	public static bool IsWhiteSpaceHtml(this string strText)
	{
		return !strText.Any(a => !a.IsWhiteSpaceHtml());
	}
	public static bool StartsWith(this string strText)
	{
		if (strText == null) return false;
		return strText.StartsWith(strText);
	}

	public static int CountChars(this string strText, char c)
	{
		if (strText == null) throw new ArgumentNullException("strText");
		return strText.Where(curr => curr == c).Count();
	}

	/// <summary>
	/// Steps one past each hit, so overlaps count: "aaaa" holds "aa" three times.
	/// </summary>
	public static int CountStrings(this string strText, string strMatch)
	{
		if (strText.IsEmpty()) return 0;
		int nPos = 0;
		int nCount = 0;
		while ((nPos = strText.IndexOf(strMatch, nPos)) >= 0)
		{
			++nCount;
			++nPos;
		}
		return nCount;
	}

	/// <summary>
	/// Null marks an absent strMatch, distinct from the empty result when the match sits at the
	/// start.
	/// </summary>
	public static string ParseFromStartTo(this string strText, string strMatch)
	{
		int nPos = strText.IndexOf(strMatch);
		if (nPos < 0) return null;
		return strText.Substring(0, nPos);
	}

	public static string ParseToEndFrom(this string strText, string strMatch)
	{
		int nPos = strText.IndexOf(strMatch);
		if (nPos < 0) return null;
		return strText.Substring(nPos + strMatch.Length);
	}

	/// <summary>
	/// "x(a)(b)" with "(" and ")" gives "a"; null if either marker is missing.
	/// </summary>
	public static string ParseBetween(this string strText, string strFirst, string strLast)
	{
		if (strText == null) return null;
		int nPos = strText.IndexOf(strFirst);
		if (nPos < 0) return null;
		nPos += strFirst.Length;
		int nLastPos = strText.IndexOf(strLast, nPos);
		if (nLastPos < 0) return null;
		return strText.Substring(nPos, nLastPos - nPos);
	}

	/// <summary>
	/// Removes every \r and \n before comparing, so "a\r\nb" equals "ab"; two nulls are equal, one
	/// null is not.
	/// </summary>
	public static bool EqualToleratingCRFL(this string strA, string strB)
	{
		if (strA == strB) return true;
		if (strA == null || strB == null) return false;
		strA = strA.Replace("\r", "");
		strA = strA.Replace("\n", "");
		strB = strB.Replace("\r", "");
		strB = strB.Replace("\n", "");
		return strA == strB;
	}
}
