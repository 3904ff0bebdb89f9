/*
 * Represents one run of raw text inside an HTML tree, linked to its parent Element. Whether the
 * text lies inside script or style decides how it is written out: OuterHTML escapes entities only
 * outside those tags. GetOuterHTML writes into a shared StringBuilder after the separator from
 * Element.GetSplitString. Text under script or textarea is written verbatim; other text is cleaned
 * and re-indented for its nesting level. A static counter shared by all instances tracks
 * constructor depth.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace ME.Html
	{
	/// <summary>
	/// Data representuje holý html element (ve tvaru textu) bez ohledu na to, zda to je obecný data nebo ve specifické sekci (např. JavaScript nebo CSS)
	/// <br/>
	/// Základní entita, ze které se skládá Atom.
	/// </summary>
	public class Data : IAtom
		{
		/// <summary>
		/// The constructor increments this and its finally block decrements it, so it counts
		/// constructors still running; debug builds assert once it reaches TestStackMax.
		/// </summary>
		private static int nTestStackDepth = 0;
		private static int TestStackMax { get; } = 1000;

		public AtomTyp Typ => AtomTyp.TypData;
		public string Text { get; set; } = null;

		public string OuterHTML
			{
			get
				{
				if (!IsInSpecElement)
					return Parser.EnforceEntities(Text);
				else
					return Text;
				}
			}

		private static char[] ArrWhiteChars { get; } = new char[] { '\r', '\n', '\t' };
		/// <summary>
		/// Each whitespace run at the start or end becomes one space, and lines that are blank
		/// after trimming are dropped; for example "\r\nfoo\r\n\r\nbar " gives " foo\r\nbar ".
		/// </summary>
		private string PurifiedData
			{
			get
				{
				// Null or empty text is returned as is, so Text[0] below is never read on an empty
				// string.
				if (Text.IsEmpty()) return Text;

				StringBuilder sb = new StringBuilder(Text.Length);
				string sHeadWhites = Text[0].IsWhiteSpace() ? " " : "";
				string sTailWhites = Text[Text.Length - 1].IsWhiteSpace() ? " " : "";

				return sHeadWhites + Text.SplitToLinesTrim().Where( a => !(a.Trim()).IsEmpty() ).JoinStrings("\r\n") + sTailWhites;
				}
			}

		/// <summary>
		/// Markers starting with %%{BEGIN get a CRLF before them and markers starting with %%{END
		/// get one after them, which leaves blank lines around those blocks; lines are then joined
		/// with the level's indentation, preceded by CRLF when there is more than one line.
		/// </summary>
		private string GetAlignedData(int nLevel)
			{
			string str = PurifiedData;
			if (str.IsEmpty()) return str;

			string[] arrLines = str.SplitToLines().ToArray();
			List<string> lst = new List<string>();
			for (int t = 0; t < arrLines.Length; t++)
				{
				var lin = arrLines[t];
				if (lin.Trim().StartsWith("%%{END "))
					{
					lst.Add(lin + "\r\n");
					}
				else if (lin.Trim().StartsWith("%%{BEGIN "))
					{
					lst.Add("\r\n" + lin);
					}
				else
					lst.Add(lin);
				}

			string sStartingFill;
			if (arrLines.Length > 1)
				sStartingFill = "\r\n" + Element.GetStartingFill(nLevel);
			else 
				sStartingFill = Element.GetStartingFill(nLevel);
			return lst.JoinStrings(sStartingFill);
			}

		/// <summary>
		/// False when there is no parent; otherwise true if the parent or any ancestor is script or
		/// style.
		/// </summary>
		public bool IsInSpecElement
			{
			get
				{
				if (Parent != null)
					return Parent.TagName == k.script || Parent.HasParentOfType(k.script) || Parent.TagName == k.style || Parent.HasParentOfType(k.style);
				return false;
				}
			}

		public Element Parent { get; set; } = null;

		/// <summary>
		/// Only CloneAtom uses this, so the depth counter and entity handling in the public
		/// constructor are skipped.
		/// </summary>
		private Data()
			{ }

		/// <summary>
		/// Only the leading and trailing whitespace runs change, each shrinking to one character
		/// picked by PurifyTrim: "\t\r\n x \n" becomes "\r\nx\n".
		/// </summary>
		public void PurifyWhiteSpaces()
			{
			if (Text.IsEmpty()) return;

			string strTailFree = Text.TrimStart();
			if (Text != strTailFree)  // nalezeny uvodni white space
				{
				int nHeadWhitesCount = Text.Length - strTailFree.Length;
				string sHeadWhitePurified = this.PurifyTrim(Text.Substring(0, nHeadWhitesCount));
				Text = sHeadWhitePurified + strTailFree;
				}

			strTailFree = Text.TrimEnd();
			if (Text != strTailFree)  // nalezeny ocasni white space
				{
				int nTailWhitesCount = Text.Length - strTailFree.Length;
				string sTailWhitePurified = this.PurifyTrim(Text.Substring(Text.Length - nTailWhitesCount));
				Text = strTailFree + sTailWhitePurified;
				}
			}

		/// <summary>
		/// Precedence is CRLF, then CR, then LF, else a single space.
		/// </summary>
		private string PurifyTrim(string strWhite)
			{
			if (strWhite.IsEmpty())
				return strWhite;

			if (strWhite.Contains("\r\n"))
				return "\r\n";
			if (strWhite.Contains("\r"))
				return "\r";
			if (strWhite.Contains("\n"))
				return "\n";

			return " ";
			}

		/// <summary>
		/// Tabs, CR and LF become spaces, then double spaces are replaced until the length stops
		/// changing: "a\r\n\tb" gives "a   b", then "a  b", then "a b". Input without those
		/// characters returns unchanged and leaves Text untouched.
		/// </summary>
		public string PurifyData(string strData)
			{
			if (strData == null) return strData;
			if (strData.IndexOfAny(Data.ArrWhiteChars) < 0) return strData;
			Text = strData.Replace("\t", " ");
			Text = Text.Replace("\r", " ");
			Text = Text.Replace("\n", " ");

			while (true)
				{
				int n = Text.Length;
				Text = Text.Replace("  ", " ");
				int m = Text.Length;
				if (n == m) { break; }
				}
			return Text;
			}

		public Data(string strData, Element elemParent)
			{
			try
				{
				// pojistka..
				nTestStackDepth++;
				if (!(nTestStackDepth < Data.TestStackMax))
					{
					Debug.Assert(false, "Stack may overflow");
					}

				// Parent must be set first because IsInSpecElement walks the parent chain.
				Parent = elemParent;
				if (!IsInSpecElement)
					{
					Text = Parser.ReplaceEntities(strData);
					if (strData.Length > 0)
						{
						if (Parser.IsHtmlWhiteSpace(strData[0])) Text = " " + strData.TrimStart(Element.HtmlWhiteSpaces);
						if (Parser.IsHtmlWhiteSpace(strData[strData.Length - 1])) Text = strData.TrimEnd(Element.HtmlWhiteSpaces) + " ";
						}

					int n = strData.Length;
					while (true)
						{
						Text = strData.Replace("  ", " ");
						int m = strData.Length;
						if (m == n) { break; }
						n = m;
						}
					}
				else
					{
					Text = Parser.ReplaceEntities(strData);
					}

				Text = strData;
				}
			finally
				{
				// Runs even when construction throws, keeping the shared counter balanced.
				nTestStackDepth--;
				}
			}

		public IAtom CloneAtom()
			{
			return new Data() { Text = Text, Parent = this.Parent };
			}

		public Data Clone()
			{
			return CloneAtom() as Data;
			}

		/// <summary>
		/// atomPrev is updated last so the next atom's separator is computed against this one.
		/// </summary>
		public void GetOuterHTML(int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, StringBuilder sb)
			{
			Element.GetSplitString(atomPrev, this, nNestedLevel, sb);
			if (ParentIsScript)
				{
				sb.Append(Text);
				}
			else
				{
				string str = GetAlignedData(nNestedLevel);
				sb.Append(str);
				}

			atomPrev = this;
			}

		/// <summary>
		/// Also true for textarea; the tag name is lowercased before comparison.
		/// </summary>
		public bool ParentIsScript
			{
			get
				{
				if (Parent == null) return false;

				switch (Parent.TagName.ToLower())
					{
					case k.script:
					case k.textarea:
						return true;
					}

				return false;
				}
			}
		}
	}
