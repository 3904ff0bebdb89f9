/*
 * Splits two strings into a shared beginning, a shared ending and the differing middle of each,
 * all computed once in the constructor and exposed as read-only properties.
 */
using System;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.Text.Analyzer
{
	public class CommonBeginEnd
	{
		public CommonBeginEnd(string strTextA, string strTextB)
		{
			TextA = strTextA;
			TextB = strTextB;

			CommonBegin = TextA.CommonBegin(TextB);
			CommonEnd = TextA.CommonEnd(TextB);

			// If prefix and suffix together exceed the shorter text, they overlap, and the excess
			// is cut from CommonEnd's front. For example, with A "aa", B "aaa", CommonBegin "aa"
			// and CommonEnd "aa", the overlap is 2, CommonEnd becomes empty and MiddleB becomes
			// "a".
			int nOverlap = CommonBegin.Length + CommonEnd.Length - Math.Min(TextA.Length, TextB.Length);
			if (nOverlap > 0)
			{
				CommonEnd = CommonEnd.Substring(nOverlap);
			}

			int nTextALeft = (TextA.Length - CommonBegin.Length - CommonEnd.Length);
			int nTextBLeft = (TextB.Length - CommonBegin.Length - CommonEnd.Length);

			MiddleA = nTextALeft > 0 ? TextA.Substring(CommonBegin.Length, nTextALeft) : "";
			MiddleB = nTextBLeft > 0 ? TextB.Substring(CommonBegin.Length, nTextBLeft) : "";
		}

		public string TextA { get; }
		public string TextB { get; }

		public string CommonBegin { get; }
		public string CommonEnd { get; }

		public string MiddleA { get; }
		public string MiddleB { get; }
	}
}
