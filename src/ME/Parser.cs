/*
 * Cursor-style helpers for scanning text: most take the data and a position, passed by ref when
 * the caller's cursor should move. The line helpers share GetNextLinePosition, and GetIntZaTextem
 * builds on GetInt32.
 */
using System;

using ME.Ut;

namespace ME
{
    // doc "Obecne funkce pro zpracovani webovej stranky."
	public class Parser
	{
        #region SkipWhiteSpaces
        // doc "This method skips white spaces and move cursor (nPos) to the first non white space."
        public static void SkipWhiteSpaces(string strData, ref int nPos)
		{
			while(nPos < strData.Length && Char.IsWhiteSpace(strData[nPos]))
			    nPos++;
		}
        #endregion
		
		#region FindWhiteSpace
		public static int FindWhiteSpace(string strData, int nPos)
		{
			while(nPos < strData.Length && !Char.IsWhiteSpace(strData[nPos]))
				nPos++;			
			
			return nPos;
		}
		#endregion

		#region GetThisLine
		/// <summary>
		/// The returned text keeps the terminator: for "ab\r\ncd" from 0 it returns "ab\r\n" and
		/// moves nPos to 4.
		/// </summary>
		public static string GetThisLine(string strData, ref int nPos)
		{
			int nOrigPos = nPos;
			nPos = GetNextLinePosition(strData, nPos);
			
			return strData.Substring(nOrigPos, nPos - nOrigPos);
		}
		#endregion
		
		#region SkipThisLine
		public static void SkipThisLine(string strData, ref int nPos)
		{			
			nPos = GetNextLinePosition(strData, nPos);			
		}
		#endregion

		#region GetNextLinePosition
		/// <summary>
		/// \r\n, a lone \r and a lone \n each end one line; the result is the index just past the
		/// terminator, or the length if none follows.
		/// </summary>
		public static int GetNextLinePosition(string strData, int nPos)
		{
			int nLen = strData.Length;
			
			while(nPos < nLen)
			{
				char ch = strData[nPos];
				switch(ch)
				{
					case '\r':
						if (nPos + 1 < nLen && strData[nPos + 1] == '\n')
							nPos++;
						
						nPos++;
						return nPos;
						
					case '\n':
						nPos++;
						return nPos;
						
					default:
						nPos++;
						break;
				}
			}
			
			return nPos;
		}
		#endregion
		
		#region GetIntZaTextem
		/// <summary>
		/// Reads the number after the first occurrence of strMatch, e.g. "Total pages: 42" with
		/// "pages:" gives 42; with no match it returns nDefault.
		/// </summary>
		public static int GetIntZaTextem(string strData, string strMatch, int nDefault)
		{
			int nNumberPos = strData.IndexOf(strMatch);
			if (nNumberPos > 0)
			{
				nNumberPos += strMatch.Length;
				return GetInt32(strData, ref nNumberPos, nDefault);
			}
			else
				return nDefault;
		}
		#endregion
		
		#region GetInt
		/// <summary>
		/// Only an unsigned digit run counts; nPos moves past leading whitespace but stays on the
		/// first digit. No digits gives nDefault, and a run beyond int range makes int.Parse throw.
		/// </summary>
		public static int GetInt32(string strData, ref int nPos, int nDefault)
		{
			SkipWhiteSpaces(strData, ref nPos);
			int nEnd = nPos;
			for(; nEnd < strData.Length; nEnd++)
			{
				if (!Char.IsDigit(strData[nEnd]))
					break;
			}
			
			if (nEnd == nPos)
				return nDefault;
			else
			{
				string strNum = strData.Substring(nPos, nEnd - nPos);
				return int.Parse(strNum);
			}
		}
		#endregion
		
		#region GetThisWord
		public static string GetThisWord(string strData, ref int nPos)
		{
			int nLen = strData.Length;
			int nNextPos = nPos;
			for(; nNextPos < nLen; nNextPos++)
			{
				if (Char.IsWhiteSpace(strData[nNextPos]))
					break;
			}
			
			string strRet = strData.Substring(nPos, nNextPos - nPos);
			nPos = nNextPos;
			return strRet;
		}
		#endregion

        #region GetThisURL
        public static string GetThisURL(string strData, ref int nPos)
        {
            string strUrl;
            // The url( prefix matches in any case; "url('a.png') x" hands the text between the
            // parentheses to Text.TrimQuotes and leaves nPos after ')'. Otherwise the token runs
            // to the next whitespace.
            if (strData.Length > nPos + 5 && strData.Substring(nPos, 4).ToLower() == "url(")
            {
                int nOrigPos = nPos;
                int nNextPos = strData.IndexOf(')', nPos);
                if (nNextPos < 0)
                {
                    nPos = strData.Length;
                    return "";
                }
                strUrl = strData.Substring(nOrigPos + 4, nNextPos - nOrigPos - 4);
                nPos = nNextPos + 1;
            }
            else
            {
                int nNextPos = FindWhiteSpace(strData, nPos);
                strUrl = strData.Substring(nPos, nNextPos - nPos);
                nPos = nNextPos;
            }


            strUrl = Text.TrimQuotes(strUrl);
            return strUrl;
        }
        #endregion
    }
}
