using System;
using System.Collections.Generic;
using System.Text;

namespace ME.JavaScript
{
    /// <summary>
    /// Reads a call written in a page's script, e.g. the onclick "ShowImage('/img/a.jpg', 800, 600)"
    /// of an enlargeable image (Images.IsShowImage).
    /// </summary>
    public class Parser
    {
        private string strData = "";
        private int nPos;

        public void Init(string strData)
        {
            this.strData = strData ?? "";
            this.nPos = 0;
        }

        /// <summary>
        /// The function name and its arguments (quoted ones without their quotes, the rest trimmed).
        /// False when the text is no complete call; listArguments then holds the arguments read so far.
        /// </summary>
        public bool ParseFunctionHeader(out string strFunctionName, out List<string> listArguments)
        {
            listArguments = new List<string>();
            ME.Parser.SkipWhiteSpaces(strData, ref nPos);
            int nStart = nPos;
            while (nPos < strData.Length && (Char.IsLetterOrDigit(strData[nPos]) || strData[nPos] == '_' || strData[nPos] == '$' || strData[nPos] == '.'))
                nPos++;
            strFunctionName = strData.Substring(nStart, nPos - nStart);
            ME.Parser.SkipWhiteSpaces(strData, ref nPos);
            if (strFunctionName.Length == 0 || nPos >= strData.Length || strData[nPos] != '(')
                return false;
            nPos++;

            StringBuilder sb = new StringBuilder();
            bool bQuoted = false;
            while (nPos < strData.Length)
            {
                char c = strData[nPos++];
                if (c == '\'' || c == '"')
                {
                    int nEnd = strData.IndexOf(c, nPos);
                    if (nEnd < 0)
                        return false;
                    sb.Append(strData, nPos, nEnd - nPos);
                    nPos = nEnd + 1;
                    bQuoted = true;
                }
                else if (c == ',' || c == ')')
                {
                    string strArg = bQuoted ? sb.ToString() : sb.ToString().Trim();
                    if (c == ',' || strArg.Length > 0 || listArguments.Count > 0)
                        listArguments.Add(strArg);
                    sb.Clear();
                    bQuoted = false;
                    if (c == ')')
                        return true;
                }
                else if (!bQuoted)
                    sb.Append(c);
            }
            return false;
        }
    }
}
