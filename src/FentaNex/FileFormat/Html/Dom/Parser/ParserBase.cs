/*
 * Provides a forward-moving cursor over an in-memory string for tokenizers. Position moves through
 * Data up to a logical end, nLength, which NotParseableEndingChars can pull in to hide trailing
 * characters such as a closing bracket. The Read methods return text and advance the cursor; when
 * a searched mark is missing, most of them record LastErrorPosition, jump to the logical end and
 * return null. Tokens calls a supplied callback repeatedly until it returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FentaNex.Sys;

using File = FentaNex.IO.File;

#pragma warning disable RS0016 // Add public types and members to the declared API

namespace FentaNex.FileFormat.Html.Dom.Parser {

    public class ParserBase<T> where T : TokenBase {

        public string Data { get; }
        int nLength, nPosition;

        Func<T> FceNextToken { get; }

        public int LastErrorPosition { get; set; }
        /// <summary>
        /// Text from the recorded error point to the end of Data; null while LastErrorPosition is
        /// negative.
        /// </summary>
        public string LastErrorString => LastErrorPosition < 0 ? null : Data.Substring(LastErrorPosition);


        public int Position {
            get => nPosition;
            set => nPosition = value;
        }

        public static ParserBase<T> LoadFromString(string strData, Func<T> fceNextToken) {
            return new ParserBase<T>(strData, fceNextToken);
        }

        public static ParserBase<T> LoadFromUri(Uri uri, Func<T> fceNextToken) {
            var strData = File.ReadAllText(uri.ToString());
            return LoadFromString(strData, fceNextToken);
        }

        public bool EOF => nPosition >= nLength;
        public char CurrentChar => nPosition < nLength ? Data[nPosition] : '\0';
        public char NextChar => RelativeChar(1);
        /// <summary>
        /// Runs to the physical end of Data, so it includes characters hidden by
        /// NotParseableEndingChars.
        /// </summary>
        public string DataToEnd => EOF ? null : Data.Substring(Position);

        /// <summary>
        /// Count of trailing characters excluded from parsing. Example: Data "&lt;br/&gt;" (length
        /// 5) with value 1 gives nLength 4, so the final '&gt;' is never read.
        /// </summary>
        public uint NotParseableEndingChars {
            get {
                int nCount = Data.Length - nLength;
                if (nCount < 0)
                    throw new ArgumentException();
                return (uint)nCount;
            }
            set { nLength = Data.Length - (int)value; }
        }

        /// <summary>
        /// Bounds are checked against Data.Length, not the logical end, so this can return a hidden
        /// trailing character; out of range it yields '\0'.
        /// </summary>
        public char RelativeChar(int nRelPos) {
            var currentPosition = nPosition + nRelPos;
            return currentPosition < 0 || currentPosition >= Data.Length ? '\0' : Data[currentPosition];
        }

        /// <summary>
        /// Lazy: the reset to position 0 happens only when enumeration starts, and each step clears
        /// LastErrorPosition before calling the callback. The first null ends the sequence.
        /// </summary>
        public IEnumerable<T> Tokens() {
            Reset();
            while (true) {
                LastErrorPosition = -1;
                T token = FceNextToken();
                if (token == null) {
                    break;
                }

                yield return token;
            }
        }

        public bool CurrentMatches(string strMatch) => Data.MatchesAtPosition(nPosition, strMatch);

        /// <summary>
        /// Consumes the text only on a case-insensitive match; e.g. at position 0 of "&lt;!doctype
        /// html&gt;", "&lt;!DOCTYPE" matches and the cursor moves to 9. The length guard compares
        /// against the whole logical length, not what remains.
        /// </summary>
        public bool CondReadMatchNoCase(string strMatch) {
            if (EOF || nLength < strMatch.Length) {
                return false;
            } else if (Data.MatchesAtPositionNoCase(nPosition, strMatch)) {
                nPosition += strMatch.Length;
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Takes everything from the cursor to the logical end, leaving the cursor at EOF; at EOF
        /// it returns an empty string rather than null.
        /// </summary>
        public string ReadToEnd() {
            if (EOF) {
                return "";
            }

            var str = Data.Substring(nPosition, nLength - nPosition);
            nPosition += str.Length;
            return str;
        }

        public void MoveNext() {
            if (!EOF)
                nPosition++;
        }

        /// <summary>
        /// Clamps to Data.Length, not the logical end, so the cursor may land inside the hidden
        /// tail.
        /// </summary>
        public void MoveNext(int nPosun) {
            nPosition += nPosun;
            if (nPosition > Data.Length)
                nPosition = Data.Length;
        }

        /// <summary>
        /// Returns true when it stops on a non-white character, false when it reaches the logical
        /// end.
        /// </summary>
        public bool SkipWhiteChars() {
            while (nPosition < nLength) {
                if (!IsCurrentWhiteChar)
                    return true;
                nPosition++;
            }
            return !EOF;
        }

        public bool IsCurrentWhiteChar => char.IsWhiteSpace(Data[nPosition]);

        /// <summary>
        /// Reads at most nMaxCount characters, limited by Data.Length rather than the logical end;
        /// returns null at EOF.
        /// </summary>
        public string ReadCharacters(int nMaxCount) {
            if (EOF)
                return null;
            var nCount = Math.Min(nMaxCount, Data.Length - nPosition);
            var str = Data.Substring(nPosition, nCount);
            nPosition += nCount;
            return str;
        }

        public string ReadDigits() {
            var nPos = Position;
            while (!EOF && CurrentChar.IsDigit()) {
                MoveNext();
            }

            return Data.Substring(nPos, Position - nPos);
        }

        /// <summary>
        /// Consumes through the next CR, LF or CRLF, leaving the cursor at the start of the
        /// following line or at the end.
        /// </summary>
        public void SkipToNextLine() {
            while (!EOF) {
                var currentChar = CurrentChar;
                MoveNext();
                switch (currentChar) {
                    case '\r':
                        if (CurrentChar == '\n')
                            MoveNext();
                        return;
                    case '\n':
                        return;
                }
            }
        }

        /// <summary>
        /// Returns the token including the end mark and moves past it; e.g. "abc--&gt;x" read from
        /// 0 with "--&gt;" returns "abc--&gt;" and leaves the cursor at 6.
        /// </summary>
        public string ReadTokenUpTo(string strEndMark) {
            if (EOF) {
                return null;
            }

            LastErrorPosition = -1;

            var indexOf = Data.IndexOf(strEndMark, nPosition);
            if (indexOf >= 0) {
                var str = Data.Substring(nPosition, indexOf - nPosition + strEndMark.Length);
                nPosition = indexOf + strEndMark.Length;
                return str;
            } else {
                LastErrorPosition = nPosition;
                nPosition = nLength;
                return null;
            }
        }

        /// <summary>
        /// Like ReadTokenUpTo, but a token that ends with strExcept is skipped and the search goes
        /// on. Example: "a-&gt;b&gt;c" from 0 with mark "&gt;" and except "-&gt;": the first "&gt;"
        /// at 2 gives "a-&gt;", so the search resumes and returns "a-&gt;b&gt;" with the cursor at
        /// 5. If no later mark exists, the rest of Data is returned.
        /// </summary>
        public string ReadTokenUpToButNot(string strEndMark, string strExcept) {
            if (EOF) {
                return null;
            }

            LastErrorPosition = -1;
            var nStart = nPosition;
            var nEnd = Data.IndexOf(strEndMark, nPosition);
            if (nEnd >= 0) {
                var str = Data.Substring(nPosition, nEnd - nPosition + strEndMark.Length);
                for (; str.EndsWith(strExcept); str = Data.Substring(nStart, nEnd - nStart + strEndMark.Length))
                {
                    nEnd = Data.IndexOf(strEndMark, nEnd + 1);
                    if (nEnd < 0)
                    {
                        str = Data.Substring(nStart);
                        nPosition = Data.Length;
                        return str;
                    }
                    nPosition = nEnd + strEndMark.Length;
                }
                nPosition = nEnd + strEndMark.Length;
                return str;
            }
            LastErrorPosition = nPosition;
            nPosition = nLength;
            return null;
        }

        /// <summary>
        /// Returns the text before the mark and leaves the cursor on it, skipping any mark position
        /// where strExcept also starts. Example: "ab&lt;%x&lt;c" with mark "&lt;" and except
        /// "&lt;%" returns "ab&lt;%x" with the cursor at 5. A missing mark makes the rest, up to
        /// the logical end, the token.
        /// </summary>
        public string ReadTokenBeforeButNot(string strAfterMark, string strExcept) {
            if (EOF) {
                return null;
            }

            LastErrorPosition = -1;
            var indexOf = nPosition;
            while (true) {
                indexOf = Data.IndexOf(strAfterMark, indexOf);
                if (indexOf < 0) {
                    if (nPosition < nLength) {
                        indexOf = nLength;
                        break;
                    } else {
                        nPosition = nLength;
                        return null;
                    }
                } else if (indexOf >= Data.Length) {
                    break;
                } else if (!Data.MatchesAtPosition(indexOf, strExcept)) {
                    break;
                } else {
                    ++indexOf;
                    if (indexOf >= Data.Length) {
                        nPosition = Data.Length;
                        return null;
                    }
                }
            }
            if (indexOf >= 0) {
                var str = Data.Substring(nPosition, indexOf - nPosition);
                nPosition = indexOf;
                return str;
            } else {
                LastErrorPosition = nPosition;
                nPosition = nLength;
                return null;
            }
        }

        /// <summary>
        /// Like ReadTokenBefore, but marks inside "&lt;% ... %&gt;" blocks are skipped. Example:
        /// "a&lt;%x&gt;%&gt;b&gt;" with "&gt;" passes the "&gt;" at 4 inside the block and returns
        /// "a&lt;%x&gt;%&gt;b", cursor at 8. A missing mark or an unclosed block is a syntax error,
        /// and LastErrorPosition is not cleared first.
        /// </summary>
        public string ReadTokenBeforeEx(string strAfterMark) {
            if (EOF) {
                return null;
            }

            var nSearch = nPosition;
            while (nSearch < Data.Length) {
                int nMark = Data.IndexOf(strAfterMark, nSearch);
                var nCodeStart = Data.IndexOf("<%", nSearch);
                if (nMark < 0)
                    return SyntaxError();
                if (nCodeStart >= 0 && nCodeStart < nMark) {
                    var nCodeEnd = Data.IndexOf("%>", nCodeStart);
                    if (nCodeEnd >= 0)
                    {
                        nSearch = nCodeEnd + 2;
                    }
                    else
                    {
                        return SyntaxError();
                    }
                } else {
                    var str = Data.Substring(nPosition, nMark - nPosition);
                    nPosition = nMark;
                    return str;
                }
            }
            return SyntaxError();
        }

        /// <summary>
        /// Records the error at the current cursor, moves to the logical end and returns null for
        /// the caller to pass on.
        /// </summary>
        string SyntaxError() {
            LastErrorPosition = nPosition;
            nPosition = nLength;
            return null;
        }

        /// <summary>
        /// Leaves the cursor on the mark, not past it, so the next step reads the mark.
        /// </summary>
        public string ReadTokenBefore(string strAfterMark) {
            if (EOF) {
                return null;
            }

            LastErrorPosition = -1;
            int indexOf = Data.IndexOf(strAfterMark, nPosition);
            if (indexOf >= 0) {
                string str = Data.Substring(nPosition, indexOf - nPosition);
                nPosition = indexOf;
                return str;
            } else {
                LastErrorPosition = nPosition;
                nPosition = nLength;
                return null;
            }
        }

        public string ReadTokenBeforeNoCase(string strAfterMark) {
            if (EOF) {
                return null;
            }

            LastErrorPosition = -1;
            int indexOf = Data.IndexOfNoCase(strAfterMark, nPosition);
            if (indexOf >= 0) {
                string str = Data.Substring(nPosition, indexOf - nPosition);
                nPosition = indexOf;
                return str;
            } else {
                LastErrorPosition = nPosition;
                nPosition = nLength;
                return null;
            }
        }

        /// <summary>
        /// Stops at whitespace, the logical end or any character in arrExclude; it returns an empty
        /// string if it stops at once and never records an error.
        /// </summary>
        public string ReadTokenBeforeWhiteChar(params char[] arrExclude) {
            int nPos = nPosition;

            while (nPosition < nLength && !IsCurrentWhiteChar) {
                var c = CurrentChar;
                if (arrExclude.Contains(c)) {
                    break;
                } else {
                    nPosition++;
                }
            }
            return Data.Substring(nPos, nPosition - nPos);
        }


        ParserBase(string strData, Func<T> fceNextToken) {
            Data = strData;
            FceNextToken = fceNextToken;
            nLength = strData.Length;
            Reset();
        }

        void Reset() {
            nPosition = 0;
        }


    }
} // namespace
