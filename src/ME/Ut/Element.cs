using System;
using System.Collections.Generic;
using System.Collections;
using ME.Ut;

namespace ME.Ut
{
	/// <summary>
	/// Summary description for Class1.
	/// </summary>
	public class Element
	{
		public string strTagName = null;
		public SortedList arrAttribs = new SortedList();
		public string strInnerHTML = null;
		public bool bHasTerminator = false;

		public Element()
		{
		}

		public string InnerHTML
		{
			get
			{
				// Entities are decoded in a local copy, so the field keeps the markup that ToHTML
				// writes.
				if (this.strInnerHTML == null)   return this.strInnerHTML;
				if (this.strInnerHTML.IndexOf('&') < 0)   return this.strInnerHTML;
				// úprava & speciálních znaků:
				string strInnerHTML = this.strInnerHTML;
				strInnerHTML = strInnerHTML.Replace("&nbsp;", " ");
				// &amp; is decoded before &lt; and the rest, so "&amp;lt;" ends up as "<" rather
				// than "&lt;".
				strInnerHTML = strInnerHTML.Replace("&amp;", "&");
				strInnerHTML = strInnerHTML.Replace("&lt;", "<");
				strInnerHTML = strInnerHTML.Replace("&gt;", ">");
				strInnerHTML = strInnerHTML.Replace("&quot;", "\"");
				strInnerHTML = strInnerHTML.Replace("&aacute;", "á");
				strInnerHTML = strInnerHTML.Replace("&eacute;", "é");
				strInnerHTML = strInnerHTML.Replace("&iacute;", "í");
				strInnerHTML = strInnerHTML.Replace("&oacute;", "ó");
				strInnerHTML = strInnerHTML.Replace("&uacute;", "ú");
				strInnerHTML = strInnerHTML.Replace("&yacute;", "ý");
				int nPos = strInnerHTML.IndexOf('&');
                if (nPos >= 0)
                {
					int nEndPos = strInnerHTML.IndexOf(';', nPos);
					if (nEndPos > nPos && nPos + 12 > nEndPos)
					{
					}
                }
                return strInnerHTML;
			}
		}

		public string GetStyleAttribute(string strName)
		{
			// Only the style attribute is searched; returns null when the element has none.
			string strStyle = arrAttribs["style"] as string;
			return strStyle == null ? null : ParserCss.GetStyleValue(strStyle, strName);
		}

		public string ToHTML()
		{
			string strRes = "";
			if (this.bHasTerminator)
			{
				strRes += ParserHtml.CreateTag(this.strTagName, this.arrAttribs, false);
				strRes += this.strInnerHTML;
				strRes += ParserHtml.CreateTerminatingTag(this.strTagName);
			} 
			else
			{
				strRes += ParserHtml.CreateTag(this.strTagName, this.arrAttribs, true);
			}
			return strRes;
		}

		public string GetAttribute(string strName)
		{
			// Names are lowered on access, matching the lower-case keys the parser stores.
			return arrAttribs[strName.ToLower()] as string;
		}

		public void SetAttribute(string strName, string strValue)
		{
			List.AddOrReplace(strName.ToLower(), strValue, arrAttribs);
		}

		public void RemoveAttribute(string strName)
		{
			strName = Text.ToLower(strName);
			if (this.arrAttribs.ContainsKey(strName))
				this.arrAttribs.Remove(strName);
		}

		static public bool ShallWriteCRLFForTagName(string strTagName)
		{
			switch (strTagName.ToLower())
			{
				case "img":		return false;
			}
			return true;
		}

		static public bool ShallWriteCRLFBeyondHTML(string strHTML)
		{
			// An empty string also counts as ending a line.
			char chLast = Text.GetLastChar(strHTML);
			switch (chLast)
			{
				case '\0':
				case '\n':		return true;
			}
			return false;
		}

		/// <summary>
		/// Vrací jméno poslední uzavřené značky v použitém textu
		/// </summary>
		static public string GetLastTagName(string strHTML)
		{
			// Parses only from the last '<'; if that is a closing tag the returned name begins
			// with '/'.
			if (Text.IsEmpty(strHTML))    return null;		// nic není
			// nalezení poslední uzavírací značky v textu HTML:
			int nPos = strHTML.LastIndexOf('<');
			if (nPos >= 0)
			{
				// zpracování zúžené části textu jako HTML:
				ParserHtml ph = new ParserHtml();
				ph.Init(strHTML.Substring(nPos));
				Element elem = new Element();
				bool b;
				string text;
				ph.GetNextElementOrText(out b, ref elem, out text);
				if (b)
				{
					return elem.strTagName;
				}
			}
			// nic nebylo rozparsováno jako prvek HTML
			return null;
		}
	}
}
