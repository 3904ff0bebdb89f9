using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FentaNex.Collections.Generic;
using ME.Html.Interface;
using FentaNex.Sys;
using ME.Ut;
using IO = FentaNex.IO;
using Path = FentaNex.IO.Path;


namespace ME.Html
	{
	/// <summary>
	/// HTML <b>document</b> : is the container of all tags, atoms, and other html document's structure
	/// </summary>
	public class Doc
		{
		/// <summary>
		/// URL page - from where was this Doc downloaded from
		/// </summary>
		public string URL;
		/// <summary>
		///  XML mode is still not implemented fully
		/// </summary>
		public bool IsXML = false;
		/// <summary>
		/// If set, the html data are outputted exactly the way they were parsed (no extra spaces, not attribute effect)
		/// </summary>
		public bool ExactMode = false;
		public int UsedCodePage = 0;
		public bool PreserveIncorrectInput = false;
		public bool LoadJustEncodingOrHeader = false;
		public Element MainElement = null;
		public string UserInfo = null;
		/// <summary>
		/// Internally calculated XML element
		/// </summary>
		private Element ElemXML = null;
		public bool GenerateDoctype = false;
		public bool CorrectMsoStuff;


		public static Doc CreateFromString(string strHTML)
			{
			Doc doc = new Doc();
			doc.LoadFromString(strHTML);
			return doc;
			}

		public Element[] All_IMG => GetAllElementsOfType(k.img);
		private string BaseDir_Internal = null;
		private bool BaseChecked = false;

		public string BaseDir
			{
			get
				{
				// cache
				if (!BaseChecked)
					{
					// If there are several <base> elements, the last one's href wins. Without any,
					// the page URL is used and reduced to its directory.
					foreach (Element elem in GetAllElementsOfType(k.@base))
						BaseDir_Internal = elem.GetAttribute(k.href);
					// The result is cached until Clear or BaseDirDeleteCache, so changing URL or
					// the <base> element afterwards needs BaseDirDeleteCache.
					BaseChecked = true;
					if (BaseDir_Internal == null) BaseDir_Internal = URL;
					BaseDir_Internal = IO.Path.GetDirectoryName(BaseDir_Internal);
					}
				return BaseDir_Internal;
				}
			}

		// all the Elements within the whole document
		public Element[] AllElements => MainElement?.AllElements ?? new Element[0];
		public Remark[] AllRemarks => MainElement?.AllRemarks ?? new Remark[0];

		// all the Atoms anywhere within the whole document
		public IAtom[] AllAtoms => MainElement?.AllAtoms ?? new IAtom[0];

		// at the zero location of the document there can be one doc type definition element
		public Doctype ElemDOCTYPE { get; private set; } = null;

		public string TITLE
			{
			get => ElemTITLE?.InnerText;
			set
				{
				CheckPureText(value);
				Element elemTit = ElemTITLE;
				if (elemTit == null)
					{
					Element elemHead = ElemHEAD;
					if (elemHead == null) throw new ExceptionMessage("HTML dokument neobsahuje HEAD element");
					// A missing title is created under the first <head>. Without a head this
					// throws.
					elemTit = new Element(elemHead, this);
					}

				elemTit.InnerText = value;
				}
			}

		public Element ElemHTML => GetFirstElementOfType(k.html);
		public Element ElemHEAD => GetFirstElementOfType(k.head);
		public Element ElemBODY => GetFirstElementOfType(k.body);
		public Element ElemTITLE => GetFirstElementOfType(k.title);

		public Element[] AllStyleSheets => GetAllStyleSheets();

		// only the top-level contained items
		public IAtom[] TopLevelAtoms => MainElement?.TopLevelAtoms ?? new IAtom[0];

		public Element FirstElement
			{
			get
				{
				foreach (IAtom atom in TopLevelAtoms)
					{
					if (atom is Element elem)
						return elem;
					}
				return null;
				}
			}

		public Data[] AllHtmlData => MainElement.GetAllData();

		public Element Head => GetFirstElementOfType(k.head);
		public Element Body => GetFirstElementOfType(k.body);

		/// <summary>
		/// Body elements + head elements
		/// </summary>
		public string OuterHTMLNoDoctype => MainElement?.OuterHTML ?? "";
		public string OuterHTML
			{
			get
				{
				if (MainElement == null) return "";
				// A DOCTYPE is only generated when the parsed document had none and
				// GenerateDoctype is set. A parsed one is already the first atom of the tree.
				if (ElemDOCTYPE != null || !GenerateDoctype)
					return MainElement.OuterHTML;
				else
					return "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n" + MainElement.OuterHTML;
				}
			}

		public string InnerText => MainElement.InnerText;

		public string InnerTextAsHtml => Writer.ConvertCRLFtoPBR(MainElement.InnerText);

		/// <summary>
		/// Returns meta keywords content as comma separated string
		/// </summary>
		public string MetaKeywordsString => GetMetaKeywordsString();

		/// <summary>
		/// Get all hrefs on page
		/// </summary>
		public string[] AllHRefs
			{
			get
				{
				if (Body != null)
					{
					Mnozina<string> mn = new Mnozina<string>(Body.AllElements.Select(elem => elem.HREF).Where(str => str.IsNotEmpty()));
					return mn.ToArray();
					}
				return new string[0];
				}
			}

		/// <summary>
		/// Get all hrefs on the page - but exact, absolute hrefs
		/// </summary>
		public string[] AllHRefsAbsolute
			{
			get
				{
				string[] arrHrefs = AllHRefs;
				string[] arrRet = new string[arrHrefs.Length];
				for (int t = 0; t < arrHrefs.Length; t++)
					{
					arrRet[t] = MakeURLAbsolute(arrHrefs[t]);
					}

				return arrRet;
				}
			}

		public string[] AllInternalHRefs
			{
			get
				{
				List<string> arrRet = new List<string>();
				foreach (string str in AllHRefsAbsolute)
					{
					if (IsURLInternal(str))
						arrRet.Add(str);
					}

				return arrRet.ToArray();
				}
			}

		public Doc()
			{ }

		public void SetParents() => MainElement.SetParents();

		public void SaveToFile(string strPath) => IO.File.WriteAllText(strPath, OuterHTML);

		public Doc Clone()
			{
			Doc doc = new Doc();
			doc.LoadFromString(OuterHTML);
			return doc;
			}

		public void Append(IAtom atom)
			{
			if (MainElement == null) MainElement = new Element("", this);
			MainElement.AddAtom(atom);
			}

		/// <summary>
		/// Load the Doc from the given HTML string. Additional fields can be eg preset (UsedCodePage) before this method
		/// </summary>
		/// <param name="strHTML"></param>
		public void LoadFromString(string strHTML)
			{
			try
				{
				// Clearing first also resets the cached base directory. A null input leaves the
				// document empty, with a null MainElement.
				Clear();

				if (strHTML == null) return;

				strHTML = DetectXMLMode(strHTML);

				if (CorrectMsoStuff)
					strHTML = CorrectMso(strHTML);

				ParseAllAtoms(strHTML);

				DetectXMLElement();
				DetectDoctypeElement();
				}
			catch (Exception)
				{
				// After a parse failure MainElement is null, so a half-built tree is never left
				// behind.
				MainElement = null;
				throw;
				}
			}

		private string DetectXMLMode(string strHTML)
			{
			// Leading whitespace is trimmed so that the "<?xml" test sees the first real
			// character.
			if (strHTML.Length > 0 && char.IsWhiteSpace(strHTML[0]))
				strHTML = strHTML.Trim();
			IsXML = strHTML.StartsWith("<?xml");
			return strHTML;
			}

		private void DetectDoctypeElement()
			{
			if (MainElement.AllAtoms.Length > 0)
				if (MainElement.AllAtoms[0].Typ == AtomTyp.TypDoctype)
					{
					ElemDOCTYPE = MainElement.AllAtoms[0] as Doctype;
					GenerateDoctype = true;
					}
			}

		private void DetectXMLElement() => ElemXML = MainElement.ElementsOfType("?xml").FirstOrDefault();

		private void ParseAllAtoms(string strHTML)
			{
			int nParserIndex = 0;
			MainElement = new Element("", this);
			while (true)
				{
				// A null atom while more data remains is skipped, and the loop continues until the
				// parser reports no more data.
				IAtom atom = Parser.ParseAtom(this, strHTML.ToCharArray(), null, ref nParserIndex, out bool bHasMoreData, false, out _);
				if (atom != null)
					MainElement.AddAtom(atom);
				else
					{
					if (!bHasMoreData) break;
					}
				}
			}

		private void Clear()
			{
			MainElement = null;
			ElemXML = null;
			ElemDOCTYPE = null;

			BaseDir_Internal = null;
			BaseChecked = false;
			}

		/// <summary>
		/// Replaces all strange white spaces (CR, LF, TAB) with white space. The others are left as they are
		/// </summary>
		public void PurifyWhiteSpaces()
			{
			foreach (Data data in AllHtmlData)
				data.PurifyWhiteSpaces();
			}

		public void LoadFromFile(string strFileName) => LoadFromMemory(IO.File.ReadAllBytes(strFileName));

		public void LoadFromMemory(byte[] arrData) => LoadFromMemory(arrData, null);

		public void LoadFromMemory(byte[] arrData, string strEncoding)
			{
			string strHTML = HtmlDecoder.GetHTMLInString(arrData, strEncoding, out int nUsedCodePage);
			UsedCodePage = nUsedCodePage;

			LoadFromString(strHTML);
			}

		#region Selectors

		public Remark[] GetAllRemarks()
			{
			if (MainElement != null)
				{
				List<Remark> ali = new List<Remark>();
				MainElement.GetAllRemarks(ali);
				return ali.ToArray();
				}

			return new Remark[0];
			}

		public Element GetFirstElement(string strTag, string strAttrName, string strAttrValue) => GetElements(strTag, strAttrName, strAttrValue).FirstOrDefault();

		public Element GetFirstElementHavingAttr(string strAttrName) => GetElementsHavingAttr(strAttrName).FirstOrDefault();

		public Element GetFirstElementOfType(string strTag) => GetAllElementsOfType(strTag).FirstOrDefault();

		public Element[] GetAll_TABLE() => GetAllElementsOfType("table");

		public Element[] GetAllElementsOfType(string strTag) =>
			MainElement != null
				? MainElement.GetElementsOfTypeEnumer(strTag).ToArray()
				: new Element[0];

		public Element[] GetElements(string strTag, string strAttribName, string strAttribValue) =>
			GetElementsEnumer(strTag, strAttribName, strAttribValue).ToArray();

		public IEnumerable<Element> GetElementsEnumer(string strTag, string strAttribName, string strAttribValue)
			{
			if (MainElement != null)
				{
				foreach (Element elem in MainElement.GetElementsEnumer(strTag, strAttribName, strAttribValue))
					yield return elem;
				}
			}

		public Element[] GetElementsHavingAttr(string strAttrName) => MainElement.GetElementsHavingAttrEnumer(strAttrName).ToArray();

		#endregion Selectors





		/// <summary>
		/// Round-trips the markup through a second Doc and checks, in debug builds, that the
		/// element count and original tag names match.
		/// </summary>
		public void SelfTest()
			{
			// create saved file
			string strSaved = MainElement.OuterHTML;

			// create another doc fro the saved file
			Doc doc2 = new Doc();
			doc2.LoadFromString(strSaved);

			Element[] arr = AllElements;
			Element[] arr2 = doc2.AllElements;

			Debug.Assert(arr.Length == arr2.Length);

			for (Int32 tElement = 0; tElement < arr.Length; tElement++)
				{
				Element elem = arr[tElement];
				Element elem2 = arr2[tElement];
				Debug.Assert(elem.TagNameOriginal == elem2.TagNameOriginal);
				}
			}

		#region Helpers

		public string BuildAbsoluteURL(string strRelativeURL)
			{
			// remove "page.html" part
			string strBase = URL;

			if (strBase != null)
				{
				for (int i = strBase.Length - 1; i >= 0; i--)
					{
					char a = strBase[i];
					if (a == '/' || a == '\\')
						{
						strBase = strBase.Substring(0, i + 1);
						break;
						}
					}
				}

			return Path.MakeWebAbsolutePath(strBase, strRelativeURL);
			}

		/// <summary>
		/// Returns the first text after given text
		/// </summary>
		/// <param name="strMatch"></param>
		/// <returns></returns>
		public string GetTextBehind(string strMatch)
			{
			int nLen = strMatch.Length;
			IAtom[] arr = Body.AllAtoms;
			int n = arr.Length;

			for (int t = 0; t < n; t++)
				{
				var atom = arr[t];
				if (atom.Typ != AtomTyp.TypData) continue;

				Data data = atom as Data;
				string str = data.Text;
				if (Text.IsEmpty(str)) continue;

				int p = str.IndexOf(strMatch);
				if (p < 0) continue;

				// Skips the whitespace after the match. If nothing is left in this text, the next
				// non-empty text atom is returned instead.
				int m = p + nLen;
				for (; m < str.Length; m++)
					{
					if (!char.IsWhiteSpace(str[m]))
						{
						break;
						}
					}

				if (m < str.Length)
					{
					// na stejném stringu, je text za matchem..
					return str.Substring(m).Trim();
					}

				// Pokud na aktuální proměnné, nic není, naskenuji prostě další texty
				t++;
				for (; t < n; t++)
					{
					atom = arr[t];
					if (atom.Typ != AtomTyp.TypData) continue;
					data = atom as Data;
					str = data.Text;
					if (Text.IsEmpty(str)) continue;
					return str.Trim();
					}
				}

			return null;
			}

		internal static void CheckPureText(string strText)
			{
			if (strText == null)
				return;

			// Values holding '<' or '>' are refused so that they cannot add markup. Null is
			// allowed.
			if (strText.IndexOf('<') >= 0 || strText.IndexOf('>') >= 0)
				throw new ExceptionMessage("Hodnota není čistý HTML text: " + strText);
			}

		/// <summary>
		/// Make_URL_Absolute
		/// </summary>
		/// <param name="strHRef"></param>
		/// <returns></returns>
		public string MakeURLAbsolute(string strHRef)
			{
			if (Text.IsEmpty(strHRef)) return strHRef;
			// Any href with a recognised protocol is already absolute and is returned unchanged.
			Path.ProtocolType e = Path.GetProtocolType(strHRef);
			if (e != default(Path.ProtocolType))
				return strHRef;

			// A query-only href such as "?p=2" is appended to the page URL with its own parameters
			// removed.
			if (strHRef.StartsWith("?"))
				strHRef = Path.GetURLWithoutParams(URL) + strHRef;
			else
				{
				string strBase = BaseDir;
				// On a localhost base, a root-relative href is joined directly onto the base
				// directory.
				if (strBase != null && strBase.Contains("//localhost:") && strHRef.StartsWith("/"))
					strHRef = Path.JoinPaths(strBase, strHRef);
				else
					strHRef = Path.CompleteURL(strHRef, strBase, Path.ProtocolType.HTTP);
				}
			return strHRef;
			}

		/// <summary>
		/// Make_URL_Absolute
		/// </summary>
		/// <param name="strHRef"></param>
		/// <param name="strBaseDir"></param>
		/// <returns></returns>
		public static string MakeURLAbsolute(string strHRef, string strBaseDir)
			{
			return Text.IsEmpty(strHRef)
				? strHRef
				: Path.CompleteURL(strHRef, strBaseDir, Path.ProtocolType.HTTP);
			}

		public bool IsURLInternal(string strURL)
			{
			string domainThis = Path.GetDomain2Rad(strURL);
			string domainRoot = Path.GetDomain2Rad(URL);

			return Path.PathsAreIdentical(domainThis, domainRoot);
			}

		/// <summary>
		/// Searches for a form element, which has a submit button that has supplied value. Wfe for example FindFormBySubmitButtonText("Hledej") to find the form that has search button on it. 
		/// </summary>
		/// <param name="strButtonText">Text values of the input type=submit button</param>
		/// <returns></returns>
		public Element FindFormBySubmitButtonText(string strButtonText)
			{
			Element elemFound = null;
			foreach (Element form in GetAllElementsOfType(k.form))
				{
				foreach (Element subInput in form.GetElements(k.input, k.type, k.submit))
					{
					string val = subInput[k.value];
					if (val == strButtonText)
						{
						// More than one form with a submit button of this value throws, so a
						// non-null result is unambiguous. Null means no match.
						if (elemFound != null)
							throw new ExceptionMessage("Více formů obsahuje submit button \"" + strButtonText + "\" na stránce " + URL);

						elemFound = form;
						break;
						}
					}
				}

			return elemFound;
			}

		public string GetMetaRefreshURL()
			{
			Element elemMetaRef = GetFirstElement(k.meta, "http-equiv", "refresh");
			if (elemMetaRef == null) return null;
			string content = elemMetaRef[k.content];

			// Only content of the exact form "delay;url=..." is accepted. Any other number of ';'
			// sections returns null.
			string[] arrStr = Text.SplitToSectionsStr(content, ';');
			if (arrStr.Length == 2)
				{
				string strUrlPart = arrStr[1];
				if (strUrlPart.ToLower().StartsWith("url"))
					{
					strUrlPart = strUrlPart.Substring(3).Trim();
					if (strUrlPart.StartsWith("="))
						{
						strUrlPart = strUrlPart.Substring(1);
						return strUrlPart.TrimQuotes();
						}
					}
				}

			return null;
			}

		/// <summary>
		/// Takes a function, and using it replaces all links in the document.
		/// </summary>
		/// <param name="fun"></param>
		/// <param name="obj"></param>
		public void TranslateURL(ITranslateURL fun, object obj) =>
			GetAllLinksInternal(true, out Link[] arrPages, out Link[] arrNonPages, out Link[] arrScripts, fun, obj);

		public Link[] GetAllPageLinks()
			{
			GetAllLinksInternal(false, out Link[] arrPages, out Link[] arrNonPages, out Link[] arrScripts, null, null);
			return arrPages;
			}

		public string[] GetAllLinks()
			{
			GetAllLinksInternal(false, out string[] arrPages, out string[] arrNonPages, out string[] arrScripts, null, null);
			Mnozina<string> mn = new Mnozina<string>();
			mn.AddRange(arrPages);
			mn.AddRange(arrNonPages);
			mn.AddRange(arrScripts);
			return mn.ToArray();
			}

		public void GetAllLinks(out string[] arrPages, out string[] arrNonPages, out string[] arrScripts) => GetAllLinksInternal(false, out arrPages, out arrNonPages, out arrScripts, null, null);
		public void GetAllLinks(out Link[] arrPages, out Link[] arrNonPages) => GetAllLinksInternal(false, out arrPages, out arrNonPages, out Link[] x, null, null);

		private void GetAllLinksInternal(bool bTranslate, out string[] arrPagesOut, out string[] arrNonPagesOut, out string[] arrScriptsOut, ITranslateURL fun, object obj)
			{
			GetAllLinksInternal(bTranslate, out Link[] arrPages, out Link[] arrNonPages, out Link[] arrScripts, fun, obj);

			Mnozina<string> mnPages = new Mnozina<string>();
			Mnozina<string> mnNonPages = new Mnozina<string>();
			Mnozina<string> mnScripts = new Mnozina<string>();

			foreach (Link link in arrPages) mnPages.Add(link.TgtURIFine);
			foreach (Link link in arrNonPages) mnNonPages.Add(link.TgtURIFine);
			foreach (Link link in arrScripts) mnScripts.Add(link.TgtURIFine);

			arrPagesOut = mnPages.ToArray();
			arrNonPagesOut = mnNonPages.ToArray();
			arrScriptsOut = mnScripts.ToArray();
			}

		private void GetAllLinksInternal(bool bTranslate, out Link[] arrPagesOut, out Link[] arrNonPagesOut, out Link[] arrScriptsOut, ITranslateURL fun, object obj)
			{
			List<Link> arrPages = new List<Link>();
			List<Link> arrNonPages = new List<Link>();
			List<Link> arrScripts = new List<Link>();

			// Translation first rewrites src and href, so the collection pass below records the
			// translated targets.
			if (bTranslate)
				{
				// nejprve v rámci všech Elementů
				foreach (Element elem in AllElements)
					{
					if (elem.SRC_Absolute != null)
						elem.SRC = fun.Translate(elem.SRC_Absolute, obj);
					if (elem.HREF_Absolute != null)
						elem.HREF = fun.Translate(elem.HREF_Absolute, obj);
					}
				}

			// potom se zkouší najít ve všech ostatních attributech, ne explicitně definovaných pro dané elementy
			foreach (Element elem in AllElements)
				{
				if (elem.SRC_Absolute != null)
					{
					switch (elem.TagName)
						{
						case k.frame:
						case k.iframe:
							arrPages.Add(new Link(URL, elem.SRC_Absolute, elem));
							break;
						default:
							arrNonPages.Add(new Link(URL, elem.SRC_Absolute, elem));
							break;
						}
					}

				if (elem.HREF_Absolute != null)
					{
					// href on <link rel=stylesheet> counts as a non-page resource. Every other
					// href counts as a page link.
					if (IsItStylesheet(elem))
						arrNonPages.Add(new Link(URL, elem.HREF_Absolute, elem));
					else
						arrPages.Add(new Link(URL, elem.HREF_Absolute, elem));
					}

				// 1
				string strBackground = elem[k.background];
				if (strBackground != null)
					{
					strBackground = Path.PurifyPath(strBackground);
					strBackground = MakeURLAbsolute(strBackground);
					if (bTranslate)
						elem[k.background] = fun.Translate(strBackground, obj);
					else
						arrPages.Add(new Link(URL, strBackground, elem));
					}

				// 2 meta
				if (elem.TagName == k.meta)
					{
					if (Text.ToLower(elem["http-equiv"]) == "refresh")
						{
						string content = elem[k.content];
						if (content != null)
							{
							// Matching "URL=" is case-sensitive here. In translate mode,
							// everything up to and including "URL=" is kept and the translated URL
							// replaces the rest.
							int nIndex = content.IndexOf("URL=");
							if (nIndex >= 0)
								{
								string strURL = content.Substring(nIndex + 4);
								strURL = MakeURLAbsolute(strURL);

								if (bTranslate)
									{
									strURL = fun.Translate(strURL, obj);
									// continuing to the first part of it
									string strFirstPart = content.Substring(0, nIndex + 4);
									strFirstPart = strFirstPart + strURL;
									elem[k.content] = strFirstPart;
									}
								else
									arrPages.Add(new Link(URL, strURL, elem));
								}
							}
						}
					}

				// 3 css
				foreach (string strPropName in Css.RuleSetInner.CouldContainURL)
					{
					string strCss = elem.Style[strPropName];
					if (strCss != null && strCss.ToLower() != "none" && strCss.ToLower().Trim().StartsWith("url"))
						{
						strCss = Path.PurifyPath(strCss);
						strCss = strCss.TrimQuotes();
						strCss = MakeURLAbsolute(strCss);
						if (bTranslate)
							elem.Style[strPropName] = "url('" + fun.Translate(strCss, obj) + "')";
						else
							arrNonPages.Add(new Link(URL, strCss, null));
						}
					}

				// 4 events
				// všechny možné events mají tvar OnXXXX (case insensitive), takže stačí prohledat tagy, které 
				// začínají na "on"
				foreach (string name in elem.AttributeNames)
					{
					// Event attributes all begin with "on". Names are compared as stored, with
					// case respected.
					if (name.StartsWith("on"))
						{
						string strScript = elem.GetAttribute(name);
						ScriptAnalyzer.AnalyzeScript(bTranslate, strScript, BaseDir, arrScripts, URL);
						}
					}

				// 5
				// a conten tu nějakého script tagu
				if (elem.TagName == k.script)
					{
					ScriptAnalyzer.AnalyzeScript(bTranslate, elem.InnerHTML, BaseDir, arrScripts, URL);
					}
				}

			arrPagesOut = arrPages.ToArray();
			arrNonPagesOut = arrNonPages.ToArray();
			arrScriptsOut = arrScripts.ToArray();
			}

		public byte[] GetHTMLByteData()
			{
			string strMem = OuterHTML;

			int nCodepage = UsedCodePage;
			// Zero means no code page was recorded while loading, for example after
			// LoadFromString, so the output falls back to UTF-8.
			if (nCodepage == 0)
				nCodepage = Encoding.UTF8.CodePage;

			// UTF-8 output always starts with a byte order mark; one already present as the first
			// character is not added again. An empty page gets no mark.
			if (nCodepage == Encoding.UTF8.CodePage)
				{
				// it has to have the byte order mark always
				// U+FEFF, encoded in UTF8 as EF BB BF
				if (strMem.Length > 0 && strMem[0] != '\ufeff')
					strMem = '\ufeff' + strMem;
				}
			
			Encoding encHtml = Encoding.GetEncoding(nCodepage);
			byte[] arr = encHtml.GetBytes(strMem);

			return arr;
			}

		// remove <base href="..">
		public void RemoveBaseElement()
			{
			Element[] arr = GetAllElementsOfType(k.@base);
			foreach (Element elem in arr)
				elem.Destroy();

			BaseDirDeleteCache();
			}

		#endregion Helpers

		private bool IsItStylesheet(Element elem)
			{
			switch (elem.TagName)
				{
				case k.link:
					string strRel = elem[k.rel];
					if (strRel.EqualsNoCase("stylesheet"))
						return true;
					break;
				}

			return false;
			}

		/// <summary>
		/// Remove the cached value of base dir
		/// </summary>
		internal void BaseDirDeleteCache()
			{
			BaseChecked = false;
			BaseDir_Internal = null;
			}

		public Element XPathGetFirstElement(string strPath) => XPathGetElements(strPath).FirstOrDefault();

		/// <summary>
		/// Perform ordinary XPath navigation on the top-level XML file. But it works on non-XML html pages, too.
		/// <example>Use
		/// <code>XPathGetElements("/channeldata/time");</code><br/>
		/// To get all &lt;time&gt; elements in the XML file
		/// &lt;channeldata&gt;&lt;time&gt; ....
		/// </example>
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns></returns>
		public Element[] XPathGetElements(string strPath)
			{
			string[] arrPaths = Text.SplitToSectionsStr(strPath, '/');

			// Najdu XML element, kterym by mel soubor vzdy zacinat
			if (ElemXML == null) throw new ExceptionMessage("XML soubor neobsahuje element <?xml version= ... ?> :: " + URL);
			// Path navigation starts below the <?xml ?> element and expects exactly one top-level
			// child under it.
			if (ElemXML.ChildAtoms.Length != 1) throw new ExceptionMessage("XML soubor má jiný počet hlavních elementů než jeden:\n" + URL);

			List<Element> arrChilds = new List<Element>() { ElemXML };
			List<Element> arrChilds2 = new List<Element>();

			// Each path section keeps only the children of the previous level whose tag name
			// matches without regard to case. For "/a/b", the sections are matched level by level
			// from the <?xml ?> element.
			for (int i = 0; i < arrPaths.Length; i++)
				{
				string strXPathSection = arrPaths[i];
				arrChilds2 = new List<Element>();
				foreach (Element elem in arrChilds)
					{
					foreach (Element child in elem.ChildAtoms.OfType<Element>())
						{
						if (child.TagName.EqualsNoCase(strXPathSection))
							arrChilds2.Add(child);
						}
					}

				arrChilds = arrChilds2;
				}

			// An empty path returns an empty array, not the <?xml ?> element, because the array
			// returned is only filled inside the loop.
			return arrChilds2.ToArray();
			}

		/// <summary>
		/// Change style=&lt;quot&gt;...&lt;/quot&gt; into style="..." since most of the MSO html pages use the bugy style
		/// </summary>
		/// <param name="strHTML"></param>
		/// <returns></returns>
		private string CorrectMso(string strHTML)
			{
			const string strMatch1 = "style=&quot;";
			const string strMatch2 = "&quot;";

			int n = strHTML.IndexOf(strMatch1);
			while (true)
				{
				if (n < 0) break;
				int n2 = strHTML.IndexOf(strMatch2, n + strMatch1.Length);
				int n3 = strHTML.IndexOf('>', n);
				if (n2 < 0 || n3 < 0) break;

				// Only a closing &quot; found before the next '>' is treated as the end of the
				// style value. Otherwise the text is left alone and the search moves on.
				if (n2 < n3)
					{
					const string sr1 = "style=\"";
					strHTML = strHTML.Remove(n, strMatch1.Length);
					strHTML = strHTML.Insert(n, sr1);
					// The opening match shrinks from 12 to 7 characters, so the closing position
					// moves back by 5 before it is replaced.
					n2 = n2 - strMatch1.Length + sr1.Length;
					strHTML = strHTML.Remove(n2, strMatch2.Length);
					strHTML = strHTML.Insert(n2, "\"");
					}

				// The search resumes behind the current position. After a replacement the text at
				// n no longer matches, so the loop always moves forward and ends.
				n = strHTML.IndexOf(strMatch1, n + strMatch1.Length);
				}

			return strHTML;
			}

		private Element[] GetAllStyleSheets()
			{
			Element[] arr = ElemHEAD?.GetElements("link", k.rel, k.stylesheet).ToArray() ?? null;
			return arr ?? new Element[0];
			}

		private string GetMetaKeywordsString()
			{
			string strRet = null;

			foreach (Element elem in GetElements("meta", "name", "keywords"))
				{
				string strVal = elem["Content"];
				// Values of several keywords meta tags are joined with ','. The result is null
				// when there are none.
				if (strRet != null) strRet += ",";
				strRet += strVal;
				}

			return strRet;
			}
		}
	}
