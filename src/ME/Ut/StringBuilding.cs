using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using ME.Ut;
using FentaNex.Security.Cryptography;
using FentaNex.IO;
using System.Web;

namespace ME.Ut
{
	/// <summary>
	/// Summary description for CompareSB.
	/// </summary>
	public class CompareSB : IComparer
	{
		public int Compare(object x, object y)
		{
			StringBuilder sbX = x as StringBuilder;
			StringBuilder sbY;
			if (sbX != null && (sbY = y as StringBuilder) != null)
				return Text.Compare(sbX, sbY);

			// jinak se to takto podivně obrací - kulturní nastavení. Já si ale ty klíče musím seřadit stejně jak je můžeme stříhnout na výpise:
			// Pozor, tento generický sorter je použit jako jediný pro StringBuilder a string obě v objektu
			// Objekty mají implementovány vlastní operatory porovnání StringBuildery a s jejich pomocí provádíme porovnání
			// v této funkci
			string strX = x.ToString();
			string strY = y.ToString();
			// Strings are compared with the arguments swapped, giving descending order, unlike the
			// StringBuilder case.
			return String.Compare(strY, strX);
		}
	}





	/// <summary>
	/// Summary description for Class1.
	/// </summary>
	public class ElementChr
	{
        /// <summary>
        /// One shared comparer instance is used by every element's attribute list.
        /// </summary>
        static private CompareSB CompSB { get; } = new CompareSB();

		public StringBuilder sbTagName = null;
		/// <summary>
		/// V arrAttrib će v této části se předpokládá, že atribut může být zapsán víceslovně (proč ne)
		/// proto je comparer replacován za jiný
		/// </summary>
		public SortedList arrAttribs = new SortedList(CompSB);
		public StringBuilder sbInnerHTML = null;
		public bool bHasTerminator = false;

		public StringBuilder InnerHTML
		{
			get
			{
                if (sbInnerHTML == null) 
					return sbInnerHTML;
                if (Text.IndexOf(sbInnerHTML,'&') < 0)  
					return sbInnerHTML;
                
				// úprava & speciálních znaků:
				StringBuilder s1 = Text.NewStringBuilder(sbInnerHTML);
				s1.Replace("&nbsp;", " ");
				// &amp; is decoded before the others, so "&amp;gt;" becomes ">".
				s1.Replace("&amp;", "&");
				s1.Replace("&lt;", "<");
				s1.Replace("&gt;", ">");
				s1.Replace("&quot;", "\"");
				s1.Replace("&aacute;", "á");
				s1.Replace("&eacute;", "é");
				s1.Replace("&iacute;", "í");
				s1.Replace("&oacute;", "ó");
				s1.Replace("&uacute;", "ú");
				s1.Replace("&yacute;", "ý");
				int POS = Text.IndexOf(s1,'&');
                if (POS >= 0)
                {
					int nEndPos = Text.IndexOf(s1,";",POS);
					if (nEndPos > POS && POS + 12 > nEndPos)
					{
					}
                }
                return s1;
			}
		}

		public StringBuilder ToHTML()
		{
            StringBuilder sbRes = new StringBuilder("");
			if (this.bHasTerminator)
			{
                sbRes.Append(ParserHtmlChr.CreateTag(this.sbTagName, this.arrAttribs, false));
                sbRes.Append(this.sbInnerHTML);
                sbRes.Append(ParserHtmlChr.CreateTerminatingTag(this.sbTagName));
			} 
			else
			{
                sbRes.Append(ParserHtmlChr.CreateTag(this.sbTagName, this.arrAttribs, true));
			}
			return sbRes;
		}

		public StringBuilder GetAttribute(string strName)
		{
			// Lookups go through CompareSB with a string key, so the comparison uses the
			// descending string path.
			return arrAttribs[strName.ToLower()] as StringBuilder;
		}

		public void SetAttribute(string strName, StringBuilder sbValue)
		{
			List.AddOrReplace(strName.ToLower(), sbValue, arrAttribs);
		}

		public void RemoveAttribute(string strName)
		{
			strName = Text.ToLower(strName);
			if (this.arrAttribs.ContainsKey(strName))
				this.arrAttribs.Remove(strName);
		}

		static public StringBuilder GetLastTagName(StringBuilder sbHTML)
		{
			if (Text.IsEmpty(sbHTML))    return null;		// nic není
			// nalezení poslední uzavírací značky v textu HTML:
			int POS = Text.LastIndexOf(sbHTML,'<');
			if (POS >= 0)
			{
				// zpracování zúžené části textu jako HTML:
				ParserHtmlChr ph = new ParserHtmlChr();
				ph.Init(Text.Substring(sbHTML,POS));
				ElementChr elem = new ElementChr();
				bool b;
				StringBuilder text;
				ph.GetNextElementOrText(out b, ref elem, out text);
				if (b)
				{
					return elem.sbTagName;
				}
			}
			// nic nebylo rozparsováno jako prvek HTML
			return null;
		}
	}
}
