using ME.Html;

namespace ME.Ut
{
	public partial class ParserCss
	{
		/// <summary>
		/// Přečte z hodnoty atributu style další deklaraci od pozice nPos: do param dá jméno
		/// a hodnotu (oříznuté, jako části stcStyle) a nPos posune za ni. Deklarace bez dvojtečky
		/// nebo bez jména přeskočí. Vrací false, když už žádná deklarace není.
		/// </summary>
		public static bool ParseNextCssAttribute(StringContent stcStyle, ref Parameter param, ref int nPos)
		{
			while (nPos < stcStyle.Length)
			{
				int nStart = nPos;
				int nColon = -1;
				char chQuote = '\0';
				int nDepth = 0;
				while (nPos < stcStyle.Length)
				{
					char ch = stcStyle[nPos];
					if (chQuote != '\0')
					{
						if (ch == chQuote) chQuote = '\0';
					}
					else if (ch == '"' || ch == '\'') chQuote = ch;
					else if (ch == '(') nDepth++;
					else if (ch == ')') { if (nDepth > 0) nDepth--; }
					else if (nDepth == 0 && ch == ';') break;
					else if (nDepth == 0 && ch == ':' && nColon < 0) nColon = nPos;
					nPos++;
				}
				int nEnd = nPos;
				if (nPos < stcStyle.Length) nPos++; // za středník
				if (nColon < 0) continue;

				StringContent stcName = stcStyle.Substring(nStart, nColon - nStart);
				stcName.Trim();
				if (stcName.Length == 0) continue;
				StringContent stcValue = stcStyle.Substring(nColon + 1, nEnd - nColon - 1);
				stcValue.Trim();

				if (param == null) param = new Parameter();
				param.Name = stcName;
				param.Value = stcValue;
				return true;
			}
			return false;
		}
	}
}
