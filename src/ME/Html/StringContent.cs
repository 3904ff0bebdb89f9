/*
 * Represents text as a window (start, length) over a shared char array, so substrings and trims
 * move offsets instead of copying characters. Value builds the string for the window only when
 * asked and can decode HTML entities through Parser.ReplaceEntities. It caches the result until a
 * trim or a change of ReplaceEntities clears it. Every index that members take or return is
 * relative to the window's start. Being a struct, each copy trims independently of the one it came
 * from.
 */
using System;
using System.Diagnostics;
using ME.Ut;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.Html;

[DebuggerDisplay("{DebugText}")]
public struct StringContent
{
    #region Konstruktory

    /// <summary>
    /// A null string gives a view with no base array. Value is then null and Length is 0;
    /// CountChars gives 0, and LastIndexOf and IndexOfNoCase give -1.
    /// </summary>
    public StringContent(string? strNew)
    {
        if (strNew == null)
        {
            arrBase = null;
            nStart = 0;
            nLength = 0;
            strCache = null;
            bReplaceEntities = false;
        }
        else
        {
            arrBase = strNew.ToCharArray();
            nStart = 0;
            nLength = arrBase.Length;
            strCache = null;
            bReplaceEntities = false;
        }
    }

    /// <summary>
    /// Wraps the caller's array itself without copying it.
    /// </summary>
    public StringContent(char[] arrBase)
    {
        this.arrBase = arrBase;
        nStart = 0;
        nLength = arrBase.Length;
        strCache = null;
        bReplaceEntities = false;
    }

    /// <summary>
    /// Example: over "abcdef" with start 2 and length 3, the view is "cde". The caller must keep
    /// start and length inside the array.
    /// </summary>
    public StringContent(char[] arrBase, int nStart, int nLength)
    {
        this.arrBase = arrBase;
        this.nStart = nStart;
        this.nLength = nLength;
        strCache = null;
        bReplaceEntities = false;
    }

    #endregion

    private char[]? arrBase;
    private int nStart;
    private int nLength;
    /// <summary>
    /// Holds the string built by Value. Any change to the window or to the entity flag must set it
    /// back to null.
    /// </summary>
    private string? strCache;
    private bool bReplaceEntities;

    #region Operátory

    private string DebugText
    {
        get
        {
            if (Value.IsNotEmptyTrim())
                return Value;
            else
                return GetType().FullName;
        }
    }

    public char[]? Base
    {
        get { return arrBase; }
    }

    /// <summary>
    /// The string is built once from the window. The entity flag is applied at build time, so the
    /// cached text is already decoded when ReplaceEntities is on.
    /// </summary>
    public string? Value
    {
        get
        {
            if (strCache is null)
            {
                if (arrBase is null)
                    return null;

                strCache = new string(arrBase, nStart, nLength);

                if (bReplaceEntities)
                    strCache = Parser.ReplaceEntities(strCache);
            }

            return strCache;
        }  // get
    }

    public int Start
    {
        get { return nStart; }
    }

    public int Length
    {
        get { return nLength; }
    }

    public int End
    {
        // Gives the base-array position just past the last character, for example 5 for start 2
        // and length 3.
        get { return nStart + nLength; }
    }

    public bool ReplaceEntities
    {
        get { return bReplaceEntities; }
        set
        {
            // Clears the cache only when the flag actually changes, because the cached text
            // depends on it.
            if (bReplaceEntities != value)
                strCache = null;
            bReplaceEntities = value;
        }
    }

    public char this[int nIdx]
    {
        get
        {
            // The index is relative to the window. For "cde" at start 2, this[0] reads base[2].
            if (nIdx < 0 || nIdx >= nLength)
                throw new ExceptionMessage("StringContent[int]: Index je mimo rozsah");

            return arrBase![nStart + nIdx];
        }
    }

    /// <summary>
    /// Reads base[start] without checking Length. Trim and TrimQuotes test Length before using it.
    /// </summary>
    public char FirstChar
    {
        get { return arrBase![nStart]; }
    }

    public char LastChar
    {
        get { return arrBase![nStart + nLength - 1]; }
    }

    public static explicit operator string(StringContent cont)
    {
        return cont.Value!;
    }

    #endregion

    public int CountChars(char c)
    {
        if (arrBase is null)
            return 0;

        var nCount = 0;
        for (var n = 0; n < nLength; n++)
        {
            if (this[n] == c)
                nCount += 1;
        }

        return nCount;
    }

    public int LastIndexOf(char c)
    {
        if (arrBase is null)
            return -1;

        var nPos = nLength - 1;
        while (nPos >= 0)
        {
            if (this[nPos] == c)
                return nPos;

            nPos -= 1;
        }

        return -1;
    }

    /// <summary>
    /// The new view shares the base array and the entity flag but starts with no cache. An nI equal
    /// to Length gives an empty view. For "cde", Substring(1) is "de" at start 3.
    /// </summary>
    public StringContent Substring(int nI)
    {
        if (nI > nLength)
            throw new ExceptionMessage("StringContent.Substring(int): Index je mimo rozsah");

        StringContent isc;
        isc.arrBase = arrBase;
        isc.nStart = nStart + nI;
        isc.nLength = nLength - nI;
        isc.strCache = null;
        isc.bReplaceEntities = bReplaceEntities;

        return isc;
    }

    /// <summary>
    /// Moves start forward and shortens length past whitespace as judged by
    /// Parser.IsHtmlWhiteSpace, leaving the array untouched. An all-whitespace view ends with
    /// length 0.
    /// </summary>
    public void Trim()
    {
        while (nLength > 0 && Parser.IsHtmlWhiteSpace(FirstChar))
            TrimFirst();

        while (nLength > 0 && Parser.IsHtmlWhiteSpace(LastChar))
            TrimLast();
    }

    /// <summary>
    /// Strips one pair of matching outer quotes. "'a'" becomes "a", while "\"a'" and a lone quote
    /// stay as they are.
    /// </summary>
    public void TrimQuotes()
    {
        if (nLength < 2)
            return;

        if (FirstChar != LastChar)
            return;
        switch (FirstChar)
        {
            case '"':
            case '\'':
                TrimFirst();
                TrimLast();
                return;
        }
    }

    /// <summary>
    /// Throws on an empty view. The cache is cleared because Value must be rebuilt for the narrower
    /// window.
    /// </summary>
    public void TrimFirst()
    {
        if (nLength == 0)
            throw new Exception("StringContent.TrimFirst() : mimo rozsah");

        nStart += 1;
        nLength -= 1;
        strCache = null;
    }

    public void TrimLast()
    {
        if (nLength == 0)
            throw new Exception("StringContent.TrimLast() : mimo rozsah");

        nLength -= 1;
        strCache = null;
    }

    /// <summary>
    /// Bounds are checked against this view. For "cde", Substring(1, 2) is "de", while Substring(2,
    /// 2) throws.
    /// </summary>
    public StringContent Substring(int nSubStart, int nSubLength)
    {
        if (nSubStart < 0 || nSubLength < 0 || nSubStart + nSubLength > nLength)
            throw new ExceptionMessage("StringContent.Substring(int): Index je mimo rozsah");

        StringContent isc;
        isc.arrBase = arrBase;
        isc.nStart = nStart + nSubStart;
        isc.nLength = nSubLength;
        isc.strCache = null;
        isc.bReplaceEntities = bReplaceEntities;

        return isc;
    }

    public bool EqualsNoCase(string strB)
    {
        return ME.Ut.Text.EqualNoCase(this, strB);
    }

    /// <summary>
    /// Searches only the first strMatch.Length characters, so the match can succeed only at
    /// position 0.
    /// </summary>
    public bool StartsWithNoCase(string strMatch)
    {
        return IndexOfNoCase(strMatch, 0, strMatch.Length) == 0;
    }

    public bool ContainsNoCase(string strMatch)
    {
        return IndexOfNoCase(strMatch) >= 0;
    }

    public int IndexOf(string strMatch)
    {
        return IndexOf(strMatch, 0, Length);
    }

    public int IndexOf(string strMatch, int nPos)
    {
        return IndexOf(strMatch, nPos, Length - nPos);
    }

    /// <summary>
    /// Performs an ordinal search within [nPos, nPos+nLen) and returns a window-relative result.
    /// For example, IndexOf("d") in "cde" is 1.
    /// </summary>
    public int IndexOf(string strMatch, int nPos, int nLen)
    {
        if (nPos < 0 || nLen < 0 || nPos + nLen > Length)
            throw new Exception("StringContent.IndexOf() : Argument mimo rozsah");

        var nJ = strMatch.Length;
        if (strMatch is null || nJ == 0)
            return -1;

        // This is the last start position that still leaves room for the whole match. With nPos 0,
        // nLen 3 and a two-character match, it is 1.
        var nLast = nPos + nLen - strMatch.Length;
        while (nPos <= nLast)
        {
            if (this[nPos] == strMatch[0])
            {
                var bDif = false;
                for (var n = 1; n < nJ; n++)
                {
                    if (this[nPos + n] != strMatch[n])
                    {
                        bDif = true;
                        break;
                    }
                }

                if (!bDif)
                    return nPos;
            }

            nPos += 1;
        }

        return -1;
    }

    public int IndexOfNoCase(string strMatch)
    {
        return IndexOfNoCase(strMatch, 0, Length);
    }

    public int IndexOfNoCase(string strMatch, int nStart)
    {
        return IndexOfNoCase(strMatch, nStart, Length - nStart);
    }

    /// <summary>
    /// Compares each character after ME.Ut.Text.ToLower. The end is clamped to Length, so an
    /// oversized nLength does not throw, and a match longer than the whole view returns -1 at once.
    /// </summary>
    public int IndexOfNoCase(string strMatch, int nStart, int nLength)
    {
        if (nStart < 0)
            throw new Exception("StringContent.IndexOfNoCase(): parametr mimo rozsah");

        if (strMatch is null || arrBase is null || strMatch.Length > Length)
            return -1;

        var cFirst = ME.Ut.Text.ToLower(strMatch[0]);

        var nJ = strMatch.Length;
        // Example: with Length 5, nStart 1, nLength 10 and a two-character match, nLast is min(11,
        // 5) - 2 = 3.
        var nLast = Math.Min(nStart + nLength, Length) - nJ;
        for (var m = nStart; m <= nLast; m++)
        {
            if (ME.Ut.Text.ToLower(this[m]) == cFirst)
            {
                int n = 0;
                for (; n < nJ; n++)
                {
                    if (ME.Ut.Text.ToLower(strMatch[n]) != ME.Ut.Text.ToLower(this[m + n]))
                        break;
                }

                if (n == nJ)
                    return m;
            }
        }

        return -1;
    }

    /// <summary>
    /// Searches from nPos to the end of the window. An nPos equal to Length is allowed and yields
    /// -1.
    /// </summary>
    public int IndexOf(char c, int nPos)
    {
        if (nPos > nLength)
            throw new Exception("IndexOf(2): Pozice je mimo rozsah");

        return IndexOf(c, nPos, nLength - nPos);
    }

    /// <summary>
    /// Walks base-array positions and converts a hit back with nSrc - nStart, so the caller gets a
    /// window-relative index.
    /// </summary>
    public int IndexOf(char c, int nThisPos, int nThisLength)
    {
        var nSrc = nStart + nThisPos;
        var nLast = nSrc + nThisLength;

        if (nThisPos < 0 || nLast > nStart + nLength)
            throw new Exception("IndexOf(3): Pozice je mimo rozsah");

        while (nSrc < nLast)
        {
            if (arrBase![nSrc] == c)
                return nSrc - nStart;

            nSrc += 1;
        }

        return -1;
    }
}
