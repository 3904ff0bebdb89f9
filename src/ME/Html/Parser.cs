using System;
using System.Collections;
using FentaNex.Sys;

namespace ME.Html
{
	#region class Parser

	public class Parser
	{
		#region .::. Fields .::.

		/// <summary>
		/// Kept per thread; it counts how deeply ParseAtom is nested on the calling thread and is
		/// raised and lowered in pairs by the try/finally there.
		/// </summary>
		[ThreadStatic]
		static int nGlobalDepth = 0;

		#endregion

		#region .::. Void .::.
		/// <summary>
		/// Removes every span from a '&lt;' to the next '&gt;' (or to the end of the text when no
		/// '&gt;' follows). Replace drops all copies of a span at once, so the loop ends once no
		/// '&lt;' is left; a null input throws.
		/// </summary>
		public static string RemoveHTMLTags(string strText)
		{
			int nPosStart;
			int nPosEnd;
			string strFind;
			while (true)
			{
				nPosStart = strText.IndexOf('<');
				if (nPosStart < 0) break; //nepřečetl jsem text
				nPosEnd = strText.IndexOf('>', nPosStart);
				if (nPosEnd < 0) nPosEnd = strText.Length - 1;

				strFind = strText.Substring(nPosStart, nPosEnd - nPosStart + 1);

				// Every occurrence of the span is removed, not only this one, so "<b>x<b>" becomes
				// "x" in a single pass.
				strText = strText.Replace(strFind, "");
			}
			return strText;
		}

		/// <summary>
		/// Analyzuje HTML stránku a extrahuje z ní odkazy.
		/// </summary>
		/// <param name="strURL">Absolutní adresa HTML stránky.</param>
		/// <param name="arrHTML">HTML stránka z které chcete extrahovat linky.</param>
		/// <returns>
		/// Vrací pole odkazů.
		/// </returns>
		public static Link[] GetAllLinks(string strURL, char[] arrHTML)
		{
			ParserData parserData;
			GetAllLinks(strURL, arrHTML, out parserData);

			ArrayList list = new ArrayList();
			foreach (Link item in parserData.ArrPages)
				list.Add(item);
			foreach (Link item in parserData.ArrNonPages)
				list.Add(item);
			foreach (Link item in parserData.ArrScripts)
				list.Add(item);

			return list.ToArray(typeof(Link)) as Link[];
		}


		/// <summary>
		/// Analyzuje HTML stránku a extrahuje z ní odkazy.
		/// </summary>
		/// <param name="strURL">Absolutní adresa HTML stránky.</param>
		/// <param name="arrHTML">HTML stránka z které chcete extrahovat linky.</param>
		/// <param name="parserData">Bližší info o HTML a jeho stránkách</param>
		public static void GetAllLinks(string strURL, char[] arrHTML, out ParserData parserData)
		{
			parserData = new ParserData(strURL);
			string strPrevTagName = "";

			int nLength = arrHTML.Length;
			int nPos = 0;

			while (nPos < nLength)
			{
				SkipHTMLWhiteSpaces(arrHTML, ref nPos);
				if (!(nPos < nLength)) break;

				if (arrHTML[nPos] == '<')
				{

					// A lone '<' as the last character ends the scan, so nothing reads past the
					// array.
					if (nPos + 1 >= nLength) break;
					if (arrHTML[nPos + 1] == '!')
					{
						//Nalezli sme komentář či IF/ELSE či jiný podivný tag   
						if (IsItIfElse(arrHTML, nPos))
							nPos = FindIfElseEnd(arrHTML, nPos);
						else if (IsItRemark(arrHTML, nPos))
							nPos = FindRemarkEnd(arrHTML, nPos, strPrevTagName);
						else if (IsItCDATA(arrHTML, nPos))
							nPos = FindCDATAEnd(arrHTML, nPos);
						else
							nPos = FindTagEnd(arrHTML, nPos);
					}
					else
					{
						//Nalezli sme nějaký tag
						int nTagEnd = FindTagEnd(arrHTML, nPos);
						string strTagName;
						StringContent stcAttribs;
						bool bIsSelfEnding;
						ParseTag(arrHTML, nPos, nTagEnd, out strTagName, out stcAttribs, out bIsSelfEnding);
						AnalyzeTag(strTagName, stcAttribs, parserData);
						strPrevTagName = strTagName;
						nPos = nTagEnd;
					}
				}
				else
				{
					//Data
					int nDataEnd = FindDataEnd(arrHTML, nPos, false);

					// Text that directly follows a title tag becomes the page title; a later title
					// overwrites an earlier one.
					if (strPrevTagName.EqualsNoCase("title"))
					{
						parserData.PageTitle = new StringContent(arrHTML, nPos, nDataEnd - nPos);
						parserData.PageTitle.Trim();
					}
					else if (parserData.CurrentLink != null)
					{
						StringContent stcText = new StringContent(arrHTML, nPos, nDataEnd - nPos);
						parserData.AddText(stcText);
					}
					nPos = nDataEnd;
				}
			}
		}

		/// <summary>
		/// Analyzuje HTML tag a extrahuje z něj absolutní adresy. 
		/// </summary>
		/// <param name="strTagName">Jméno tagu.</param>
		/// <param name="stcAttribs">Atributy tagu.</param>
		/// <param name="parserData">Sem se provede zápis </param>    
		private static void AnalyzeTag(string strTagName, StringContent stcAttribs, ParserData parserData)
		{
			int nPos = 0;
			Parameter param = parserData.Param;

			bool bIsTagBase = strTagName.EqualsNoCase("base");
			bool bIsTagParam = strTagName.EqualsNoCase("param");
			bool bIsTagA = strTagName.EqualsNoCase("a");


			// This must run before the attributes are read, so the text of the previous anchor is
			// stored before a new "a" tag can become the current link.
			if (strTagName.EqualsNoCase("/a")) parserData.SetCurrentLink(null);

			if (parserData.CurrentLink != null)
			{
				if (Element.IsWordBreakingElement(strTagName))
					parserData.BreakCurrentText();
			}
			//Pro param
			StringContent stcName = new StringContent("");
			StringContent stcValue = new StringContent("");
			string strTitleAttr = null;

			// Param is reused from ParserData for each tag; ParseNextAttribute clears its name and
			// value before every attribute.
			while (ParseNextAttribute(stcAttribs, ref param, ref nPos))
			{
				//1. Prozkoumám jestli má odkazující tag atribut src
				if (param.Name.EqualsNoCase("src") && param.Value.Length > 0)
				{
					if (strTagName.EqualsNoCase("frame") || strTagName.EqualsNoCase("iframe") || strTagName.EqualsNoCase("script"))
						parserData.AddPageLink(param.Value, bIsTagA);
					else
						parserData.AddNonPageLink(param.Value);
				}
				else
				{
					//2. plníme nějaké parametry
					if (bIsTagParam)
					{
						// The name and value of a param tag may come in either order, so the pair
						// is checked only after the loop.
						if (param.Name.EqualsNoCase("name")) stcName = param.Value; else if (param.Name.EqualsNoCase("value")) stcValue = param.Value;
					}

					//3. Prozkoumáme jestli má odkazující tag atribut href
					if (param.Name.EqualsNoCase("href") && param.Value.Length > 0)
					{
						if (bIsTagBase)
						{
							//Base HREF
							parserData.BaseURL = (string)param.Value;
							// BaseURL's setter already takes the directory, so the directory is
							// taken twice here.
							parserData.BaseURL = FentaNex.IO.Path.GetDirectoryName(parserData.BaseURL);
						}
						else if (strTagName.EqualsNoCase("link"))
						{
							if (GetAttributeValue(stcAttribs, "rel").EqualsNoCase("stylesheet"))
								parserData.AddNonPageLink(param.Value);
							else
								parserData.AddPageLink(param.Value, bIsTagA);
						}
						else
							parserData.AddPageLink(param.Value, bIsTagA);
					}
					else if (param.Name.EqualsNoCase("title"))
					{
						strTitleAttr = param.Value.Value;
					}
					//4. Pozadí
					else if (param.Name.EqualsNoCase("background") && param.Value.Length > 0)
					{
						parserData.AddPageLink(param.Value, bIsTagA);
					}
					else if (strTagName.EqualsNoCase("meta") && param.Value.Length > 0)
					{
						//5. Refresh
						if (GetAttributeValue(stcAttribs, "http-equiv").EqualsNoCase("refresh"))
						{
							StringContent stcURL;
							stcURL = GetAttributeValue(stcAttribs, "content");
							if (stcURL.Length > 0)
							{
								// The match ignores case, so "url=" in lower case is found too.
								int nPosURL = stcURL.IndexOfNoCase("URL=", 0);
								if (nPosURL >= 0)
								{
									Parameter paramNew = new Parameter();
									paramNew.Value = stcURL.Substring(nPosURL + 4);
									parserData.AddPageLink(paramNew.Value, bIsTagA);
									// Returns at once, so attributes after the meta content are
									// not read and the title-attribute step at the end is skipped.
									return;
								}
							}
						}
					}
					//6. Style
					else if (param.Name.EqualsNoCase("style") && param.Value.Length > 0)
					{
						Parameter paramCSS = parserData.ParamCSS;
						int nPosCss = 0;

						while (Ut.ParserCss.ParseNextCssAttribute(param.Value, ref paramCSS, ref nPosCss))
						{
							//Přebírá format "url(foto.gif)"
							if (paramCSS.Value.ContainsNoCase("url("))
							{
								// The whole style value is scanned for every CSS property that
								// contains "url(", so a style with two such properties adds each
								// URL twice.
								StringContent[] arrUrls = GetAllUrlFromStyle(param.Value);

								foreach (StringContent stcURL in arrUrls)
									parserData.AddNonPageLink(stcURL);
							}
						}
					}
					//7. Javascript - events
					else if (param.Name.StartsWithNoCase("on") && param.Value.Length > 0)
					{
						StringContent[] arrPaths = ScriptAnalyzer.GetLiteralPathsFromScript(param.Value);

						foreach (StringContent stcPath in arrPaths)
							parserData.AddScriptLink(stcPath);
					}
					//8. SCRIPT
					else if (param.Name.EqualsNoCase("script") && param.Value.Length > 0)
					{
						StringContent[] arrPaths = ScriptAnalyzer.GetLiteralPathsFromScript(param.Value);

						foreach (StringContent stcPath in arrPaths)
							parserData.AddScriptLink(stcPath);

					}
				}
			}
			// Only a param tag whose name is "src" and whose value is not empty adds a file link.
			if (bIsTagParam && stcName.Value != "" && stcValue.Value != "")
			{
				if (stcName.EqualsNoCase("src"))
				{
					parserData.AddNonPageLink(stcValue);
				}
			}
			// A title attribute goes to the current link, which may have been set by an earlier
			// tag when this tag is not an anchor.
			if (strTitleAttr != null && parserData.CurrentLink != null)
			{
				parserData.CurrentLink.Title = strTitleAttr;
			}
		}


		/// <summary>
		/// Collects every "url(...)" in the style, trimmed and without quotes. A "url(" with no ')'
		/// after it stops the scan. Example: "a:url( 'x.gif' )" gives x.gif.
		/// </summary>
		private static StringContent[] GetAllUrlFromStyle(StringContent stcStyle)
		{
			ArrayList arrUrls = new ArrayList();
			//Přebírá format "url(foto.gif)"
			int nPos = 0;
			while (nPos < stcStyle.Length && nPos >= 0)
			{
				nPos = stcStyle.IndexOfNoCase("url(", nPos);
				if (nPos < 0) break;
				int nPos2 = stcStyle.IndexOf(')', nPos);
				if (nPos2 < 0) break;

				StringContent stcURL;
				stcURL = stcStyle.Substring(nPos + 4, nPos2 - nPos - 4);
				stcURL.Trim();
				stcURL.TrimQuotes();

				arrUrls.Add(stcURL);
				nPos = nPos2 + 1;
			}
			return arrUrls.ToArray(typeof(StringContent)) as StringContent[];
		}

		/// <summary>
		/// Z HTML atributů získá požadovanou hodnotu podle jména HTML atributu.
		/// </summary>
		/// <param name="stcAttribs">HTML atributy.</param>
		/// <param name="strAttrName">Jméno HTML atributu.</param>
		/// <returns>
		/// Vraci hodnotu HTML atributu.
		/// </returns>
		private static StringContent GetAttributeValue(StringContent stcAttribs, string strAttrName)
		{
			int nPos = 0;
			Parameter param = new Parameter();

			while (ParseNextAttribute(stcAttribs, ref param, ref nPos))
			{
				if (param.Name.EqualsNoCase(strAttrName))
					return param.Value;
			}
			return new StringContent((string)null);
		}

		/// <summary>
		/// Čte paramery v HTML atributech
		/// </summary>
		/// <param name="stcSrc">HTML atributy.</param>
		/// <param name="param">Výstup</param>
		/// <param name="nPos">Aktuální pozice v atributech (používat 0 pro začátek).</param>
		/// <returns>
		/// Vraci true když nacte atribut
		/// </returns>
		private static bool ParseNextAttribute(StringContent stcSrc, ref Parameter param, ref int nPos)
		{
			param.Name = default(StringContent);
			param.Value = default(StringContent);

			int nLength = stcSrc.Length;

			while (nPos < nLength && IsHtmlWhiteSpace(stcSrc[nPos]))
				nPos++;
			if (!(nPos < nLength))
				return false;

			int nNameStart = nPos;

			// The name stops at '=' or whitespace, so "a=b" and "a = b" give the same name.
			while (nPos < nLength && stcSrc[nPos] != '=' && !IsHtmlWhiteSpace(stcSrc[nPos]))
				nPos++;
			param.Name = stcSrc.Substring(nNameStart, nPos - nNameStart);

			while (nPos < nLength && IsHtmlWhiteSpace(stcSrc[nPos]))
				nPos++;

			if (nPos < nLength && stcSrc[nPos] == '=')
			{
				nPos++; //Vezmu ' nebo " z dat a pokud tez dam mezery, ale uzavyrka musi byt odpovedajici ' ! :)

				while (nPos < nLength && IsHtmlWhiteSpace(stcSrc[nPos]))
					nPos++;

				if (nPos < nLength)
				{
					if (stcSrc[nPos] == '"' || stcSrc[nPos] == '\'')
					{
						char cQuote = stcSrc[nPos];
						nPos++;
						int nDataEnd = stcSrc.IndexOf(cQuote, nPos);
						if (nDataEnd < 0)
						{
							param.Value = stcSrc.Substring(nPos, nLength - nPos);
							nPos = nLength;
						}
						else
						{
							param.Value = stcSrc.Substring(nPos, nDataEnd - nPos);

							nPos = nDataEnd + 1;
						}
					}
					else
					{
						int nDataStart = nPos;
						while (nPos < nLength && !IsHtmlWhiteSpace(stcSrc[nPos]))
							nPos++;

						param.Value = stcSrc.Substring(nDataStart, nPos - nDataStart);
					}
				}
			}
			else
			{
				//# nic uz dal byt nemusi, takovy atribut bez hodnoty... například "disabled"
			}
			return true;
		}

		#endregion
		#region .::. Internal .::.

		#region ParseAtom

		/// <summary>
		/// Z daného textu vezme další token a převede ho na HTML objekt.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="arrHTML">Text HTML stránky.</param>
		/// <param name="elemPar">Rodič elementu.</param>
		/// <param name="nPos">Pozice v textu HTML pro načtení dalšího atomu.</param>
		/// <param name="bIsEndTag"></param>
		/// <param name="bIsInScript"></param>    
		/// <param name="strTagName"></param>
		/// <returns>
		/// Vraci další Atom, prázdnou referenci pokud už nic neni.
		/// </returns>
		/// <exception cref="FentaNex.Sys.ExceptionMessage">V případě syntaktické chyby se vyhodí obecná vyjímka.</exception>
		public static IAtom ParseAtom(Doc doc, char[] arrHTML, Element elemPar, ref int nPos, out bool bIsEndTag, bool bIsInScript, out string strTagName)
		{
			try
			{
				// The depth limit guards against runaway recursion on malformed markup: past 300
				// nested atoms the whole page is reported as a syntax error instead of overflowing
				// the stack.
				nGlobalDepth++;
				if (nGlobalDepth > 300)
				{
					string strLast = new string(arrHTML);
					System.Diagnostics.Debug.WriteLine(strLast);
					throw new FentaNex.Sys.ExceptionMessage("Syntaktická chyba v HTML:\n\n" + strLast);
				}

				return ParseAtomRaw(doc, arrHTML, elemPar, ref nPos, out bIsEndTag, bIsInScript, out strTagName);
			}
			finally
			{
				// The decrement must stay in finally, so that a thrown exception does not leave
				// the thread's counter raised for later parses.
				nGlobalDepth--;
			}
		}

		private static IAtom ParseAtomRaw(Doc doc, char[] arrHTML, Element elemPar, ref int nPos, out bool bIsEndTag, bool bIsInScript, out string strTagName)
		{
			strTagName = null;
			bIsEndTag = false;
			SkipHTMLWhiteSpaces(arrHTML, ref nPos);

			if (!(nPos < arrHTML.Length))
				return null;

			// Remarks are tested before '<', because the "%%[" and "%%{" blocks do not begin with
			// '<'.
			if (IsItRemark(arrHTML, nPos))
			{
				return ParseRemark(arrHTML, elemPar, ref nPos);
			}

			if (arrHTML[nPos] == '<') //Pak to jsou elementy nebo DOCTYPE
			{
				if (IsItDOCTYPE(arrHTML, nPos))
				{
					return ParseDoctype(arrHTML, ref nPos);
				}
				else
					return ParseElement(doc, arrHTML, elemPar, ref nPos, ref bIsEndTag, out strTagName);
			}
			else
			{
				//Data
				return ParseData(arrHTML, elemPar, ref nPos, bIsInScript);
			}
		}

		private static IAtom ParseElement(Doc doc, char[] arrHTML, Element elemPar, ref int nPos, ref bool bIsEndTag, out string strTagName)
		{
			int nTagStart = nPos;
			nPos = FindTagEnd(arrHTML, nPos);

			StringContent stcAttribs;
			bool bIsSelfEnding;

			if (ParseTag(arrHTML, nTagStart, nPos, out strTagName, out stcAttribs, out bIsSelfEnding))
				return ParseElementStart(doc, arrHTML, elemPar, ref nPos, strTagName, (string)stcAttribs, bIsSelfEnding);
			else
				return ParseElementEnd(doc, elemPar, ref bIsEndTag, strTagName);
		}

		private static IAtom ParseElementEnd(Doc doc, Element elemPar, ref bool bIsEndTag, string strTagName)
		{
			//Tag byl ukončovací.
			if (doc.ExactMode)
				//Pro přesné generování nám ukončovací tag slouží k detekci konce elementu.
				return CreateElement(strTagName, elemPar, doc);
			else
			{
				bIsEndTag = true;
				return null;
			}
		}

		private static IAtom ParseElementStart(Doc doc, char[] arrHTML, Element elemPar, ref int nPos, string strTagName, string strAtribs, bool bIsSelfEnding)
		{
			//Tag byl začínající.
			Element elem = CreateElement(strTagName, elemPar, doc);
			elem.ParseFrom(arrHTML, ref nPos, strAtribs, bIsSelfEnding);

			//Optimalizace - pokud načítáme jen encoding tak jsme našli <head> nebo content-type, takže můžeme skončit
			if (doc.LoadJustEncodingOrHeader && CheckContentTypeOrHead(elem))
				nPos = arrHTML.Length;

			return elem;
		}

		private static IAtom ParseData(char[] arrHTML, Element elemPar, ref int nPos, bool bIsInScript)
		{
			int nDataEnd = FindDataEnd(arrHTML, nPos, bIsInScript);

			//Najdu whitespace před "</tag>" - že by nemusel byt jen "</tag>"
			if (nPos > 0 && IsHtmlWhiteSpace(arrHTML[nPos - 1])) nPos--;
			Data data = new Data(new string(arrHTML, nPos, nDataEnd - nPos), elemPar);
			nPos = nDataEnd;

			return data;
		}

		private static IAtom ParseDoctype(char[] arrHTML, ref int nPos)
		{
			int nEnd = FindTagEnd(arrHTML, nPos);
			string strDoctype = new string(arrHTML, nPos, nEnd - nPos);
			nPos = nEnd;

			return new Doctype(strDoctype);
		}

		private static IAtom ParseRemark(char[] arrHTML, Element elemPar, ref int nPos)
		{
			int nEnd = FindRemarkEnd(arrHTML, nPos, null);
			string strRemark = new string(arrHTML, nPos, nEnd - nPos);
			nPos = nEnd;
			return new Remark(strRemark, elemPar);
		}

		#endregion

		/// <summary>
		/// Z daného textu porce to jména tagu tokenu.
		/// </summary>
		/// <param name="arrHTML">Text HTML stránky.</param>
		/// <param name="nPos">Pozice v textu kde začíná tag (" & lt ; ").</param>
		/// <param name="nTagEnd">Pozice v textu kde končí tag (" & gt ; ").</param>
		/// <param name="strTagName">Výstup - jméno tagu.</param>
		/// <param name="stcAttribs">Výstup - atributy.</param>
		/// <param name="bIsSelfEnding">Výstup - true když se jedná o singletag ("</br>", "<br />").</param>
		/// <returns>
		/// Že se jedná o teg nebo uzavíraci</returns>
		public static bool ParseTag(char[] arrHTML, int nPos, int nTagEnd, out string strTagName, out StringContent stcAttribs, out bool bIsSelfEnding)
		{
			nPos++;
			SkipHTMLWhiteSpaces(arrHTML, ref nPos);

			int nWordEnd = FindWordEnd(arrHTML, nPos);
			StringContent stcTagName = new StringContent(arrHTML, nPos, nWordEnd - nPos);
			nPos = nWordEnd;

			SkipHTMLWhiteSpaces(arrHTML, ref nPos);

			//Je to samostatne končici tag? Kód vypadá sice krkolomně ale je mnohem rychlejší než kombinace Trim() a SubString()
			int nAttribsEnd = nTagEnd - 2;
			while (nAttribsEnd > nPos && IsHtmlWhiteSpace(arrHTML[nAttribsEnd]))
				nAttribsEnd--;
			if (arrHTML[nAttribsEnd] == '/')
			{
				bIsSelfEnding = true;
				nAttribsEnd--;
				while (nAttribsEnd > nPos && IsHtmlWhiteSpace(arrHTML[nAttribsEnd]))
					nAttribsEnd--;
			}
			else
				bIsSelfEnding = false;

			//Dame atributy
			stcAttribs = nPos + 1 < nTagEnd && nAttribsEnd - nPos > 0 ? new StringContent(arrHTML, nPos, nAttribsEnd - nPos + 1) : default(StringContent);

			strTagName = (string)stcTagName;
			return (stcTagName.Length == 0 || stcTagName[0] != '/');
		}

		public static void SkipHTMLWhiteSpaces(char[] arrHTML, ref int nPos)
		{
			int nLen = arrHTML.Length;

			while (nPos < nLen && IsHtmlWhiteSpace(arrHTML[nPos]))
				nPos++;
		}

		public static bool IsHtmlWhiteSpace(char c)
		{
			switch (c)
			{
				case '\t':   //9    
				case '\n':   //10
				case '\f':   //12   
				case '\r':   //13
				case ' ':    //32
				// The zero-width space is treated as whitespace, so it never becomes part of a tag
				// name or attribute.
				case '\u200B':
					return true;
			}
			return false;
		}

		public static Element CreateElement(string strTagName, Element elemPar, Doc doc)
		{
			switch (strTagName.ToLower())
			{
				case "select":
					return new SelectElement(elemPar, doc);
				default:
					return new Element(strTagName, elemPar, doc);
			}
		}

		/// <summary>
		/// Nahradí v dodaném textu specialní znaky za HTML entity.
		/// </summary>
		/// <param name="strData">Vlastní text.</param>
		/// <returns>Vrací modifikovaný text.</returns>
		public static string EnforceEntitiesNotBraces(string strData)
		{
			if (strData == null)
				return null;

			// Text containing the %%[ ]%% or %%{ }%% block markers is returned unchanged, so that
			// block syntax is not escaped.
			if (strData.Contains("%%[") || strData.Contains("]%%") || strData.Contains("%%{") || strData.Contains("}%%"))
			{
				return strData;
			}

			else
			{
				// The '&' must be replaced first; otherwise the '&' of each entity added later
				// would be escaped a second time.
				strData = strData.Replace("&", "&amp;");
				strData = strData.Replace("\"", "&quot;");
				strData = strData.Replace('\u00A0'.ToString(), "&nbsp;");
				strData = strData.Replace('\u001B'.ToString(), "&#27;");  


				return strData;
			}
		}

		/// <summary>
		/// Nahradí v dodaném textu specialní znaky za HTML entity.
		/// </summary>
		/// <param name="strData">Vlastní text.</param>
		/// <returns>Vrací modifikovaný text.</returns>
		public static string EnforceEntities(string strData)
		{
			return EnforceEntities(strData, false);
		}

		/// <summary>
		/// Nahradí v dodaném textu specialní znaky za HTML entity.
		/// </summary>
		/// <param name="strData">Vlastní text.</param>
		/// <param name="bPreserveAmp" />
		/// <returns>Vrací modifikovaný text.</returns>
		public static string EnforceEntities(string strData, bool bPreserveAmp)
		{
			if (strData == null)
				return null;

			if (strData.Contains("%%[") || strData.Contains("]%%")
			    || strData.Contains("%%{") || strData.Contains("}%%"))
			{
				return strData;
			}
			else
			{
				// With bPreserveAmp set, entities already in the text stay as they are, but a bare
				// '&' is not escaped either.
				if (!bPreserveAmp)
					strData = strData.Replace("&", "&amp;");
				strData = strData.Replace("<", "&lt;");
				strData = strData.Replace(">", "&gt;");
				strData = strData.Replace("\"", "&quot;");
				strData = strData.Replace('\u00A0'.ToString(), "&nbsp;");
				strData = strData.Replace('\u001B'.ToString(), "&#27;");  

				return strData;
			}
		}

		/// <summary>
		/// Nahradí v dodaném textu HTML entity za UTF8 tvar.
		/// </summary>
		/// <param name="strData">Vlastní text.</param>
		/// <returns>Vrací modifikovaný text.</returns>
		public static string ReplaceEntities(string strData)
		{
			if (strData == null)
				return null;

			int nStart = 0;
			// Each "&...;" span that names a known entity is replaced at this position only, and the
			// scan moves past the produced character. An unknown span moves on by one character, and a
			// '&' with no ';' after it ends the loop.
			while (nStart < strData.Length && (nStart = strData.IndexOf('&', nStart)) >= 0)
			{
				int nEnd = strData.IndexOf(';', nStart);
				if (nEnd < 0) break;
				int nLength = nEnd - nStart + 1;

				string strSurce = strData.Substring(nStart, nLength);
				char cRepl = Entities.GetCharFromName(strSurce);

				if (cRepl != 0)
				{
					string strRepl = cRepl.ToString();
					strData = strData.Remove(nStart, nLength).Insert(nStart, strRepl);
					nStart += strRepl.Length;
				}
				else
				{
					nStart++;
				}
			}
			return strData;
		}

		#endregion
		#region .::. Private .::.


		private static int FindWordEnd(char[] arrHTML, int nPos)
		{
			int nStart = nPos;
			int nLen = arrHTML.Length;
			while (nPos < nLen)
			{
				char c = arrHTML[nPos];
				switch (c)
				{
					case '/':

						// A '/' at the start of a word belongs to it, so "/a" stays whole, while a
						// later '/', as in "br/", ends the word.
						if (nPos > nStart)
							return nPos;
						break;
					case '<':
					case '=':
					case '>':
						return nPos;
					default:
						if (IsHtmlWhiteSpace(c))
							return nPos;
						break;
				}
				nPos++;
			}
			return nPos;
		}

		public static bool IsItElementTag(char[] arrHTML, int nPos)
		{
			if (!(nPos + 2 < arrHTML.Length))
				return false;
			else
				return arrHTML[nPos] == '<' && arrHTML[nPos + 1] != '!';
		}

		/// <summary>
		/// Treats "&lt;!--", "&lt;%", "&lt;?" and the "%%[" and "%%{" blocks all as remarks, which
		/// are kept verbatim as one atom.
		/// </summary>
		private static bool IsItRemark(char[] arrHTML, int nPos)
		{
			//Html komentář      
			if (nPos + 3 < arrHTML.Length && arrHTML[nPos] == '<' && arrHTML[nPos + 1] == '!' && arrHTML[nPos + 2] == '-' && arrHTML[nPos + 3] == '-')
			{
				return true;
			}
			//ASP komentář      
			else if (nPos + 2 < arrHTML.Length && arrHTML[nPos] == '<' && arrHTML[nPos + 1] == '%')
			{
				return true;
			}
			//PHP komentář      
			else if (nPos + 2 < arrHTML.Length && arrHTML[nPos] == '<' && arrHTML[nPos + 1] == '?')
			{
				return true;
			}
			//Tangible Block
			//%%[ ... ]%%
			else if (nPos + 3 < arrHTML.Length && arrHTML[nPos] == '%' && arrHTML[nPos + 1] == '%' && arrHTML[nPos + 2] == '[')
			{
				return true;
			}
			//%%{ ... }%%
			else if (nPos + 3 < arrHTML.Length && arrHTML[nPos] == '%' && arrHTML[nPos + 1] == '%' && arrHTML[nPos + 2] == '{')
			{
				return true;
			}
			return false;
		}

		private static int FindRemarkEnd(char[] arrHTML, int nPos, string strPrevTagName)
		{
			//ASP komentář      
			int nEnd;
			if (nPos + 2 < arrHTML.Length && arrHTML[nPos] == '<' && arrHTML[nPos + 1] == '%')
			{
				nEnd = Ut.Text.IndexOf(arrHTML, "%>", nPos);
				if (nEnd < 0) return arrHTML.Length;
				// Returns the index just after the closing delimiter; an unterminated block runs
				// to the end of the input.
				return nEnd + 2;
			}
			//Tangible Block
			//%%[ ... ]%%
			else if (nPos + 3 < arrHTML.Length && arrHTML[nPos] == '%' && arrHTML[nPos + 1] == '%' && arrHTML[nPos + 2] == '[')
			{
				nEnd = Ut.Text.IndexOf(arrHTML, "]%%", nPos);
				if (nEnd < 0) return arrHTML.Length;
				return nEnd + 3;
			}
			//Tangible Block
			//%%{ ... }%%
			else if (nPos + 3 < arrHTML.Length && arrHTML[nPos] == '%' && arrHTML[nPos + 1] == '%' && arrHTML[nPos + 2] == '{')
			{
				nEnd = Ut.Text.IndexOf(arrHTML, "}%%", nPos);
				if (nEnd < 0) return arrHTML.Length;
				return nEnd + 3;
			}
			//XML & PHP komentář      
			else if (nPos + 2 < arrHTML.Length && arrHTML[nPos] == '<' && arrHTML[nPos + 1] == '?')
			{
				nEnd = Ut.Text.IndexOf(arrHTML, ">", nPos);
				if (nEnd < 0) return arrHTML.Length;
				return nEnd + 1;
			}
			else
			{
				nEnd = Ut.Text.IndexOf(arrHTML, "-->", nPos);
				if (nEnd < 0)
				{
					// An unclosed "<!--" inside a script ends at the next occurrence of the word
					// "script" rather than swallowing the rest of the page.
					if (strPrevTagName != null && strPrevTagName.ToLower() == "script")
					{
						string strHTML = new string(arrHTML);
						int nPosTagEnd = Ut.Text.IndexOfNoCase(strPrevTagName, strHTML, nPos);
						if (nPosTagEnd > 0)
						{
							return nPosTagEnd;
						}
						else
						{
							return arrHTML.Length;
						}
					}
					else
					{
						return arrHTML.Length;
					}
				}

				return nEnd + 3;
			}
		}

		private static int FindIfElseEnd(char[] arrHTML, int nPos)
		{
			//<!--[if lte IE 6]> - nema konec
			int nEnd = Ut.Text.IndexOf(arrHTML, ">", nPos);
			if (nEnd < 0) return arrHTML.Length;
			return nEnd + 1;
		}

		private static bool IsItDOCTYPE(char[] arrHTML, int nPos)
		{
			return Ut.Text.StartsWith_NoCase(arrHTML, "<!DOCTYPE", nPos);
		}

		private static bool IsItCDATA(char[] arrHTML, int nPos)
		{
			return Ut.Text.StartsWith_NoCase(arrHTML, "<![CDATA[", nPos);
		}

		private static bool IsItIfElse(char[] arrHTML, int nPos)
		{
			return Ut.Text.StartsWith_NoCase(arrHTML, "<!--[if", nPos) || Ut.Text.StartsWith_NoCase(arrHTML, "<![if", nPos) || Ut.Text.StartsWith_NoCase(arrHTML, "<![endif", nPos);
		}

		private static int FindCDATAEnd(char[] arrHTML, int nPos)
		{
			nPos = Ut.Text.IndexOf(arrHTML, "]]>", nPos);
			if (nPos < 0) return arrHTML.Length;
			return nPos + 3;
		}

		private static int FindDataEnd(char[] arrHTML, int nPos, bool bIsInScript)
		{
			int nLength = arrHTML.Length;
			int nAtomEnd;
			for (nAtomEnd = nPos; nAtomEnd < nLength; nAtomEnd++)
			{
				if (arrHTML[nAtomEnd] == '<')
				{
					if (IsItCDATA(arrHTML, nAtomEnd))
					{
						// A CDATA block can contain '<', so it is skipped as a whole; the -1 makes
						// up for the loop's increment.
						nAtomEnd = FindCDATAEnd(arrHTML, nAtomEnd) - 1;
					}
					else if (bIsInScript)
					{
						if (Ut.Text.StartsWith_NoCase(arrHTML, "</script", nAtomEnd))
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
			}
			return nAtomEnd;
		}

		/// <summary>
		/// Returns the index after the closing '&gt;'. When a '&lt;' comes before that '&gt;', it
		/// rescans so that '&gt;' inside double quotes and embedded remarks are not taken as the
		/// end. Single quotes are not tracked.
		/// </summary>
		public static int FindTagEnd(char[] arrHTML, int nPos)
		{
			int nTagEnd = Ut.Text.IndexOf(arrHTML, '>', nPos);
			if (nTagEnd < 0) return arrHTML.Length;

			int nTagEnd2 = Ut.Text.IndexOf(arrHTML, '<', nPos + 1, nTagEnd - nPos);
			if (nTagEnd2 < 0) return nTagEnd + 1;

			int nArrHTMLLen = arrHTML.Length;
			bool bInQuotes = false;
			for (int i = nPos; i < nArrHTMLLen; ++i)
			{
				switch (arrHTML[i])
				{
					case '"':
						bInQuotes = !bInQuotes;
						break;
					case '>':
						if (bInQuotes) continue;
						return i + 1;
					case '<':
						if (bInQuotes) continue;
						if (i > nPos && IsItRemark(arrHTML, i)) i = FindRemarkEnd(arrHTML, i, null) - 1;
						break;
				}
			}
			return nArrHTMLLen;
		}

		private static bool CheckContentTypeOrHead(Element elem)
		{
			switch (elem.TagName)
			{
				case "head":
					return true;
				case "meta":
					string strHttpEquiv = elem["http-equiv"];
					if (Ut.Text.EqualNoCase(strHttpEquiv, "content-type"))
						return true;
					break;
			}
			return false;
		}

		#endregion
	}

	#endregion
}
