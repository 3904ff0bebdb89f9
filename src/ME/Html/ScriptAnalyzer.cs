/*
 * Scans script text line by line for quoted string literals and keeps those whose final extension
 * marks a page, image, script or Flash file. AnalyzeScript works on plain strings and, when
 * bTranslate is false, turns each hit into a Link from the source URL. GetLiteralPathsFromScript
 * works on StringContent views and returns the matching literals themselves. Both depend on the
 * two GetStringLiterals overloads, which scan in the same way.
 */
using System;
using System.Collections.Generic;
using ME.Ut;

namespace ME.Html;

public class ScriptAnalyzer
{
    /// <summary>
    /// The class offers only static methods.
    /// </summary>
    private ScriptAnalyzer()
    {
    }

    /// <summary>
    /// Appends to arrLinks rather than returning a result, so the list must be non-null. With
    /// bTranslate true, matches are still found and resolved, but nothing is recorded.
    /// </summary>
    public static void AnalyzeScript(bool bTranslate, string strScript, string strBaseDir, List<Link> arrLinks, string strSrcURL)
    {
        string[] arrLines;

        arrLines = ME.Ut.Text.SplitToLines(strScript);
        foreach (string strLine in arrLines)
        {
            var arrStrings = GetStringLiterals(strLine);
            foreach (string strStr in arrStrings)
            {
                // The extension runs from the last dot to the end and is lowercased.
                // "img/Logo.PNG" gives ".png" and is kept, while "a.js?v=2" gives ".js?v=2" and is
                // skipped. Literals with no dot are skipped.
                var nIdx = strStr.LastIndexOf('.');
                if (nIdx < 0)
                    continue;

                var strExt = strStr.Substring(nIdx).ToLower();
                switch (strExt)
                {
                    case ".html":
                    case ".htm":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                    case ".bmp":
                    case ".js":
                    case ".swf":
                        break;
                    default:
                        continue;
                }

                // Each accepted literal is passed with strBaseDir to Doc.MakeURLAbsolute before
                // its Link is made.
                string strDst = Doc.MakeURLAbsolute(strStr, strBaseDir);
                if (!bTranslate)
                {
                    arrLinks.Add(new Link(strSrcURL, strDst, null));
                }
            }
        }
    }

    /// <summary>
    /// Returns the matching literals unchanged, not resolved URLs, and an empty array when nothing
    /// matches.
    /// </summary>
    public static StringContent[] GetLiteralPathsFromScript(StringContent stcScript)
    {
        List<StringContent> arr;

        arr = new();

        var arrLines = ME.Ut.Text.SplitToLines(stcScript);
        foreach (StringContent isLine in arrLines)
        {
            StringContent[] arrStrings = GetStringLiterals(isLine);
            foreach (StringContent isStr in arrStrings)
            {
                var nIdx = isStr.LastIndexOf('.');
                if (nIdx < 0)
                    continue;

                // Applies the same extension test as AnalyzeScript, made on the literal's Value.
                var strExt = isStr.Substring(nIdx).Value.ToLower();
                switch (strExt)
                {
                    case ".html":
                    case ".htm":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                    case ".bmp":
                    case ".js":
                    case ".swf":
                        break;
                    default:
                        continue;
                }

                arr.Add(isStr);
            }
        }

        return arr.ToArray();
    }

    /// <summary>
    /// Each literal runs from a ' or " to the next occurrence of that same character. A literal
    /// that itself contains a quote is added whole and then scanned again. For x = "a 'b.js' c" the
    /// result is ["a 'b.js' c", "b.js"], and only the inner one passes the extension test, since
    /// the outer one's last dot gives ".js' c". An opening quote with no partner ends the scan of
    /// the line.
    /// </summary>
    private static StringContent[] GetStringLiterals(StringContent stcLine)
    {
        List<StringContent> arr;
        arr = new List<StringContent>();

        var nLen = stcLine.Length;
        var nPos = 0;
        while (nPos < nLen)
        {

            while (nPos < nLen && stcLine[nPos] != '\'' && stcLine[nPos] != '"')
                nPos += 1;

            if (nPos >= nLen)
                break;

            // Searches for the quote character that opened the literal, so a " inside a '...'
            // literal does not end it.
            var nIdx = stcLine.IndexOf(stcLine[nPos], nPos + 1);
            if (nIdx < 0)
                break;

            var isStr = stcLine.Substring(nPos + 1, nIdx - nPos - 1);
            arr.Add(isStr);
            if (isStr.CountChars('\'') > 0 || isStr.CountChars('"') > 0)
            {
                var arr2 = GetStringLiterals(isStr);
                foreach (StringContent isStr2 in arr2)
                    arr.Add(isStr2);
            }
            // Resumes after the closing quote, so the quote that closed one literal never opens
            // the next.
            nPos = nIdx + 1;
        }

        return arr.ToArray();
    }

    /// <summary>
    /// This is the string twin of the StringContent overload above. Keep the two in step when
    /// changing the scan rules.
    /// </summary>
    private static List<string> GetStringLiterals(string strLine)
    {
        List<string> arr;

        arr = new();

        var nLen = strLine.Length;
        var nPos = 0;
        while (nPos < nLen)
        {
            while (nPos < nLen && strLine[nPos] != '\'' && strLine[nPos] != '"')
                nPos += 1;

            if (nPos >= nLen)
                break;

            var nIdx = strLine.IndexOf(strLine[nPos], nPos + 1);
            if (nIdx < 0)
                break;

            var strStr = strLine.Substring(nPos + 1, nIdx - nPos - 1);
            arr.Add(strStr);
            if (ME.Ut.Text.CountChars(strStr, '\'') > 0 || ME.Ut.Text.CountChars(strStr, '"') > 0)
            {
                var arr2 = GetStringLiterals(strStr);
                arr.AddRange(arr2);
            }

            nPos = nIdx + 1;
        }

        return arr;
    }
}
