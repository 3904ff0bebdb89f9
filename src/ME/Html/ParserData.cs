using System;
using System.Collections;
using FentaNex.Sys;

using ME.Html;

namespace ME.Html
{
	#region Class ParserData
	/// <summary>
	/// Nese informace pri extrahovani linku z HTML
	/// </summary>
	public class ParserData
	{
		private string strURL, strBaseURL;
		private StringContent stcPageTitle = new StringContent();
		private Parameter param = new Parameter();
		private Parameter paramCss = new Parameter();

		#region .::. Properties .::.

		/// <summary>
		/// Relativní adresa pro získání absolutní.
		/// </summary>
		public string URL { get { return strURL; } set { strURL = value; } }
		/// <summary>
		/// Base adresa potřebná pro relativní adresy
		/// </summary>
		public string BaseURL { get { return strBaseURL; } set { strBaseURL = FentaNex.IO.Path.GetDirectoryName(value); } }
		/// <summary>
		/// Titulek HTML stránky.
		/// </summary>
		public StringContent PageTitle { get { return stcPageTitle; } set { stcPageTitle = value; } }
		/// <summary>
		/// Atributy z HTML.
		/// </summary>
		public Parameter Param { get { return param; } set { param = value; } }
		/// <summary>
		/// Atributy získané z parserace CSS.
		/// </summary>
		public Parameter ParamCSS { get { return paramCss; } set { paramCss = value; } }
		/// <summary>
		/// Získá všechny odkazy které smerují jinam než jsou soubory na webu, tedy odkazy do galerie apod.
		/// </summary>
		public Link[] ArrPages
		{
			get
			{
				return ListPages.ToArray(typeof(Link)) as Link[];
			}
		}
		/// <summary>
		/// Získá všechny odkazy na soubory na webu (gif, jpeg, css, ...).
		/// </summary>
		public Link[] ArrNonPages
		{
			get
			{
				return ListNonPages.ToArray(typeof(Link)) as Link[];
			}
		}
		/// <summary>
		/// Získá odkazy objevené v JavaScriptu.
		/// </summary>
		public Link[] ArrScripts
		{
			get
			{
				return ListScripts.ToArray(typeof(Link)) as Link[];
			}
		}

		/// <summary>
		/// Sledovaný odkaz, kam se cpou text.
		/// </summary>
		public Link CurrentLink
		{
			get
			{
				return linkCurrent;
			}
		}
		#endregion
		#region .::. Fields .::.

		#region .::. Arrays .::.

		private ArrayList ListPages = new ArrayList();

		private ArrayList ListNonPages = new ArrayList();

		private ArrayList ListScripts = new ArrayList();
		#endregion

		private Link linkCurrent = null;

		private ArrayList ArrLinkTexts = new ArrayList();
		#endregion

		#region .::. Constructors & Destructors .::.

		/// <summary>
		/// Pokud HTML meta nasleduje vykytnutá absolutní URL, může to pomotci.
		/// </summary>
		public ParserData()
		{
			URL = null;
			BaseURL = null;
		}

		/// <summary>
		/// Nastaví novou relativní adresu a stejnou base adresu.
		/// </summary>
		/// <param name="strURL">Relativní adresa.</param>
		public ParserData(string strURL)
		{
			URL = strURL;
			BaseURL = strURL;
		}
		#endregion

		#region .::. Void .::.

		/// <summary>
		/// Nastaví link do kterého se máji cpát texty odkazů
		/// </summary>
		/// <param name="link">aktualní</param>
		public void SetCurrentLink(Link link)
		{
			// The texts collected for the previous anchor are joined and trimmed into its Text
			// before the new link replaces it.
			if (linkCurrent != null)
			{
				string strText = "";
				foreach (StringContent stcText in ArrLinkTexts)
					strText += stcText.Value;
				linkCurrent.Text = strText.Trim();
			}
			linkCurrent = link;
			ArrLinkTexts.Clear();
		}

		public void AddText(StringContent stcText)
		{
			if (linkCurrent != null)
				ArrLinkTexts.Add(stcText);
		}

		public void BreakCurrentText()
		{
			if (linkCurrent != null && ArrLinkTexts.Count > 0)
			{
				StringContent stcLastText = (StringContent)ArrLinkTexts[ArrLinkTexts.Count - 1];
				// A space is added only when the last piece does not already end in whitespace, so
				// a word-breaking tag never leaves two spaces. An empty piece would throw here.
				if (!Char.IsWhiteSpace(stcLastText.Value[stcLastText.Value.Length - 1]))
					ArrLinkTexts.Add(new StringContent(" "));
			}
		}

		/// <summary>
		/// Přidá odkaz na stránku do pole odkazů stránek
		/// </summary>
		/// <param name="stcLink">Absolutní odkaz adresa</param>
		/// <param name="bIsItAnchor">True pokud je to odkaz</param>
		public void AddPageLink(StringContent stcLink, bool bIsItAnchor)
		{
			AddLink(stcLink, ListPages, bIsItAnchor);
		}

		/// <summary>
		/// Přidá odkaz na stránku do pole odkazů na soubory
		/// </summary>
		/// <param name="stcLink">Absolutní odkaz adresa</param>
		public void AddNonPageLink(StringContent stcLink)
		{
			AddLink(stcLink, ListNonPages, false);
		}

		/// <summary>
		/// Přidá odkaz na stránku do pole nalezených v JavaScriptu
		/// </summary>
		/// <param name="stcLink">Absolutní odkaz adresa</param>
		public void AddScriptLink(StringContent stcLink)
		{
			AddLink(stcLink, ListScripts, false);
		}

		public string GetAbsolute(StringContent stcPath)
		{
			// An empty or '#'-only path is returned as is, without being resolved against the
			// base.
			if (stcPath.Length <= 0)
				return stcPath.Value; //ANO, take se vyskytuji !
			else if (stcPath[0] == '#')
				return stcPath.Value;
			else
			{
				return FentaNex.IO.Path.CompleteURL(stcPath.Value, BaseURL, FentaNex.IO.Path.ProtocolType.HTTP);
			}
		}

		#region .::. Internal .::.
		private void AddLink(StringContent stcLink, ArrayList arrList, bool bIsItAnchor)
		{
			// Mailto links are never recorded. Javascript links are kept only when they match the
			// showImage wrapper, and then the path inside is resolved.
			if (stcLink.StartsWithNoCase("mailto:"))
				return;

			string strAbsolutePath = null;
			if (stcLink.StartsWithNoCase("javascript:"))
			{
				string strLink = stcLink.Value;
				const string strJSbegin = "javascript:showImage('foto=";
				const string strJSend = "');";
				if (strLink.StartsWith(strJSbegin) && strLink.EndsWith(strJSend))
				{
					strLink = Ut.Text.ParseStringBetween(strLink, strJSbegin, strJSend);
					strAbsolutePath = FentaNex.IO.Path.CompleteURL(strLink, BaseURL, FentaNex.IO.Path.ProtocolType.HTTP);
				}
				else
					return;
			}

			if (strAbsolutePath == null)
				strAbsolutePath = GetAbsolute(stcLink);

			Link linkCurrent = new Link(URL, strAbsolutePath, stcLink);

			arrList.Add(linkCurrent);
			// Only anchors become the current link, which collects the text that follows.
			if (bIsItAnchor)
				SetCurrentLink(linkCurrent);
		}
		#endregion
		#endregion
	}

	#endregion
}
