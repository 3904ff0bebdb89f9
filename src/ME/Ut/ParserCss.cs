using System;
using System.Collections.Generic;
using System.Text;
using FentaNex.Collections.Generic;

namespace ME.Ut
{
	/// <summary>
	/// Čtení těla pravidla CSS ("jméno: hodnota; jméno2: hodnota2"), např. atributu style.
	/// Středník nebo dvojtečka v uvozovkách či v závorkách (url(data:...;base64,...)) dělí nic.
	/// </summary>
	public partial class ParserCss
	{
		private ParserCss() {}

		/// <summary>
		/// Vlastnosti v pořadí zápisu; jména jak jsou zapsaná (oříznutá), hodnoty oříznuté.
		/// Deklarace bez dvojtečky nebo bez jména se vynechá, pozdější stejné jméno přepíše dřívější.
		/// </summary>
		public static SafeDictionary<string, string> GetPropsFromStatBody(string strBody)
		{
			SafeDictionary<string, string> arrProps = new SafeDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (KeyValuePair<string, string> prop in GetPropList(strBody))
				arrProps[prop.Key] = prop.Value;
			return arrProps;
		}

		/// <summary>
		/// Hodnota vlastnosti strName (bez ohledu na velikost písmen) nebo null.
		/// </summary>
		public static string GetStyleValue(string strStyle, string strName)
		{
			string strValue = null;
			foreach (KeyValuePair<string, string> prop in GetPropList(strStyle))
				if (string.Equals(prop.Key, strName, StringComparison.OrdinalIgnoreCase))
					strValue = prop.Value;
			return strValue;
		}

		internal static List<KeyValuePair<string, string>> GetPropList(string strBody)
		{
			List<KeyValuePair<string, string>> arrProps = new List<KeyValuePair<string, string>>();
			if (strBody == null) return arrProps;
			foreach (string strDecl in SplitOutside(strBody, ';'))
			{
				int nColon = IndexOfOutside(strDecl, ':');
				if (nColon < 0) continue;
				string strName = strDecl.Substring(0, nColon).Trim();
				if (strName.Length == 0) continue;
				arrProps.Add(new KeyValuePair<string, string>(strName, strDecl.Substring(nColon + 1).Trim()));
			}
			return arrProps;
		}

		private static List<string> SplitOutside(string strText, char chDelim)
		{
			List<string> arr = new List<string>();
			int nStart = 0;
			int nPos;
			while ((nPos = IndexOfOutside(strText, chDelim, nStart)) >= 0)
			{
				arr.Add(strText.Substring(nStart, nPos - nStart));
				nStart = nPos + 1;
			}
			arr.Add(strText.Substring(nStart));
			return arr;
		}

		private static int IndexOfOutside(string strText, char chFind, int nStart = 0)
		{
			char chQuote = '\0';
			int nDepth = 0;
			for (int i = nStart; i < strText.Length; i++)
			{
				char ch = strText[i];
				if (chQuote != '\0')
				{
					if (ch == chQuote) chQuote = '\0';
				}
				else if (ch == '"' || ch == '\'') chQuote = ch;
				else if (ch == '(') nDepth++;
				else if (ch == ')') { if (nDepth > 0) nDepth--; }
				else if (ch == chFind && nDepth == 0) return i;
			}
			return -1;
		}
	}
}
