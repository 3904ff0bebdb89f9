using System;
using System.Collections.Generic;
using System.Collections;
using ME.Ut;

namespace ME.Ut
{
	public class ParserHtml
	{
		/// <summary>
		/// Returning true from the routine stops the walk at the current level; the callers above
		/// it keep going.
		/// </summary>
		public delegate bool AnalysingElemsRoutine(Element elem, object objParam, bool bElemEnd);
		/// <summary>
		/// Setting bDestroyThisElemTags keeps the inner text but drops the element's own start and
		/// end tags.
		/// </summary>
		public delegate void UpdatingElemsRoutine(ref Element elem, out bool bDestroyThisElemTags, object objParam);

		string strHTML = null;
		int nCurrPos = 0;
		
		public ParserHtml()
		{
		}

		public void Init(string strHTML)
		{
			// Comments are removed before parsing, so tags inside comments are never seen.
			this.strHTML = RemoveRemarks(strHTML);
			this.nCurrPos = 0;
		}

		/// <summary>
		/// Metoda prochází všechny elementů HTML v textu, vyhovující nejprve vnějším (v časovém smyslu)
		/// a tam, kde je rozhodnuto pokračovat v přístupu k vnitřním elementům HTML
		/// </summary>
		/// <param name="strHTMLNew"></param>
		/// <param name="routine"></param>
		/// <param name="objRoutineParam"></param>
		static public void AnalyzeHTMLElems(string strHTMLNew, AnalysingElemsRoutine routine, object objRoutineParam)
		{
			ParserHtml ph = new ParserHtml();
			ph.Init(strHTMLNew);
			Element elem;
			// Each element is reported twice, before and after its inner text is walked
			// recursively.
			while ((elem = ph.GetNextElement()) != null)
			{
				if (routine(elem, objRoutineParam, false))
					break;
				if (elem.strInnerHTML != null)
				{
					AnalyzeHTMLElems(elem.strInnerHTML, routine, objRoutineParam);
				}
				if (routine(elem, objRoutineParam, true))
					break;
			}
		}

		/// <summary>
		/// Metoda analyzuje text HTML a průběžně jej aktualizuje aplikací zadané rutiny, která může pro zadaný element rozhodnout
		/// i o zrušení elementu HTML
		/// <returns>Nový, aktualizovaný text HTML</returns>
		static public string RebuildHTMLElems(string strHTMLNew, UpdatingElemsRoutine routine)
		{
			return RebuildHTMLElems(strHTMLNew, routine, null, 0);
		}

		/// <summary>
		/// Metoda analyzuje text HTML a průběžně jej aktualizuje aplikací zadané rutiny, která může pro zadaný element rozhodnout
		/// i o zrušení elementu HTML
		/// <returns>Nový, aktualizovaný text HTML</returns>
		static public string RebuildHTMLElems(string strHTMLNew, UpdatingElemsRoutine routine, object objRoutineParam)
		{
			return RebuildHTMLElems(strHTMLNew, routine, objRoutineParam, 0);
		}

		/// <summary>
		/// Metoda analyzuje text HTML a průběžně jej aktualizuje aplikací zadané rutiny, která může pro zadaný element rozhodnout
		/// i o zrušení elementu HTML
		/// <returns>Nový, aktualizovaný text HTML</returns>
		static public string RebuildHTMLElems(string strHTMLNew, UpdatingElemsRoutine routine, object objRoutineParam, int nDepth)
		{
			ParserHtml ph = new ParserHtml();
			ph.Init(strHTMLNew);

			string strRes = "";

			bool bIsElement;
			Element elem = new Element();
			string strTag;

			while (true)
			{
				if (!ph.GetNextElementOrText(out bIsElement, ref elem, out strTag))
				{
					break;
				}

				if (bIsElement)
				{
					bool bDestroyThisElemTags;
					// The routine runs before the children are rebuilt, so it sees the original
					// inner HTML.
					routine(ref elem, out bDestroyThisElemTags, objRoutineParam);

					if (elem.strInnerHTML != null)
					{
						// nDepth is only passed down the recursion; nothing here reads it.
						elem.strInnerHTML = RebuildHTMLElems(elem.strInnerHTML, routine, objRoutineParam, nDepth + 1);
					}
					// znak pokračování určuje typ platnosti znovu postaveného elementu
					// je-li false (tj. nastal konec HTML množiny elementů rekonstrukce, tak se již ukončovací element netiskne
					// znak se předává - je to asymetrický požadavek, ale jím se omezí potřešba toho, aby
					// si každá cizí metod musela ukládat informace o posledním zpracovacím výstupu
					if (!bDestroyThisElemTags)
						strRes += elem.ToHTML();
						// jinak se vepíše pouze vnitřní text elementu
					else
						strRes += elem.strInnerHTML;
				} 
				else
				{
					strRes += strTag;
				}
			}
			return strRes;
		}

		/// <summary>
		/// Vrací první dosud nepřečtený element. Pokud jich již není více, vrací se null.
		/// </summary>
		public Element GetNextElement()
		{
			Element elem = new Element();

            // jen za nebudu nejprve načítat další platný element
			while (true)
			{
				bool bIsElement;
				string strText;
				if (!GetNextElementOrText(out bIsElement, ref elem, out strText))
				{
					break;
				}
                
				if (bIsElement)
					return elem;
			}

			return null;
		}

		/// <summary>
		/// Vrací další element HTML do promenne Element a text pred tímto elementem do strTag.
		/// Je-li navrácený text prázdný, má to dva významy podle toho, zda je true či false návratovka,
		/// kterou se informuje, jestli jde o element nebo tag
		/// </summary>
		/// <param name="bIsElement">True v případě elementu</param>
		public bool GetNextElementOrText(out bool bIsElement, ref Element elem, out string strTag)
		{
			if (!GetNextTagOrText(out strTag, out bIsElement))
			{
				return false;
			}

			if (bIsElement)
			{
                // element
                bool bHasEndStop;
                this.GetTagAttrib(strTag, true, out elem.strTagName, out elem.arrAttribs, out bHasEndStop);

                // Inner HTML starts right after the start tag; FindEndingTagPos moves nCurrPos
                // past the closing tag, so parsing resumes after it.
                int nStartTest = this.nCurrPos;
                int nEndPos = 0;
                
                // jestliže byl ukael na konec značky, tak tím byly nalezeny všechny náležitosti daného prvku
                if (bHasEndStop)
					elem.bHasTerminator = false;
                else
                    elem.bHasTerminator = FindEndingTagPos(elem.strTagName, out nEndPos, out int _);

                if (elem.bHasTerminator)
				{
					// nEndPos is the position just after the closing tag, so the inner HTML here
					// still includes that closing tag text.
					elem.strInnerHTML = this.strHTML.Substring(nStartTest, nEndPos - nStartTest);
				}
				else
				{
					elem.strInnerHTML = null;
				}
				// For elements strTag is cleared; for text it carries the text run.
				strTag = null;
			} 

			return true;
		}

		static public string CreateTerminatingTag(string strTagName)
		{
			return @"</" + strTagName + @">";
		}

		// konec (odstartuje při vnoření další značky daného typu, je-li jen opět stejného typu, metoda skončí, až se
		// vnitřní značka vráti
		public bool FindEndingTagPos(string strTagName, out int nStartPos, out int nEndPos)
		{
			// Counts nested unclosed tags of the same name; a closing tag only ends the search
			// when this is zero, e.g. <b><b></b></b> matches the outer one.
			int nFoundCount = 0;           // v této proměnné bude uloženo číslo, které v dalším testu bude zase ubráno
			nEndPos = 0;
			int nStartPosMem = this.nCurrPos;
			string strTag;
			bool bIsTag;

			while (true)
			{
				nStartPos = this.nCurrPos;
				if (!this.GetNextTagOrText(out strTag, out bIsTag))
				{
					// On running out of input the position is restored, so the following content
					// is parsed as siblings.
					this.nCurrPos = nStartPosMem;
					return false;           // chybný vstup
				}

				if (bIsTag)
				{
					bool bGotAsTag;
					string strChckTagName;
					bool bHasEndImmediately;
					SortedList arrAttribs;
					bGotAsTag = GetTagAttrib(strTag, true, out strChckTagName, out arrAttribs, out bHasEndImmediately);
					if (!bGotAsTag)
					{
						return false;
					}

					// Closing tags arrive with their name starting '/', since the tag name is read
					// up to the first whitespace.
					if (strChckTagName[0] != '/')
					{
						{
							if (Text.EqualNoCase(strTagName, strChckTagName))
							{
								// je-li daný tag terminační, tak se na něm nic nemění
								if (!bHasEndImmediately)
								{
									nFoundCount++;
								}
							}
						}
					}
					else
					{
						strChckTagName = strChckTagName.Substring(1);
						if (Text.EqualNoCase(strTagName, strChckTagName))
						{
							if (nFoundCount <= 0)
							{
								// nalezen terminační tag
								nEndPos = this.nCurrPos;
								return true;
							} 
							else
							{
								// a zase o jeden ubrat:
								nFoundCount--;
							}
						}
					}
				}
			}
		}

		static public string CreateTag(string strTagName, SortedList arrAttribs, bool bHasEndStop)
		{
			string strRes = "<" + strTagName;
			// Attributes come out in the SortedList's key order, not source order; null values are
			// written as empty strings.
			foreach (DictionaryEntry entry in arrAttribs)
			{
				string strKey = entry.Key as string;
				string strValue = entry.Value as string;
				strRes = strRes + " " + strKey + "=\"" + strValue + "\"";
			}

			if (bHasEndStop)
				strRes += " /";

			strRes += ">";
			return strRes;
		}

		/// <summary>
		/// Metoda zpracuje další nalezený tag a za jména značek a jednotlivých atributů
		/// vlastní značky. Rozdělení na atributy je dáno konvencí, že značka atributu
		/// obsahuje dvojici hodnot (jméno, hodnota). Některé atributy jsou ovšem "objektu" či třídě
		/// přiřazeny jako samotné jméno. V tom případě se v seznamu atributů objeví značka jména
		/// atributu s hodnotou null
		/// </summary>
		/// <param name="bLowerCaseNames">Pokud je true, bude se jméno tagu a atributu převádet na malé znaky, jinak se provede jen "oříznutí" whitespace</param>
		/// <param name="strTagName">Jméno nalezené značky</param>
		/// <param name="arrAttribs">Seznam atributů dané značky</param>
		/// <returns>True, pokud bylo něco nalezeno (jméno tagu)</returns>
		public bool GetNextTagAttrib(bool bLowerCaseNames, out string strTagName, out SortedList arrAttribs, out bool bHasEndStop)
		{
			string str = GetNextTag();
			if (str == null)
			{
				strTagName = null;
				arrAttribs = new SortedList();
				bHasEndStop = false;
				return false;
			}
			return GetTagAttrib(str, bLowerCaseNames, out strTagName, out arrAttribs, out bHasEndStop);
		}

		/// <summary>
		/// Metoda provádí parsing jednoho prvku v textu HTML, které jsou mezi znaky '<' a '>'. Nelze tedy použít
		/// pro obecný text textu HTML (tj. nelze metodu oblbnou, aby zkusila vyparsovat tag z textu "a < b > c" :-)
		/// Zpráva o konci prvku se nevyhledává, to přenechává implementaci nadřazené metody
		/// </summary>
		/// <param name="bLowerCaseNames">Pokud je true, bude se jméno tagu a atributu převádet na malé znaky, jinak se provede jen "oříznutí" whitespace</param>
		/// <param name="strTagName">Jméno nalezené značky</param>
		/// <param name="arrAttribs">Seznam atributů dané značky</param>
		/// <param name="bHasEndStop">Má tag samostatný, tj. není uzavírajícím elementem</param>
		/// <returns>True, pokud bylo něco nalezeno (jméno tagu)</returns>
		public bool GetTagAttrib(string strTag, bool bLowerCaseNames, out string strTagName, out SortedList arrAttribs, out bool bHasEndStop)
		{
			strTagName = null;
			arrAttribs = new SortedList();
			bHasEndStop = false;
			// začneme se zkoumáním tagu, zda je v něm obsah:
            int nItemEnd;
            // A leading '/' is never whitespace, so the break inside the loop cannot be reached.
            int nBegin = 0;			// yde se od začátku
			int nMax = strTag.Length;
			while (nBegin < nMax && char.IsWhiteSpace(strTag[nBegin]))
			{
				// toto If se testuje v případě komentáře - není to tak uplně čisté (stálo by za to se na "flajšlampu" straničku zeptat)
				if (strTag[nBegin] == '/' && nBegin > 0)
				{
					break;
				}
				nBegin++;                       // whitespace přeskočí
			}
			nItemEnd = nBegin;              // tag je vlastně již prázdnou značkou
			while (nItemEnd < nMax && !char.IsWhiteSpace(strTag[nItemEnd]))
				nItemEnd++;

			// žádné informace o saT, když jméno je prázdné:
			if (nItemEnd == nBegin)
				return false;

			// k dispozici je jméno prvku
			strTagName = strTag.Substring(nBegin, nItemEnd - nBegin);
			if (bLowerCaseNames)
				strTagName = strTagName.ToLower();
			
			// a takto se postupuje dál v cyklu, až se dojde na konec tagu
			nBegin = nItemEnd;
            // našel, co hledal
            for (; ; )												// testovací cyklus nikdy nebude končit
			{
				while (nBegin < nMax && Char.IsWhiteSpace(strTag[nBegin])) nBegin++;
				nItemEnd = nBegin;
				while (nItemEnd < nMax && !Char.IsWhiteSpace(strTag[nItemEnd]) && strTag[nItemEnd] != '=') nItemEnd++;
				string strAttri = strTag.Substring(nBegin, nItemEnd - nBegin);
				if (bLowerCaseNames)
					strAttri = strAttri.ToLower();
				// A standalone "/" token marks a self-closing tag; anything after it is ignored.
				if (strAttri == "/")
				{
					bHasEndStop = true;
					return true;
				}
				nBegin = nItemEnd;
				while (nBegin < nMax && char.IsWhiteSpace(strTag[nBegin])) nBegin++;
				// A trailing name with no '=' is reached here and added to the list with a null
				// value.
				if (nBegin >= nMax)
				{
					if (strAttri.Length > 0)
						arrAttribs[strAttri] = null;
					return true;
				}
				string strValue = null;
				// A bare name followed by another name gets a null value.
				if (strTag[nBegin] == '=')
				{
					nBegin++;
					while (nBegin < nMax && char.IsWhiteSpace(strTag[nBegin])) nBegin++;
					if (nBegin >= nMax)
						return true;
					switch (strTag[nBegin])
					{
						case '\"':             // složená hodnota
							// seznam se bude hledat do další päí
							nItemEnd = strTag.IndexOf('\"', nBegin + 1);
							// An unclosed quote ends parsing and drops this attribute and all
							// later ones.
							if (nItemEnd < 0)
							{
								return true;
							}
							strValue = strTag.Substring(nBegin + 1, nItemEnd - nBegin - 1);
							nBegin = nItemEnd + 1;
							break;
						default:					// jednoduchá hodnota
							nItemEnd = nBegin;
							while (nItemEnd < nMax && !char.IsWhiteSpace(strTag[nItemEnd]))
								nItemEnd++;
							strValue = strTag.Substring(nBegin, nItemEnd - nBegin);
							nBegin = nItemEnd;
							break;
					}
				}
				// With a repeated attribute the last value wins.
				if (arrAttribs.ContainsKey(strAttri))
					arrAttribs.Remove(strAttri);
				arrAttribs.Add(strAttri, strValue);
			}
		}

		public string GetNextTag()
		{
			while (true)
			{
                if (!GetNextTagOrText(out string strTagText, out bool bIsTag))
				{
					break;
				}

				if (bIsTag)
					return strTagText;
			}

			return null;
		}

		/// <summary>
		/// Vrací další tag či kus textu, a to od místa, kde bylo naposled skončeno. V navratové proměnné se potom vraci
		/// zpracovaný tag či kus textu. Pokud na další pozici nic neni, vrací se false.
		/// </summary>
		public bool GetNextTagOrText(out string strTagText, out bool bIsTag)
		{
            int nHTMLLen = strHTML.Length;
            int nMaxPos = nHTMLLen;
            int nBegin = nCurrPos;

            if (nBegin >= nMaxPos)
			{
				strTagText = null;
				bIsTag = false;
				return false;
			}

			if (strHTML[nBegin] == '<')
			{
				// tag - koncí znakem '>'
				int nItemEnd = nBegin + 1;
				// Never set, so a '>' inside a quoted attribute value still ends the tag.
				bool bIsInLiteral = false;
				while (nItemEnd < nMaxPos)
				{
					char chOneIt = strHTML[nItemEnd];

					if (chOneIt == '>' && !bIsInLiteral)
					{
						break;
					}
					nItemEnd++;
				}

				// A '<' with no following '>' throws instead of being treated as text.
				if (nItemEnd >= nMaxPos || !( strHTML[nItemEnd] == '>'))
					throw new Exception("Syntaktická chyba v HTML");
				
				strTagText = strHTML.Substring(nBegin + 1, nItemEnd - nBegin - 1);
				bIsTag = true;
				// pos.je nutné o jednu pásnou zvětšit (aby byla na další pozici, je-li '<' na konci něčeho
				// udělo by se stejný '<', na kterém se minule skončilo
                nCurrPos = nItemEnd + 1;
			} 
			else
			{
				// text - koncí, až se narazí na další tag
				int nItemEnd = nCurrPos;
				while (nItemEnd < nMaxPos)
				{
					if (strHTML[nItemEnd] == '<')
					{
						break;
					}
					nItemEnd++;
				}

                // všechno nalezené vrací jako text:
				strTagText = strHTML.Substring(nCurrPos, nItemEnd - nCurrPos);
				bIsTag = false;
				nCurrPos = nItemEnd;
			}
			return true;
		}

		/// <summary>
		/// Metoda odstraní komentáře z textu HTML.
		/// </summary>
		/// <returns></returns>
		public string RemoveRemarks(string strHTML)
		{
			// odstranit komentáře:
			int POS = 0;
			while (true)
			{
                // Search resumes at the removed spot, so comments right after each other are all
                // removed.
                POS = strHTML.IndexOf("<!--", POS);
				if (POS < 0)
					return strHTML;
				
				// An unterminated comment stays in place and later is parsed as a tag.
				int nEndPos = strHTML.IndexOf("-->", POS);
				if (nEndPos < 0)
				{
					return strHTML;
				}
                // Removes from "<!--" through the three characters of "-->".
                strHTML = strHTML.Remove(POS, nEndPos - POS + 3);
            }
		}
	}
}
