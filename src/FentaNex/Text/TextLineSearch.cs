/*
 * Splits a text into lines and lazily yields each line containing the match, with its zero-based
 * index, comparing with or without case as asked.
 */
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.Text
{
	public static class TextLineSearch
	{
		public class LineFound
		{
			public LineFound(string strLineText, int nLineIndex)
			{
				LineText = strLineText;
				LineIndex = nLineIndex;
			}

			public string LineText { get; }
			public int LineIndex { get; }
		}

		public static IEnumerable<LineFound> SearchForMatch(string strText, string strMatch, bool bCaseSensitive)
		{
			// Being an iterator, this split runs only when enumeration starts.
			string[] arrLines = strText.SplitToLines().ToArray();

			for (int nLine = 0; nLine < arrLines.Length; nLine++)
			{
				string strLine = arrLines[nLine];

				if (strLine.ContainsCaseOrNoCase(strMatch, bCaseSensitive))
					yield return new LineFound(strLine, nLine);
			}
		}
	}
}
