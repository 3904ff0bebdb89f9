/*
 * Scans HTML held as characters, keeping one buffer with a cursor that every scanning call
 * advances. GetNextTagOrText is the base step and returns either a tag's text between '<' and '>'
 * or a run of text. GetTagAttrib splits tag text into a name and a sorted attribute list.
 * GetNextElementOrText builds an element and uses FindEndingTagPos to capture its inner HTML. The
 * static AnalyzeHTMLElems and RebuildHTMLElems walk elements depth-first, parsing each inner HTML
 * again with a fresh parser, and Init must run first.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;

namespace ME.Ut
{
public class ParserHtmlChr
{
		public void Init(char[] arrHTML)
		{
			// Wraps the chars in a StringBuilder through Text.NewStringBuilder and continues in
			// the StringBuilder overload.
			StringBuilder sbHTML = Text.NewStringBuilder(arrHTML);
			Init(sbHTML);
		}
		public void Init(StringBuilder sbHTML)
		{
			// Comments are removed from the given builder itself, and that same builder becomes
			// the parse buffer, so the caller's builder is changed and shared; the cursor returns
			// to the start.
			this.sbHTML = RemoveRemarks(sbHTML);
			this.nCurrPos = 0;
		}

		/// <summary>
		/// Called once with bElemEnd false before an element's inner HTML is walked and once with
		/// true after it; returning true stops the whole walk.
		/// </summary>
		public delegate bool AnalysingElemsRoutine(ElementChr elem, object objParam, bool bElemEnd);

		/// <summary>
		/// Analyzuje poslo HTML a vol funkci pro kadej prvek
		/// Pokud funkce vrac true, analza se ukon.
		/// </summary>
		public static bool AnalyzeHTMLElems(StringBuilder sbHTMLNew, AnalysingElemsRoutine routine, object objRoutineParam)
		{
			// Text between elements is skipped. Each element is visited, its inner HTML is walked
			// by a recursive call, and the element is visited again as ended; a true result from
			// any level ends every enclosing loop and is passed upward.
			ParserHtmlChr p = new ParserHtmlChr();
			p.Init(sbHTMLNew);

			ElementChr elem = null;
			while ((elem = p.GetNextElement()) != null)
			{
				if (routine(elem, objRoutineParam, false)) return true;
				
				if (elem.sbInnerHTML != null)
				{
					if (AnalyzeHTMLElems(elem.sbInnerHTML, routine, objRoutineParam)) return true;
				}

				if (routine(elem, objRoutineParam, true)) return true;
			}
			return false;
        }

		public static void AnalyzeHTMLElems(char[] chrsHTMLNew, AnalysingElemsRoutine routine, object objRoutineParam)
		{
			// Same walk without a result; nested levels use the StringBuilder overload, whose true
			// result also ends this loop.
			ParserHtmlChr p = new ParserHtmlChr();
			p.Init(chrsHTMLNew);

			ElementChr elem = null;
			while ((elem = p.GetNextElement()) != null)
			{
				if (routine(elem, objRoutineParam, false)) return;

				if (elem.sbInnerHTML != null)
				{
					if (AnalyzeHTMLElems(elem.sbInnerHTML, routine, objRoutineParam)) return;
				}

				if (routine(elem, objRoutineParam, true)) return;
			}
		}

		/// <summary>
		/// The callback may edit the element or replace it through ref, and it must set
		/// bDestroyThisElemTags; true keeps only the element's inner HTML in the output.
		/// </summary>
		public delegate void UpdatingElemsRoutine(ref ElementChr elem, out bool bDestroyThisElemTags, object objParam);
		
		/// <summary>
		/// Prochazi HTML a pro kazdy prvek vola funkci, ktera jej muze upravit. Text mezi prvky se prebira beze zmeny.
		/// Pokud funkce vrati <code>bDestroyThisElemTags=true</code>, tagy prvku se vypusti a zustane jen innerHTML.
		/// </summary>
		public static StringBuilder RebuildHTMLElems(StringBuilder sbHTMLNew, UpdatingElemsRoutine routine)
		{
			return RebuildHTMLElems(sbHTMLNew, routine, null, 0);
		}
		public static StringBuilder RebuildHTMLElems(StringBuilder sbHTMLNew, UpdatingElemsRoutine routine, object objRoutineParam)
		{
			return RebuildHTMLElems(sbHTMLNew, routine, objRoutineParam, 0);
		}
		public static StringBuilder RebuildHTMLElems(StringBuilder sbHTMLNew, UpdatingElemsRoutine routine, object objRoutineParam, int nDepth)
		{
			// Text runs are appended unchanged. The callback sees each element with its original
			// inner HTML, which is then rebuilt recursively; the element is written through
			// ToHTML, or only its rebuilt inner HTML when its tags are dropped. An element with no
			// closing tag has null inner HTML, so dropping its tags leaves nothing. Comments do
			// not reach the output because Init removes them.
			ParserHtmlChr p = new ParserHtmlChr();
			p.Init(sbHTMLNew);

			StringBuilder sbBuild = new StringBuilder("");
			bool bDestroyElemTags;
			bool bIsElement;
			// The same object is refilled for each element, since GetNextElementOrText overwrites
			// its name, attributes, terminator flag and inner HTML.
			ElementChr elem = new ElementChr();
			StringBuilder sbTag;

			while ( p.GetNextElementOrText(out bIsElement, ref elem, out sbTag) )
			{
				if (bIsElement)
				{
					routine(ref elem, out bDestroyElemTags, objRoutineParam);
					if (elem.sbInnerHTML != null)
						elem.sbInnerHTML = RebuildHTMLElems(elem.sbInnerHTML, routine, objRoutineParam, nDepth + 1);

					if (! bDestroyElemTags)
						sbBuild.Append(elem.ToHTML());
					else
						sbBuild.Append(elem.sbInnerHTML);
				}
				else
				{
					sbBuild.Append(sbTag);
				}
			}

			return sbBuild;
		}

		/// <summary>
		/// Vrati dalsi prvek. Pri konci vrati null.
		/// </summary>
		public ElementChr GetNextElement()
		{
			// Skips text runs and returns a newly allocated element for the next tag, or null at
			// the end of the buffer.
			ElementChr elem = new ElementChr();
			bool bIsElement;

			while (true)
			{
				StringBuilder sbTag;
				if (!GetNextElementOrText(out bIsElement, ref elem, out sbTag))
					break;

				if (bIsElement) return elem;
			}

			return null;
		}

		/// <summary>
		/// Vrati dalsi prvek nebo text. <code>bIsElement==false</code> pokud jde o text, ktery je pak v <code>sbTag</code>. Vrati
		/// false pri konci.
		/// </summary>
		public bool GetNextElementOrText(out bool bIsElement, ref ElementChr elem, out StringBuilder sbTag)
		{
			if (! GetNextTagOrText(out sbTag, out bIsElement))
				return false;

			if (bIsElement)
			{
				bool bHasEndStop;
				// Unless the tag ends with a separate '/', the matching closing tag is searched
				// for. When it is found, the cursor is already past it and the inner HTML is the
				// text between the two tags: for "<b>hi</b>x" the inner HTML is "hi" and the next
				// call reads "x". When it is not found, the cursor stays just after the start tag,
				// so the content is read as following siblings. A closing tag that arrives here is
				// returned as an element whose name starts with '/'.
				GetTagAttrib(sbTag, true, out elem.sbTagName, out elem.arrAttribs, out bHasEndStop);

				int nInnerPos1 = nCurrPos; // Pokraovn za Start-Tagem
				int nInnerPos2 = 0; // Pozice za Inner-Textem
			
				if (bHasEndStop)
					elem.bHasTerminator = false;
				else
				{
					int nEndPos;
					elem.bHasTerminator = FindEndingTagPos(elem.sbTagName, out nInnerPos2, out nEndPos);
				}

				if (elem.bHasTerminator)
				{
					elem.sbInnerHTML = Text.Substring(sbHTML, nInnerPos1, nInnerPos2-nInnerPos1);
				}
				else
				{
					elem.sbInnerHTML = null;
				}

				// sbTag carries only text runs.
				sbTag = null;
			}

			return true;
		}

		public static StringBuilder CreateTerminatingTag(StringBuilder sbTagName)
		{
			// Builds "</name>", so "td" gives "</td>"; the capacity covers the three added chars.
			StringBuilder sbNewTagFullName = new StringBuilder("</", sbTagName.Length + 3);
			sbNewTagFullName.Append(sbTagName);
			sbNewTagFullName.Append(">");
			return sbNewTagFullName;
		}

		/// <summary>
		/// Najde odpovidajici uzaviraci tag. Vraci pozici zacatku uzaviraciho tagu (konec vnitrniho HTML)
		/// a pozici za uzaviracim tagem.
		/// </summary>
		public bool FindEndingTagPos(StringBuilder sbTagName, out int nStartPos, out int nEndPos)
		{
			// Reads forward from the cursor and counts nested same-name opening tags in nJump so
			// that their closings are skipped. In "<div><div></div></div>", after the first start
			// tag the inner one raises nJump to 1, the first "</div>" lowers it to 0 and the
			// second matches. Self-closed same-name tags are not counted. On success nStartPos is
			// at the closing tag's '<' and the cursor and nEndPos are just past its '>'; if the
			// input runs out, the cursor is restored.
			int nJump = 0;
			nEndPos = 0;
			int nRealPos = nCurrPos;

			while (true)
			{
				StringBuilder sbTag;
				bool bIsTag;

				nStartPos = nCurrPos;

				if (! GetNextTagOrText(out sbTag, out bIsTag))
				{
					nCurrPos = nRealPos;
					return false;
				}
				if (bIsTag)
				{
					StringBuilder sbName;
					SortedList arrAttribs;
					bool bHasEndStop;
					if (! GetTagAttrib(sbTag, true, out sbName, out arrAttribs, out bHasEndStop))
						return false;

					// GetTagAttrib returned true, so sbName has at least one char here.
					if (sbName[0] == '/')
					{
						sbName = Text.Substring(sbName, 1);
						if (Text.EqualNoCase(sbTagName, sbName))
						{
							if (nJump > 0)
							{
								nJump--;
							}
							else
							{
								nEndPos = nCurrPos;
								return true;
							}
						}
					}
					else
					{
						if (Text.EqualNoCase(sbTagName, sbName))
						{
							if (!bHasEndStop)
								nJump++;
						}
					}
				}
			}
		}

		public static StringBuilder CreateTag(StringBuilder sbTagName, SortedList arrAttribs, bool bHasEndStop)
		{
			// Writes each attribute as key="value" in the list's sorted order, with each value
			// inserted as it is; a null value leaves the quotes empty. Name "a" with href=x and
			// bHasEndStop true gives <a href="x" />.
			StringBuilder sbNewTagFullName = new StringBuilder("<");
			sbNewTagFullName.Append(sbTagName);

			foreach (DictionaryEntry entry in arrAttribs)
			{
				StringBuilder sbKey = entry.Key as StringBuilder;
				StringBuilder sbValue = entry.Value as StringBuilder;

				sbNewTagFullName.Append(" ");
				sbNewTagFullName.Append(sbKey);
				sbNewTagFullName.Append("=\"");
				sbNewTagFullName.Append(sbValue);
				sbNewTagFullName.Append("\"");

			}
			if (bHasEndStop) sbNewTagFullName.Append(" /");
			
			sbNewTagFullName.Append(">");
			
			return sbNewTagFullName;
		}

		public bool GetNextTagAttrib(bool bLowerCaseNames, out StringBuilder sbTagName, out SortedList arrAttribs, out bool bHasEndStop)
		{
			// Skips text runs to the next tag and parses it. At the end of the buffer it returns
			// false with a null name and an empty list.
			StringBuilder sbTag = GetNextTag();
			if (sbTag == null)
			{
				sbTagName = null;
				arrAttribs = new SortedList(CompSB);
				bHasEndStop = false;
				return false;
			}

			return GetTagAttrib(sbTag, bLowerCaseNames, out sbTagName, out arrAttribs, out bHasEndStop);
		}

		public bool GetTagAttrib(StringBuilder sbTag, bool bLowerCaseNames, out StringBuilder sbTagName, out SortedList arrAttribs, out bool bHasEndStop)
		{
			sbTagName = null;
			// Attribute names are StringBuilder keys ordered through the shared CompSB comparer.
			arrAttribs = new SortedList(CompSB);
			bHasEndStop = false;

			int nTextPos = 0;
			int nTextLength = sbTag.Length;

			// Pohyb na WhiteSpace
			while (nTextPos < nTextLength && Char.IsWhiteSpace(sbTag[nTextPos]))
			{
				if (sbTag[nTextPos] == '/' && nTextPos > 0)
					break;

				nTextPos++;
			}

			// The name is the first run without whitespace, so in "br/" the slash stays in the
			// name, and only a separate "/" token, as in "br /", sets bHasEndStop and ends
			// parsing. Empty or all-whitespace tag text gives false with no name.
			int nBeginPos = nTextPos;
			while (nTextPos < nTextLength && !Char.IsWhiteSpace(sbTag[nTextPos]))
				nTextPos++;

			// <SPAN>, <span >, <span />
			if (nTextPos == nBeginPos)
				return false;
			
			sbTagName = Text.Substring(sbTag, nBeginPos, nTextPos-nBeginPos);
			if (bLowerCaseNames) Text.ToLowerSelf(sbTagName);

			while (nTextPos < nTextLength)
			{
				while (nTextPos < nTextLength && Char.IsWhiteSpace(sbTag[nTextPos])) nTextPos++;
			
				nBeginPos = nTextPos;
				while (nTextPos < nTextLength && ! Char.IsWhiteSpace(sbTag[nTextPos]) && sbTag[nTextPos] != '=') nTextPos++;
			
				StringBuilder sbAttName = Text.Substring(sbTag, nBeginPos, nTextPos-nBeginPos);
				if (bLowerCaseNames) Text.ToLowerSelf(sbAttName);

				if (Text.EqualNoCase(sbAttName, '/'))
				{
					bHasEndStop = true;
					return true;
				}

				while (nTextPos < nTextLength && Char.IsWhiteSpace(sbTag[nTextPos])) nTextPos++;
				if (nTextPos >= nTextLength) return true;
			
				StringBuilder sbAttValue = null;
				// A name not followed by '=' is stored with a null value.
				if (sbTag[nTextPos] == '=')
				{
				
					nTextPos++;
					while (nTextPos < nTextLength && Char.IsWhiteSpace(sbTag[nTextPos])) nTextPos++;
					if (nTextPos >= nTextLength) return true;

					switch (sbTag[nTextPos])
					{
						case '"':
						case '\'':
							// Looks for the same quote char after the opening one; title='a b'
							// gives a b. Without a closing quote, the attributes read so far are
							// returned.
							nBeginPos = Text.IndexOf(sbTag, sbTag[nTextPos].ToString(), nTextPos + 1);
							if (nBeginPos < 0) return true;
							sbAttValue = Text.Substring(sbTag, nTextPos + 1, nBeginPos - nTextPos - 1);
							nTextPos = nBeginPos + 1;
							break;

						default:
							// An unquoted value runs up to the next whitespace.
							nBeginPos = nTextPos;
							while (nBeginPos < nTextLength && !Char.IsWhiteSpace(sbTag[nBeginPos]))
								nBeginPos++;
							sbAttValue = Text.Substring(sbTag, nTextPos, nBeginPos - nTextPos);
							nTextPos = nBeginPos;
							break;
					}
				}

				// Zde probhne dulezita vec: pokud v atributech jsou dvakrat za sebou nejake stejnojmenne atributy,
				// jeden se pretrhne. Pokud jsou atributy <A Href=adresa href=adresaadruha>, povazuji se za
				// ekvivalentni, HTTP sice definuje, ze prvni obvykle vyhrava (nejsem furt jist), ale zakazovat duplicity
				// atributu nikde nenaslo. Tak je jedu vsechny, a pokud se nejaky vyskytne opakovane, smaze se predchazejici.
				if (arrAttribs.ContainsKey(sbAttName))
					arrAttribs.Remove(sbAttName);

				arrAttribs.Add(sbAttName, sbAttValue);
			}

			return true;
		}

		public StringBuilder GetNextTag()
		{
			StringBuilder sbTag;
			bool bIsTag;
			while (true)
			{
				if (!GetNextTagOrText(out sbTag, out bIsTag))
					break;

				if (bIsTag)	return sbTag;
			}
			return null;
		}

		/// <summary>
		/// Vraci typ prvku pod ukazatelem, presune se na dalsi prvek.
		/// Pri chybe v HTML vyhazuje chybu, pri dojiti dokonce se vraci false.
		/// V <code>sbTagText</code> je ulozen obsah znacky bez <code>&lt; &gt;</code>, nebo text.
		/// </summary>
		public bool GetNextTagOrText(out StringBuilder sbTagText, out bool bIsTag)
		{
			int nLength = sbHTML.Length;
			int nPos = nCurrPos;

			if (nPos >= nLength)
			{
				sbTagText = null;
				bIsTag = false;
				return false;
			}

			// At '<', everything up to the first '>' is the tag, with no regard to quotes, and the
			// cursor moves past '>'; a '<' with no later '>' throws. Otherwise the text up to the
			// next '<' or the end is returned and the cursor stops on that '<', so a text run is
			// never empty; "ab<i>" gives text "ab" and then tag "i".
			if (sbHTML[nPos] == '<')
			{
				int nTagBeginIndex = nPos + 1;
				int nTagEndIndex = nTagBeginIndex;
				while (nTagEndIndex < nLength)
				{
					if (sbHTML[nTagEndIndex] == '>' )
						break;
					nTagEndIndex++;
				}

				if (nTagEndIndex >= nLength || sbHTML[nTagEndIndex] != '>')
						throw new Exception("Syntaktická chyba v HTML");

				sbTagText = Text.Substring(sbHTML, nTagBeginIndex, nTagEndIndex - nTagBeginIndex);
				bIsTag = true;
				nCurrPos = nTagEndIndex + 1;
			}
			else
			{
				int nTextBeginIndex = nCurrPos;
				int nTextEndIndex = nTextBeginIndex;
				while (nTextEndIndex < nLength)
				{
					if (sbHTML[nTextEndIndex] == '<')
						break;
					nTextEndIndex++;
				}
				
				sbTagText = Text.Substring(sbHTML, nCurrPos, nTextEndIndex - nCurrPos);
				bIsTag = false;
				nCurrPos = nTextEndIndex;
			}

			return true;
		}

		public StringBuilder RemoveRemarks(StringBuilder sbHTML)
		{
			int nBeg = 0;
			int nEnd;

			while (true)
			{
				// Each "<!--"…"-->" span is removed from the builder itself, including the three
				// closing chars, and the search restarts at the same index because later text has
				// shifted down. A comment with no "-->" ends the loop and stays, with everything
				// after it.
				nBeg = Text.IndexOf(sbHTML, "<!--", nBeg);
				if (nBeg < 0) break;
				nEnd = Text.IndexOf(sbHTML, "-->", nBeg);
				if (nEnd < 0) break;
				sbHTML.Remove(nBeg, nEnd - nBeg + 3);
			}

			return sbHTML;
		}

		
		/// <summary>
		/// Parse buffer set by Init; all scanning reads from it.
		/// </summary>
		private StringBuilder sbHTML = null;
		/// <summary>
		/// Index of the next unread char in sbHTML; GetNextTagOrText advances it and
		/// FindEndingTagPos restores it when no closing tag is found.
		/// </summary>
		private int nCurrPos = 0;

		/// <summary>
		/// One comparer shared by every attribute list the class builds.
		/// </summary>
		static CompareSB CompSB { get; } = new CompareSB();

      }
}
