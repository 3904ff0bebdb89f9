/*
 * Static text helpers for splitting text into lines, delimited sections and words, for
 * case-insensitive searching, for trimming and shortening, for pulling numbers out of text, and
 * for converting to and from a quoted single-line escape form. It also has linear searches over
 * byte arrays, char arrays and StringBuilder buffers. Nothing is stored between calls: every
 * method works only on its arguments, and search loops pass a position cursor from one call to the
 * next. Many public methods are thin layers over shared primitives. Word splitting goes through
 * IsWordSeparator, case-insensitive word and substring tests go through IndexOfNoCase, and the
 * line filters go through SplitToLines.
 */
using System;
using System.Collections;
using System.Text;
using System.Diagnostics;
using System.Xml.Serialization;
using FentaNex.Sys;
using FentaNex.Net;
using System.Data;


namespace ME.Ut
{
	public class Text
	{
	   /// <summary>
	   /// Private so no instances can be created; all members are static.
	   /// </summary>
	   private Text()
	   {
	   }

		/// <summary>
		/// Concatenates the strings with strDelim between them, using the builder's current length
		/// to decide whether a delimiter is due.
		/// </summary>
		public static string JoinStrings(string[] arrStr,string strDelim)
		{
			StringBuilder sb=new StringBuilder();
			foreach(string s in arrStr)
			{
				// Because the test is on output length rather than on position, leading empty
				// strings add no delimiter: {"", "a", "b"} with "," gives "a,b", while {"a", "",
				// "b"} gives "a,,b".
				if(sb.Length>0) sb.Append(strDelim);
				sb.Append(s);
			}
			return sb.ToString();
		}

	   /// <summary>
	   /// Adds up every run of digits in the text, so "a12b3" gives 12 + 3 = 15 and text without
	   /// digits gives 0.
	   /// </summary>
	   public static int GetJoinedIntValue(string strText)
	   {
		   int[] arrInts=ExtractInts(strText);
            int nResult = 0;
            foreach(int value in arrInts)
			{
				nResult+=value;
			}
			return nResult;
	   }

	   /// <summary>
	   /// Collects each digit run as an int, reading left to right with one cursor shared across
	   /// GetNum calls; an empty string yields an empty array.
	   /// </summary>
	   public static int[] ExtractInts(string strText)
      {
         ArrayList arrList=new ArrayList();  
      	int nPos=0;
      	while(true)
      	{
      		int nValue;
      		// GetNum returns false only when no digits remain after the cursor, which ends the
      		// loop.
      		if(!GetNum(strText,ref nPos,out nValue))
      		{
      			break;
      		}
      		arrList.Add(nValue);
      	}

      	return arrList.ToArray(typeof(int)) as int[];	
      }

      /// <summary>
      /// Moves nPos past any non-digits, then over the following digits, and parses that run; on
      /// return nPos sits just after the number so the next call continues there. For "ab12c3" the
      /// first call yields 12 with nPos 4, the second yields 3 with nPos 6, and the third returns
      /// false with nValue 0. A run too long for an int makes int.Parse throw OverflowException.
      /// </summary>
      private static bool GetNum(string strText,ref int nPos,out int nValue)
      {
      	// skip leading alpha
      	int nLength=strText.Length;
      	while(nPos<nLength)
      	{
      		if(char.IsDigit(strText[nPos])) break;
      		++nPos;	
      	}
      	int nStart=nPos;
      	// find numbers end
      	while(nPos<nLength && char.IsDigit(strText[nPos]))
      		++nPos;

      	if(nPos==nStart) // no digits found
      	{
      		nValue=0;
      		return false;
      	}

      	string strValue=strText.Substring(nStart,nPos-nStart);
      	nValue=int.Parse(strValue);
      	return true;
      }

      /// <summary>
      /// Searches case-insensitively for strWord and accepts the first hit that JeCisteSlovo
      /// confirms is bounded by spaces or text ends. For "xcat cat" and "cat", the hit at 1 is
      /// rejected because of 'x' and the one at 5 is accepted. An empty or null word never matches.
      /// </summary>
      public static bool ContainsWord(string strText,string strWord)
      {
      	int nPos=0;
      	while(true)
      	{
      		nPos=IndexOfNoCase(strWord,strText,nPos);
      		if(nPos<0) break;
      		if(JeCisteSlovo(strText,nPos,strWord.Length)) return true;
      		// Restarting one character after a rejected hit lets overlapping candidates be tried.
      		++nPos;
      	}
      	return false;
      }

      /// <summary>
      /// Checks only the single character before and after the range; a range touching the start or
      /// end of the text passes on that side. Only ' ' counts through JeMezera, so a word followed
      /// by a comma or tab is rejected.
      /// </summary>
      private static bool JeCisteSlovo(string strText,int nPos,int nLength)
      {
      	if(nPos>0)
      	{
      		if(!JeMezera(strText[nPos-1])) return false;
      	}

      	if(nPos+nLength<strText.Length)
      	{
      		if(!JeMezera(strText[nPos+nLength])) return false;
      	}
      	return true;
      }

      public static bool JeMezera(char c) { return c==' '; }	

      /// <summary>
      /// Pads on the left with c up to nCount characters: "7" with '0' and 3 gives "007". Text
      /// already at or above nCount is returned as is, never shortened.
      /// </summary>
      public static string FillLeftToSize(char c,string strText,int nCount)
      {
      	if(strText.Length>=nCount) return strText;		
      	return new string(c,nCount-strText.Length)+strText;
      }

      /// <summary>
      /// Shortens text longer than nMaxCount + 1 characters to a word boundary and appends " ...",
      /// so the result can be up to four characters longer than nMaxCount. Null is returned
      /// unchanged.
      /// </summary>
      public static string TrimText(string strText,int nMaxCount)
      {
      	if(strText==null) return strText;
      	
      	if(strText.Length>nMaxCount+1)
      	{
      		int nPos=nMaxCount; // trimm text after pos
      		// When the cut would fall inside a word, walk back to the previous whitespace. For
      		// "hello world foo" and 8, position 8 is 'r' and 9 is 'l', so nPos walks back to the
      		// space at 5 and the result is "hello ...".
      		if(!char.IsWhiteSpace(strText[nPos]) && !char.IsWhiteSpace(strText[nPos+1]))
      		{
      			// hledam diru mezi slovy
      			while(nPos>0 && !char.IsWhiteSpace(strText[nPos])) --nPos;
      		}
      		// With no whitespace before the limit, the text is cut mid-word at nMaxCount rather
      		// than becoming an empty string.
      		if(nPos==0) nPos=nMaxCount;
      		// move back from whitespace
      		while(nPos>0 && char.IsWhiteSpace(strText[nPos-1])) --nPos;
      		// there is whitespace
      		strText=strText.Substring(0,nPos);
      		strText+=" ...";
      	}
      	return strText;
      }

      /// <summary>
      /// Turns text containing CR or LF into one line of the form @"..." with escapes; text without
      /// line breaks comes back unchanged. A real newline in a-newline-b becomes @"a\nb" with a
      /// literal backslash and n.
      /// </summary>
      public static string EncodeMEX(string strText)
      {
      	// make it single line
      	if(strText.IndexOf('\n')>=0 || strText.IndexOf('\r')>=0)
      	{
      		// Backslashes are doubled before any escape is inserted, so the backslashes added by
      		// the next two replacements are not doubled themselves.
      		strText=strText.Replace(@"\",@"\\");  // backslash
      		strText=strText.Replace("\n",@"\n");  // n
      		strText=strText.Replace("\r",@"\r");  // r
      		// Embedded double quotes become \" so the quote appended here is the only bare one at
      		// the end.
      		strText=@"@"""+strText.Replace("\"","\\\"")+@"""";
      	}
      	return strText;
      }

      /// <summary>
      /// Input not starting with '@', or null, is returned as is. Otherwise the @" prefix and a
      /// trailing quote are dropped, and \n, \r, \" and \\ are turned back into characters in that
      /// order.
      /// </summary>
      public static string DecodeMEX(string strText)
      {
      	// decode
      	if(strText==null || !strText.StartsWith("@")) return strText;

      	if(strText.StartsWith("@\"")) strText=strText.Substring(2);
      	if(strText.EndsWith("\"")) strText=strText.Substring(0,strText.Length-1);
      	strText=strText.Replace(@"\n","\n");
      	strText=strText.Replace(@"\r","\r");
      	strText=strText.Replace("\\\"","\"");
      	strText=strText.Replace(@"\\","\\");
      	return strText;
      }

      /// <summary>
      /// Hard cut to the first nMaxLength characters with no word search or suffix, unlike
      /// TrimText; null and short text pass through.
      /// </summary>
      public static string TruncateLength(string strText,int nMaxLength)
      {
      	if(strText==null || strText.Length<=nMaxLength) return strText;
      	return strText.Substring(0,nMaxLength);
      }

      public static string CRLFtoBR(string strText)
      {
      	if(strText==null) return null;
      	// CRLF pairs are replaced first so each pair yields one <br>; replacing lone CR or LF
      	// first would give two.
      	strText=strText.Replace("\r\n","<br>");
      	strText=strText.Replace("\r","<br>");
      	strText=strText.Replace("\n","<br>");
      	return strText;
      }

      /// <summary>
      /// Splits with SplitToWords, drops words equal to strWordToRemove ignoring case, and rejoins
      /// with single spaces, so punctuation and original spacing are lost: "Hello, world. hello"
      /// without "hello" gives "world".
      /// </summary>
      public static string RemoveWordNoCase(string strText,string strWordToRemove)
      {
      	string[] arr=SplitToWords(strText);
      	arr=RemoveWordNoCase(arr,strWordToRemove);
      	return ArrayToText(arr," ");
      }

      /// <summary>
      /// Keeps the order of the remaining words; every case-insensitive match is removed, not just
      /// the first.
      /// </summary>
      public static string[] RemoveWordNoCase(string[] arrWords,string strWordToRemove)
      {
      	ArrayList arrResult=new ArrayList();
      	foreach(string str in arrWords)
      	{
      		if(EqualNoCase(str,strWordToRemove)) continue;
      		arrResult.Add(str);
      	}
      	return arrResult.ToArray(typeof(string)) as string[];
      }

      /// <summary>
      /// Null and "" become null; any other text is trimmed, so "   " comes back as "" rather than
      /// null.
      /// </summary>
      public static string NullIfEmpty(string strText)
      {
      	if(IsEmpty(strText)) return null;
      	return strText.Trim();
      }

      /// <summary>
      /// Strips everything before the first letter or digit and after the last one: "--ab!" gives
      /// "ab". Text with no letters or digits, or empty text, gives "".
      /// </summary>
      public static string TrimNonLetters(string strText)
      {
      	// first first real letter
      	int nPos=0;
      	for(;nPos<strText.Length;++nPos)
      	{
      		if(IsDigitOrLetter(strText[nPos])) break;
      	}

      	// first last
      	int nLast=strText.Length-1;
      	// The backward scan stops at nPos, so when no letter or digit exists nLast ends one below
      	// nPos and the length nLast - nPos + 1 is 0.
      	for(;nLast>nPos;--nLast)
      	{
      		if(IsDigitOrLetter(strText[nLast])) break;
      	}

      	return strText.Substring(nPos,nLast-nPos+1);
      }

      public static bool IsHexadecimal(char c)
      {
      	if(char.IsDigit(c)) return true;
      	// Lowering first lets 'A' to 'F' pass like 'a' to 'f'.
      	c=char.ToLower(c);
      	return 'a'<=c && c<='f';
      }

      /// <summary>
      /// Maps a hex digit to its value, for example 'B' becomes 'b' - 'a' + 10 = 11; any other
      /// character throws ArgumentException.
      /// </summary>
      public static int GetHexValue(char c)
      {
      	if(!IsHexadecimal(c)) throw new ArgumentException();
      	if(char.IsDigit(c)) return c-'0';
      	return char.ToLower(c)-'a'+10;
      }

      public static bool IsDigitOrLetter(char c)
      {
      	return char.IsDigit(c) || char.IsLetter(c);
      }

      /// <summary>
      /// Common prefix of all texts with non-letters trimmed from both ends: " ab-1" and " ab-2"
      /// share " ab-", which becomes "ab".
      /// </summary>
      public static string GetCommonBeginPure(string[] arrTexts)
      {
      	string str=GetCommonBegin(arrTexts);
      	// remove leading spaces, etc.
      	return TrimNonLetters(str);
      }

      /// <summary>
      /// Common prefix cut back to whole words; a prefix that already ends in a space is returned
      /// trimmed.
      /// </summary>
      public static string GetCommonBeginWords(string[] arrTexts)
      {
      	string str=GetCommonBegin(arrTexts);      	
      	if(str.EndsWith(" ")) return str.Trim();
      	
      	// not ending with space
      	// zjistim jestli v texty neni dalsi mezera bez slova
      	bool bFoundWord=false;
      	foreach(string strText in arrTexts)
      	{
      		if(str.Length<strText.Length)
            if(!char.IsWhiteSpace(strText[str.Length]))
      		{
      			bFoundWord=false;
      			break;
      		}
      	}

      	if(bFoundWord) return str;

      	// Otherwise the prefix is cut right after its last whitespace character, keeping that
      	// space: "red car" and "red cat" share "red ca", which becomes "red ". A prefix with no
      	// whitespace gives "".
      	for(int nIdx=str.Length-1;nIdx>=0;--nIdx)
      	{
      		if(char.IsWhiteSpace(str,nIdx))
      		{
      			str=str.Substring(0,nIdx+1);
      			return str;
      		}
      	}
      	return "";
      }

      /// <summary>
      /// Shortest shared prefix, found by comparing every text with the first and keeping the
      /// smallest shared length: {"abcd","abx","abcz"} gives lengths 2 and 3, so the result is
      /// "ab". A null or empty array gives "", and a single text gives itself.
      /// </summary>
      public static string GetCommonBegin(string[] arrTexts)
      {
      	if(arrTexts==null || arrTexts.Length==0) return "";
      	int nLength=arrTexts[0].Length;  // init by first

      	for(int nIdx=1;nIdx<arrTexts.Length;++nIdx)
      	{
      		int nNewLengt=GetCommonBeginLength(arrTexts[nIdx],arrTexts[0]);
      		if(nNewLengt<nLength) nLength=nNewLengt;
      	}

      	return arrTexts[0].Substring(0,nLength);
      }

      /// <summary>
      /// Byte search from nPos to the end of the array; -1 when absent.
      /// </summary>
      public static int IndexOf(byte[] arrText,byte c,int nPos)
      {
      	return IndexOf(arrText,c,nPos,arrText.Length-nPos);
      }
      /// <summary>
      /// Scans the nLength bytes starting at nPos and returns the absolute index of the first equal
      /// byte.
      /// </summary>
      public static int IndexOf(byte[] arrText,byte c,int nPos,int nLength)
      {
      	int nEnd=nPos+nLength;
      	for(;nPos<nEnd;nPos++)
      	{
      		if(arrText[nPos]==c) return nPos;
      	}
      	return -1;
      }

      /// <summary>
      /// Char array form of the byte search, from nPos to the end.
      /// </summary>
      public static int IndexOf(char[] arrText,char c,int nPos)
      {
      	return IndexOf(arrText,c,nPos,arrText.Length-nPos);
      }
      public static int IndexOf(char[] arrText,char c,int nPos,int nLength)
      {
      	int nEnd=nPos+nLength;
      	for(;nPos<nEnd;nPos++)
      	{
      		if(arrText[nPos]==c) return nPos;
      	}
      	return -1;
      }

      public static int IndexOf(char[] arrText,string strMatch)
      {
      	return IndexOf(arrText,strMatch,0);
      }

      /// <summary>
      /// Brute-force search; the last start checked is the array length minus the match length, so
      /// the inner comparison never reads past the array. An empty match returns -1.
      /// </summary>
      public static int IndexOf(char[] arrText,string strMatch,int nPos)
      {
      	int nMatchLength=strMatch.Length;
      	if(strMatch==null || nMatchLength==0) return -1;
      	int nTextEnd=arrText.Length-strMatch.Length;

      	while(nPos<=nTextEnd)
      	{
      		if(arrText[nPos]==strMatch[0])
      		{
      			bool bDif=false;
      			for(int nIdx=1;nIdx<nMatchLength;++nIdx)
      			{
      				if(arrText[nPos+nIdx]!=strMatch[nIdx])
      				{
      					bDif=true;
      					break;
      				}
      			}
      			if(!bDif) return nPos;
      		}
      		++nPos;
      	}
      	return -1;
      }

      public static bool StartsWith_NoCase(string strText,string strMatch)
      {
      	return StartsWith_NoCase(strText,strMatch,0);
      }

      /// <summary>
      /// True when strMatch occurs at nPos ignoring case, and false when fewer than strMatch.Length
      /// characters remain. "HeLLo" with "hel" at 0 is true.
      /// </summary>
      public static bool StartsWith_NoCase(string strText,string strMatch,int nPos)
      {
      	int nLength=strText.Length;
      	int nMatchLength=strMatch.Length;
      	if(nPos+nMatchLength>nLength) return false;

      	for(int nIdx=0;nIdx<nMatchLength;++nIdx)
      	{
      		char cA=strText[nIdx+nPos];
      		char cB=strMatch[nIdx];
      		// The direct comparison skips the lower-casing call whenever the characters are
      		// already identical.
      		if(cA!=cB && ToLower(cA)!=ToLower(cB))
      			return false;
      	}
      	return true;
      }

      /// <summary>
      /// Char array twin of the string overload, with the same bounds and comparison rules.
      /// </summary>
      public static bool StartsWith_NoCase(char[] arrText,string strMatch,int nPos)
      {
      	int nLength=arrText.Length;
      	int nMatchLength=strMatch.Length;
      	if(nPos+nMatchLength>nLength) return false;

      	for(int nIdx=0;nIdx<nMatchLength;++nIdx)
      	{
      		char cA=arrText[nIdx+nPos];
      		char cB=strMatch[nIdx];
      		if(cA!=cB && ToLower(cA)!=ToLower(cB))
      			return false;
      	}
      	return true;
      }

      /// <summary>
      /// Lower-cases with an ASCII shortcut: 'Q' becomes 'Q' - 'A' + 'a' = 'q', and other ASCII is
      /// kept. Anything from 128 up goes to char.ToLower, which uses the current culture.
      /// </summary>
      public static char ToLower(char c)
      {
      	// chars below 128 quick allways the same only in ascii
      	if(c<128) 
      	{
      		if('A'<=c && c<='Z') return (char)(c-'A'+'a');
      		return c;
      	}
      	
      	return char.ToLower(c);
      }

      /// <summary>
      /// Null data, or a match longer than the data, gives false.
      /// </summary>
      public static bool StartsWith(byte[] arrData,string strMatch)
      {
      	if(arrData==null) return false;
      	byte[] arrMatch=System.Text.Encoding.ASCII.GetBytes(strMatch);
      	int nLength=arrMatch.Length;
      	if(nLength>arrData.Length) return false;
      	for(int nIdx=0;nIdx<nLength;++nIdx)
      	{
      		if(arrData[nIdx]!=strMatch[nIdx]) return false;
      	}
      	return true;
      }

      /// <summary>
      /// Punctuation that IndexOfWholeWord accepts as a word border besides whitespace.
      /// </summary>
      private static bool IsSpecialChar(char c)
      {
      	switch(c)
      	{
      		case '.':
      		case ':':
      		case ';':
      			return true;
      		default: 
      			return false;
      	}
      }

      /// <summary>
      /// Case-sensitive position of strMatch where the characters on both sides are whitespace,
      /// '.', ':', ';' or a text edge: "a.cat;x" with "cat" gives 2. Either argument null gives -1.
      /// </summary>
      public static int IndexOfWholeWord(string strText,string strMatch)
      {
      	// hle8ze podretezec oddeleny mezerou
      	if(strText==null || strMatch==null) return -1;

      	int nPos=0;

      	while(true)
      	{
      		int nIdx=strText.IndexOf(strMatch,nPos);
      		// The cursor moves one past the hit before the border tests, so a rejected hit resumes
      		// the search at the next character.
      		nPos=nIdx+1;
      		if(nIdx<0) return -1;
      		
      		if(nIdx>0)
      		{
	      		// test character in front of 
      			if(!char.IsWhiteSpace(strText[nIdx-1]) && !IsSpecialChar(strText[nIdx-1])) continue;
      		}

      		// text character after
      		int nEndIdx=nIdx+strMatch.Length;
      		if(nEndIdx<strText.Length) 
      		{
      			if(!char.IsWhiteSpace(strText[nEndIdx]) && !IsSpecialChar(strText[nEndIdx])) continue; 
      		}
     		return nIdx;
      	}
      }

      /// <summary>
      /// Normalizes every line break to CRLF. All forms are first reduced to \n so existing CRLF is
      /// not doubled: "a\rb\r\nc" becomes "a\nb\nc", then "a\r\nb\r\nc". An LF CR pair also counts
      /// as one break.
      /// </summary>
      public static string EnsureCRLF(string strText)
      {
      	strText=strText.Replace("\r\n","\n");
      	strText=strText.Replace("\n\r","\n");
      	strText=strText.Replace("\r","\n");
      	strText=strText.Replace("\n","\r\n");
      	return strText;
      }

      /// <summary>
      /// Reads the digits between the first strStart and the next strEnd: "id=[42]" with "[" and
      /// "]" gives 42. A missing marker, empty content, a sign or spaces make the check fail and
      /// throw ExceptionMessage with the given text.
      /// </summary>
      public static int ParseIntBetween(string strText,string strStart,string strEnd,string strExceptionMessage)
      {
      	string strNum=ParseStringBetween(strText,strStart,strEnd);
      	if(strNum==null || !IsPureNumber(strNum))
      		throw new ExceptionMessage(strExceptionMessage);

      	return System.Convert.ToInt32(strNum);
      }

      /// <summary>
      /// Decimal between two markers; a missing marker or any parse failure throws ExceptionMessage
      /// with the given text.
      /// </summary>
      public static decimal ParseDecimalBetween(string strText,string strStart,string strEnd,string strExceptionMessage)
      {
      	string strNum=Text.ParseStringBetween(strText,strStart,strEnd);
      	if(strNum==null) 
      		throw new ExceptionMessage(strExceptionMessage);
      	
      	try
      	{
      		// Dots become commas before decimal.Parse, which follows the current culture, so "3.5"
      		// is read as "3,5", meaning 3.5 under a culture whose decimal separator is a comma.
      		strNum=strNum.Replace(".",",").Trim();
      		return decimal.Parse(strNum);
      	}
      	catch(Exception)
      	{
      		throw new ExceptionMessage(strExceptionMessage);
      	}
      }

      /// <summary>
      /// Text between the first strStart and the next strEnd after it: "a&lt;b&gt;c" with "&lt;"
      /// and "&gt;" gives "b", and adjacent markers give "". Either marker missing gives null.
      /// </summary>
      public static string ParseStringBetween(string strText,string strStart,string strEnd)
      {
      	int nPos=strText.IndexOf(strStart);
      	if(nPos<0) return null;
      	nPos+=strStart.Length;
      	
      	// Searching from after the start marker keeps the end marker from matching inside the
      	// start marker itself.
      	int nEnd=strText.IndexOf(strEnd,nPos);
      	if(nEnd<0) return null;

      	return strText.Substring(nPos,nEnd-nPos);
      }

      /// <summary>
      /// Text before the first strEnd, or null when it does not occur.
      /// </summary>
      public static string ParseStringBefore(string strText,string strEnd)
      {
      	int nEnd=strText.IndexOf(strEnd);
      	if(nEnd<0) return null;
      	return strText.Substring(0,nEnd);
      }

      /// <summary>
      /// Splits around the first occurrence of strMatch; when it is absent, strBegin is the whole
      /// text and strEnd is null.
      /// </summary>
      public static void ParseStringBeforeAfter(string strText,string strMatch,out string strBegin,out string strEnd)
      {
      	int nPos=strText.IndexOf(strMatch);  //find the location
      	if(nPos<0)
      	{
      		strBegin=strText;
      		strEnd=null;
      		return;
      	}

      	strBegin=strText.Substring(0,nPos); //get everything before
      	// The after part starts one character past the match position: "k=v" with "=" gives "k"
      	// and "v".
      	strEnd=strText.Substring(nPos+1,strText.Length-nPos-1); //everything after			
      }

      /// <summary>
      /// One pass sums the lengths so the result is allocated once, and a second pass copies. A
      /// null list gives an empty array. Any element that is not a byte[] makes the foreach cast
      /// throw InvalidCastException.
      /// </summary>
      public static byte[] ArrayToBin(System.Collections.ArrayList arrInData)
      {
      	if(arrInData==null) return new byte[0];
      	int nLength=0;
      	foreach(byte[] arr in arrInData) nLength+=arr.Length;

      	byte[] arrResult=new byte[nLength];
      	int nPos=0;
      	foreach(byte[] arr in arrInData)
      	{
      		for(int nIdx=0;nIdx<arr.Length;++nIdx)
      		{
      			arrResult[nPos++]=arr[nIdx];
      		}
      	}
      	return arrResult;
      }
	
      /// <summary>
      /// Concatenates the list's strings by sizing one char array up front and copying each string
      /// in.
      /// </summary>
      public static string ArrayToText(System.Collections.ArrayList arrText)
      {
      	int nLength=0;
            foreach(string str in arrText) nLength+=str.Length;

      	char[] arrResult=new char[nLength];
      	int nPos=0;
      	foreach(string str in arrText)
      	{
      		str.CopyTo(0,arrResult,nPos,str.Length);
      		nPos+=str.Length;
      	}

      	return new string(arrResult);
      }

      /// <summary>
      /// Joins with strMezi between items in one preallocated buffer: {"ab","c"} with "," needs 2 +
      /// 1 + (2 - 1) * 1 = 4 chars and gives "ab,c".
      /// </summary>
      public static string ArrayToText(string[] arrText,string strMezi)
      {
      	int nLength=0;
      	foreach(string str in arrText) nLength+=str.Length;
      	if(arrText.Length>1) nLength+=(arrText.Length-1)*strMezi.Length;

      	char[] arrResult=new char[nLength];
      	int nPos=0;
      	foreach(string str in arrText)
      	{
      		if(nPos>0)
      		{
      			strMezi.CopyTo(0,arrResult,nPos,strMezi.Length);
      			nPos+=strMezi.Length;
      		}
      		str.CopyTo(0,arrResult,nPos,str.Length);
      		nPos+=str.Length;
   		}

      	return new string(arrResult);
      }

      /// <summary>
      /// DayOfWeek as int runs from 0 for Sunday to 6 for Saturday. Each value maps to a fixed
      /// lower-case name, and anything else throws ExceptionMessage.
      /// </summary>
      public static string NazevDne(System.DateTime dtDatum)
      {
      	int nDen=(int) dtDatum.DayOfWeek;

      	switch(nDen)
      	{
			case 0: return "neděle";
			case 1: return "pondělí"; 
			case 2: return "úterý";
			case 3: return "středa";
			case 4: return "čtvrtek";
			case 5: return "pátek";
			case 6: return "sobota";

      		default: throw new ExceptionMessage("Nesmyslné číslo dne v týdnu: "+nDen);
      	}	
	}

      /// <summary>
      /// Fixed lower-case name for months 1 to 12; other numbers throw Exception.
      /// </summary>
      public static string NazevMesice(int nMonth)
      {
      	switch(nMonth)
      	{
			case 1:  return "leden";
			case 2:  return "únor";
			case 3:  return "březen";
			case 4:  return "duben";
			case 5:  return "květen";
			case 6:  return "červen";
			case 7:  return "červenec";
			case 8:  return "srpen";
			case 9:  return "září";
			case 10: return "říjen";
			case 11: return "listopad";
			case 12: return "prosinec";
			default: throw new Exception("GetMesicName() - špatné číslo měsíce");
		}
	}
      /// <summary>
      /// Same table as NazevMesice with capital first letters; out-of-range months also throw.
      /// </summary>
      public static string GetMesicNameBig(int nMonth)
      {
      	switch(nMonth)
      	{
			case 1:  return "Leden";
			case 2:  return "Únor";
			case 3:  return "Březen";
			case 4:  return "Duben";
			case 5:  return "Květen";
			case 6:  return "Červen";
			case 7:  return "Červenec";
			case 8:  return "Srpen";
			case 9:  return "Září";
			case 10: return "Říjen";
			case 11: return "Listopad";
			case 12: return "Prosinec";
			default: throw new Exception("GetMesicName() - špatné číslo měsíce");
		}
	}

      /// <summary>
      /// Picks one of three noun forms by count: 1, then 2 to 4, then all other values including 0
      /// and negatives.
      /// </summary>
      public static string GetDni(int nDni)
      {
      		switch(nDni)
      		{
      			case 1: return "den";
      			case 2: 
      			case 3: 
      			case 4: 
      				return "dny";

      			default:
      				return "dní";
      		}
      }

	/// <summary>
	/// True for digits with an optional sign at the first position only: "+12" and "-3" pass, while
	/// "1-2" and "" fail. A lone "+" also passes, since no digit is required after the sign.
	/// </summary>
	public static bool IsPureInt(string strText)
      {
      	// prazdny text neni APURE INT
      	if(strText==null || strText=="") return false;

      	for(int nIdx=0;nIdx<strText.Length;++nIdx)
      	{
      		char c=strText[nIdx];
      		if(!char.IsDigit(c))
      		{
      			if(nIdx==0 && (c=='+' || c=='-')) continue;
      			return false;
      		}
      	}
      	return true;  
      }

      /// <summary>
      /// Digits only, with no sign, point or spaces; null and "" give false. char.IsDigit also
      /// accepts Unicode decimal digits of other scripts.
      /// </summary>
      public static bool IsPureNumber(string strText)
      {
      	// prazdny text neni APURE NUMBER
      	if(strText==null || strText=="") return false;

      	string str=strText;
      	for(int nIdx=0;nIdx<str.Length;++nIdx)
      	{
      		char c=str[nIdx];
      		if(!char.IsDigit(c)) return false;
      	}
      	return true;  
      }

      /// <summary>
      /// Each non-null string is stored as a SortedList key, so duplicates collapse to one entry
      /// before the sorted list is handed to List.KeysToArray. Nulls are skipped, but empty strings
      /// are kept.
      /// </summary>
      public static string[] GetUniqueNonEmpty(string[] arrStr)
      {
      	SortedList sl=new SortedList();
      	foreach(string str in arrStr)
      	{
      		if(str != null) sl[str]=str;
      	}
      	return List.KeysToArray(sl,typeof(string)) as string[];  
      }

      public static bool Contains(string strText,char c)
      {
      	if(strText==null) return false;
      	return strText.IndexOf(c)>=0;
      }

      /// <summary>
      /// Word count as split by SplitToWords, so punctuation and symbols do not count as words.
      /// </summary>
      public static int CountWords(string strText)
      {
      	return SplitToWords(strText).Length;
      }

      /// <summary>
      /// Treats null and "" as the same empty value: (null, "") is true and ("a", null) is false;
      /// otherwise ordinary case-sensitive equality applies.
      /// </summary>
      public static bool EqualsNotNull(string strA,string strB)
      {
      	if((strA==null || strA=="") && (strB==null || strB==""))
      		return true;

      	return strA==strB;
      }

      /// <summary>
      /// SplitToLines leaves each line's break attached; trimming removes it along with outer
      /// spaces, and lines that become empty are dropped.
      /// </summary>
      public static string[] SplitToLinesNonEmpty(string strText)
      {
      	string[] arr=SplitToLines(strText);
      	ArrayList arrS=new ArrayList();
      	foreach(string str in arr)
      	{
      		string strTrim=str.Trim();
      		if(strTrim.Length>0) arrS.Add(strTrim);
      	}
      	return arrS.ToArray(typeof(string)) as string[];
      }

	/// <summary>
	/// Without trimming, each line still carries its break, so only a line with no characters at
	/// all is dropped. Breaks and whitespace-only lines stay.
	/// </summary>
	public static string[] SplitToLinesNonEmptyNoTrim(string strText)
      {
      	string[] arr=SplitToLines(strText);
      	ArrayList arrS=new ArrayList();
      	foreach(string str in arr)
      	{
      		if(str.Length>0) arrS.Add(str);
      	}
      	return arrS.ToArray(typeof(string)) as string[];
      }

      /// <summary>
      /// Returns every line, blank ones included, with the break and outer whitespace trimmed off.
      /// </summary>
      public static string[] SplitToLinesTrimAll(string strText)
      {
      	string[] arr=SplitToLines(strText);
      	for(int nIdx=0;nIdx<arr.Length;nIdx++) arr[nIdx]=arr[nIdx].Trim();
      	return arr;
      }

      
	  /// <summary>
	  /// Splits after each CRLF, lone CR or lone LF and keeps the break with its line: "a\r\nb\nc"
	  /// gives "a\r\n", "b\n" and "c". A trailing break adds no empty last line, and null or ""
	  /// gives an empty array.
	  /// </summary>
	  public static string[] SplitToLines (string strText)
	  {
		if(strText==null) return new string[0];
		
		ArrayList arrResult=new ArrayList();    
	    int nStart=0;
		int nPos=0;
		int nLength=strText.Length;
		while(nPos<nLength)
		{
			// find CRLF
			while(nPos<nLength && strText[nPos]!='\r' && strText[nPos]!='\n') ++nPos;
			if(nPos<nLength)  // stredni
			{
				switch(strText[nPos])
				{
					case '\r':
						// A CR followed by LF is consumed as one break, so CRLF does not produce
						// an extra empty line.
						if(nPos+1<nLength && strText[nPos+1]=='\n') nPos+=2;
						else nPos++;
						break;

					case '\n':
						nPos++;
						break;
				}
			}

			string strLine=strText.Substring(nStart,nPos-nStart);
			arrResult.Add(strLine);
			nStart=nPos;
		}
		return arrResult.ToArray(typeof(string)) as string[];
	  }

	  /// <summary>
	  /// Same splitting as the string overload, over ME.Html.StringContent, keeping breaks on their
	  /// lines; zero length gives an empty array.
	  /// </summary>
	  public static ME.Html.StringContent[] SplitToLines (ME.Html.StringContent stcText)
	  {
		if(stcText.Length==0) return new ME.Html.StringContent[0];
		
		ArrayList arrResult=new ArrayList();    
	    int nStart=0;
		int nPos=0;
		int nLength=stcText.Length;
		while(nPos<nLength)
		{
			// find CRLF
			while(nPos<nLength && stcText[nPos]!='\r' && stcText[nPos]!='\n') ++nPos;
			if(nPos<nLength)  // stredni
			{
				switch(stcText[nPos])
				{
					case '\r':
						if(nPos+1<nLength && stcText[nPos+1]=='\n') nPos+=2;
						else nPos++;
						break;
						
					case '\n':
						nPos++;
						break;
				}
			}

			ME.Html.StringContent strLine=stcText.Substring(nStart,nPos-nStart);
			arrResult.Add(strLine);
			nStart=nPos;
		}
		return arrResult.ToArray(typeof(ME.Html.StringContent)) as ME.Html.StringContent[];
	  }

      /// <summary>
      /// Splits on whichever candidate delimiter occurs most often; ties keep the earlier one
      /// because the test is strictly greater. "a;b;c,d" with ',' and ';' splits on ';' into "a",
      /// "b" and "c,d". A call with a single char binds to the non-params overload below, since C#
      /// prefers the normal form.
      /// </summary>
      public static string[] SplitToSectionsEx(string strText,params char[] arrDelim)
      {
      	Debug.Assert(arrDelim.Length!=0);
      	char cMost=arrDelim[0];
      	foreach(char cDelim in arrDelim)
      	{
      		if(CountChars(strText,cDelim)>CountChars(strText,cMost))
      			cMost=cDelim;
      	}
      	return SplitToSectionsStr(strText,cMost);
      }

      /// <summary>
      /// Char-delimited split from SplitToSections, returned as an array.
      /// </summary>
      public static string[] SplitToSectionsStr(string strSrc,char cDelim)
      {
      	ArrayList arr=SplitToSections(strSrc,cDelim);
      	return arr.ToArray(typeof(string)) as string[];
      }

      /// <summary>
      /// String-delimited split from SplitToSections, returned as an array.
      /// </summary>
      public static string[] SplitToSectionsStr(string strSrc,string strDelim)
      {
      	ArrayList arr=SplitToSections(strSrc,strDelim);
      	return arr.ToArray(typeof(string)) as string[];
      }

      /// <summary>
      /// Comma or semicolon split that keeps commas inside double quotes, then strips surrounding
      /// quotes from each section.
      /// </summary>
      public static string[] SplitToSectionsEx(string strSrc,char cDelim)
      {
      	// normalni
      	if(cDelim==',' || cDelim==';')
      	{
      		// je uvnitr textu nejaka karka
      		char cReplace='\xfffa';
      		// zjistim pocty uvozovek
      		int nCount=CountChars(strSrc,'"');
      		// Quote handling runs only for a nonzero even number of quotes; with none or an odd
      		// count, the plain split below is used.
      		if(nCount>0 && (nCount&1)==0)
      		{
      			int nLength=strSrc.Length;
      			char[] arrChars=new char[nLength];
      			strSrc.CopyTo(0,arrChars,0,nLength);
      			// nahradim vsechny karky v uvozovkach
      			bool bInside=false;
      			for(int nIdx=0;nIdx<nLength;++nIdx)
      			{
      				switch(arrChars[nIdx])
      				{
      					case '"':
      						bInside=!bInside;
      						break;
      					case ',':
      						// Only commas are masked. The placeholder U+FFFA stands in for them
      						// during the split and is turned back into ',' afterwards, so
      						// a,"b,c",d gives "a", "b,c" and "d".
      						if(bInside) arrChars[nIdx]=cReplace;
      						break;
      				}
      			}
      			// udelam split
      			strSrc=new string(arrChars);
      			ArrayList arrTemp=SplitToSections(strSrc,cDelim);
      			// vratim karky zpatky
      			for(int nIdx=0;nIdx<arrTemp.Count;++nIdx)
      			{
      				arrTemp[nIdx]=TrimQuotes((arrTemp[nIdx] as string).Replace(cReplace,','));
      			}
      			return arrTemp.ToArray(typeof(string)) as string[];
      		}
      	}

      	// normalni
      	ArrayList arr=SplitToSections(strSrc,cDelim);
      	return arr.ToArray(typeof(string)) as string[];
      }

	/// <summary>
	/// Keeps every trimmed section, empty ones included: "a,,b," gives "a", "", "b" and "". An
	/// empty string gives one empty section, and null gives none.
	/// </summary>
	public static string[] SplitToSectionsAllLines(string strSrc,char cDelim)
      {
	ArrayList arrResult=new ArrayList();
      	if(strSrc==null) return new string[0];
      	int nOld=-1;
      	while(nOld<strSrc.Length)
      	{
      		int nStart=nOld+1;
      		nOld=strSrc.IndexOf(cDelim,nStart);
      		if(nOld<0) nOld=strSrc.Length;
      		string strSection=strSrc.Substring(nStart,nOld-nStart);
      		arrResult.Add(strSection.Trim());
      	}
      	return arrResult.ToArray(typeof(string)) as string[];
      }
      /// <summary>
      /// Same loop as SplitToSectionsAllLines, returning an ArrayList; null gives an empty list.
      /// </summary>
      public static ArrayList SplitToSections(string strSrc,char cDelim)
      {
      	ArrayList arrResult=new ArrayList();
      	if(strSrc==null) return arrResult;

      	int nOld=-1;

      	// nOld starts at -1 so the first section begins at 0; each pass begins one past the
      	// previous delimiter.
      	while(nOld<strSrc.Length)
      	{
      		int nStart=nOld+1;
      		nOld=strSrc.IndexOf(cDelim,nStart);
      		if(nOld<0) nOld=strSrc.Length;
      		
      		string strSection=strSrc.Substring(nStart,nOld-nStart).Trim();
      		// Only an empty section at the very end is dropped: "a,,b," gives "a", "" and "b", and
      		// "" gives no sections.
      		if(nOld==strSrc.Length && strSection=="") continue;
      		arrResult.Add(strSection);
      	}
      	return arrResult;
      }

      
      /// <summary>
      /// As the char version but with a multi-character delimiter; nOld starts at minus its length
      /// so the first section begins at 0.
      /// </summary>
      public static ArrayList SplitToSections(string strSrc,string strDelim)
      {
      	ArrayList arrResult=new ArrayList();
      	if(strSrc==null) return arrResult;

      	int nOld=-strDelim.Length;

      	while(nOld<strSrc.Length)
      	{
      		int nStart=nOld+strDelim.Length;
      		nOld=strSrc.IndexOf(strDelim,nStart);
      		if(nOld<0) nOld=strSrc.Length;
      		
      		string strSection=strSrc.Substring(nStart,nOld-nStart).Trim();
      		if(nOld==strSrc.Length && strSection=="") continue;
      		arrResult.Add(strSection);
      	}
      	return arrResult;
      }

      /// <summary>
      /// Count of the least frequent word, taken as the minimum over each word's count; 0 if any
      /// word is absent or the array is empty.
      /// </summary>
      public static int CountWordsInText(string strText,string[] arrWords,bool bPreserveCase)
      {
      	if(arrWords.Length==0) return 0;
      	int nMinCount=CountWordsInText(strText,arrWords[0],bPreserveCase);
      	for(int nWordIdx=1;nWordIdx<arrWords.Length;nWordIdx++)
      	{
      		int nNew=CountWordsInText(strText,arrWords[nWordIdx],bPreserveCase);
      		if(nNew<nMinCount) nMinCount=nNew;
      	}	
      	return nMinCount;
      }

      /// <summary>
      /// Counts whole-word matches after RemoveDiacritics is applied to both text and word; 0 when
      /// IsEmpty reports the text empty.
      /// </summary>
      public static int CountWordsInText(string strText,string strWord,bool bPreserveCase)
      {
      	strText=strText.RemoveDiacritics();
      	strWord=strWord.RemoveDiacritics();

      	// remove diacritics
      	if(strText.IsEmpty()) return 0;
      	ArrayList arr=GetSeparatedWords(strText);
      	return CountWordsInList(arr,strWord,bPreserveCase);
      } 

      /// <summary>
      /// Ordinal equality when bPreserveCase is set, otherwise EqualNoCase.
      /// </summary>
      public static int CountWordsInList(ArrayList arrWords,string strWord,bool bPreserveCase)
      {
      	int nResult = 0;
      	foreach(string str in arrWords)
      	{
      		if(bPreserveCase)
      		{
      			if(str==strWord) nResult++;
      		}
      		else
      		{
      			if(EqualNoCase(str,strWord)) nResult++;
      		}
      	}
      	return nResult;
      }

      /// <summary>
      /// Extracts maximal runs of non-separator characters in order: "Hi, you!" gives "Hi" and
      /// "you".
      /// </summary>
      public static ArrayList GetSeparatedWords(string strText)
      {
      	ArrayList arr=new ArrayList();
      	int nPos=0;
      	int nLength=strText.Length;
      	while(nPos<nLength)
      	{
      		while(nPos<nLength && IsWordSeparator(strText[nPos])) ++nPos;
      		int nStart=nPos;
      		while(nPos<nLength && !IsWordSeparator(strText[nPos])) ++nPos;

      		// After trailing separators the inner scan finds nothing, so the empty run is skipped.
      		if(nPos>nStart)
      		{
      			// write word
      			string strWord=strText.Substring(nStart,nPos-nStart);
      			arr.Add(strWord);
      		}
      	}
      	return arr;
      }

		public static string[] SplitToWords(string strText)
		{
		ArrayList arr=SplitToWordsArray(strText);
		return arr.ToArray(typeof(string)) as string[];
		}
		
      /// <summary>
      /// Same extraction as GetSeparatedWords, but null gives an empty list and the text is trimmed
      /// first: "  a--b " gives "a" and "b".
      /// </summary>
      public static ArrayList SplitToWordsArray(string strText)
      {
      	if(strText==null) return new ArrayList();
      	strText=strText.Trim();
      	ArrayList arr=new ArrayList();  
      	int nPos=0;
      	int nLength=strText.Length;
      	while(nPos<nLength)
      	{
      		while(nPos<nLength && IsWordSeparator(strText[nPos])) ++nPos;
      		int nStart=nPos;
      		while(nPos<nLength && !IsWordSeparator(strText[nPos])) ++nPos;
      		string strWord=strText.Substring(nStart,nPos-nStart);
      		// Skips the empty run left when the text ends in separators.
      		if(IsNotEmpty(strWord)) arr.Add(strWord);
      	}
      	return arr;
      }

		/// <summary>
		/// Written as a negated conjunction: a character separates words if it is a control,
		/// separator, surrogate, symbol or whitespace character, or one of the listed marks.
		/// Letters, digits and unlisted punctuation such as '#' or '@' stay inside words. Symbols
		/// such as '+' or '=' split them.
		/// </summary>
		public static bool IsWordSeparator(char c)
      {
		return !(
		 !char.IsControl(c) 
		 && !char.IsSeparator(c)
		 && !char.IsSurrogate(c)
		 && !char.IsSymbol(c)
		 && !char.IsWhiteSpace(c)
		 && c!=','
		 && c!='.'
		 && c!=';'
		 && c!=':'
		 && c!='"'
		 && c!='\''
		 && c!='%'
		 && c!='*'
		 && c!='$'
		 && c!='/'
		 && c!='!'
		 && c!='?'
		 && c!='['
		 && c!=']'
		 && c!='&'
		 && c!='\x201E' // „
		 && c!='\x201C' // “
		 && c!='\xAB' // «
		 && c!='\xBB' // »
		 && c!='\x2022' // •
		 && c!='-'
		 && c!='_'
		 && c!='–'
		 && c!='…'
		 && c!='('
		 && c!=')');
      } 

      /// <summary>
      /// Sizes the char array with GetCharCount before GetChars fills it.
      /// </summary>
      public static string Decode(byte[] arrData,System.Text.Encoding enc)
      {
      	char[] arrChars=new char[enc.GetCharCount(arrData,0,arrData.Length)];
      	enc.GetChars(arrData,0,arrData.Length,arrChars,0);
      	return new string(arrChars);
      }
		
		/// <summary>
		/// Null becomes "", anything else is returned as is.
		/// </summary>
		public static string SureString(string strText)
		{
			return strText==null ? "" : strText;
		}

      /// <summary>
      /// Setting Length first makes room, so the indexer can write each copied position.
      /// </summary>
      public static StringBuilder NewStringBuilder(StringBuilder sbData)
      {
      	int nPos=sbData.Length;
      	StringBuilder sbResult=new StringBuilder(nPos);
      	sbResult.Length=nPos;
      	for(int nIdx=0;nIdx<nPos;++nIdx)
      	{
      		sbResult[nIdx]=sbData[nIdx];		}
      	return sbResult;
      }

      public static StringBuilder NewStringBuilder(char[] arrData)
      {
      	int nPos=arrData.Length;
      	StringBuilder sbResult=new StringBuilder(nPos);
      	sbResult.Length=nPos;
      	for(int nIdx=0;nIdx<nPos;++nIdx)
      		sbResult[nIdx]=arrData[nIdx];
      	return sbResult;
      }

      /// <summary>
      /// Searches the builder from position 0.
      /// </summary>
      public static int IndexOf(StringBuilder sbData,string strMatch)
      {
      	return IndexOf(sbData,strMatch,0);
      }


		/// <summary>
		/// Passes the array length as the end bound, so the whole array from nPos is searched.
		/// </summary>
		public static int IndexOf(byte[] arrData,byte[] arrMatch,int nPos)
		{
			return IndexOf(arrData,arrMatch,nPos,arrData.Length);
		}
		/// <summary>
		/// nLength is an end index, not a count: the last start tried is nLength minus the match
		/// length, so with 10 bytes and a 3-byte match, starts up to 7 are tried. A null or empty
		/// match gives -1, and nLength beyond the data throws ArgumentException.
		/// </summary>
		public static int IndexOf(byte[] arrData,byte[] arrMatch,int nPos,int nLength)
		{
			if(arrMatch==null || arrMatch.Length==0) return -1;
			if(nLength>arrData.Length) throw new ArgumentException();

			byte cFirst=arrMatch[0];
			
			int nMatchLength=arrMatch.Length;
			
			int nEnd=nLength-nMatchLength;
			
			for(;nPos<=nEnd;++nPos)
			{
				// Testing the first byte before the inner loop skips most non-matching positions
				// cheaply.
				if(arrData[nPos]==cFirst)
				{
					int nIdx=0;
					for(;nIdx<nMatchLength;nIdx++)
					{
						if(arrData[nPos+nIdx]!=arrMatch[nIdx]) break;
					}
					if(nIdx==nMatchLength)  return nPos;
				}
			}
			return -1;
		}

      /// <summary>
      /// Forward search from nPos; the match must be non-empty, since its first character is read
      /// up front.
      /// </summary>
      public static int IndexOf(StringBuilder sbData,string strMatch,int nPos)
      {
      	char cFirst=strMatch[0];
      	int nMatchLength=strMatch.Length;
      	int nEnd=sbData.Length-nMatchLength;
      	for(;nPos<=nEnd;++nPos)
      	{
      		if(sbData[nPos]==cFirst)
      		{
      			int nIdx=0;
      			for(;nIdx<nMatchLength;nIdx++)
      			{
      				if(sbData[nPos+nIdx]!=strMatch[nIdx]) break;
      			}
      			if(nIdx==nMatchLength)  return nPos;
      		}
      	}
      	return -1;
      }

      public static int IndexOf(StringBuilder strData,char c)
      {
      	for(int nPos=strData.Length,nIdx=0;nIdx<nPos;nIdx++)
      		if(strData[nIdx]==c) return nIdx;
      	return -1;
      }

      /// <summary>
      /// Searches backward from the last position where the whole match fits. The return value is
      /// the number of bytes from the match start to the end of the data, not the index: a 3-byte
      /// match at index 7 of 10 bytes gives 3.
      /// </summary>
      public static int LastIndexOf(byte[] arrData,byte[] arrMatch)
      {
      	byte cFirst=arrMatch[0];

      	int nMatchLength=arrMatch.Length;

      	int nEnd=arrData.Length-nMatchLength;

      	int nPos=nEnd;

      	for(;nPos>=0;--nPos)
      	{
      		if(arrData[nPos]==cFirst)
      		{
      			int nIdx=0;
      			for(;nIdx<nMatchLength;nIdx++)
      			{
      				if(arrData[nPos+nIdx]!=arrMatch[nIdx]) 
      					break;
      			}
      			if(nIdx==nMatchLength)  return arrData.Length-nPos;
      		}
      	}
      	return -1;
      }

      public static int LastIndexOf(StringBuilder strData,string strMatch)
      {
      	char cFirst=strMatch[0];

      	int nMatchLength=strMatch.Length;

      	int nEnd=strData.Length-nMatchLength;

      	int nPos=nEnd;

      	for(;nPos>=0;--nPos)
      	{
      		if(strData[nPos]==cFirst)
      		{
      			int nIdx=0;
      			for(;nIdx<nMatchLength;nIdx++)
      			{
      				if(strData[nPos+nIdx]!=strMatch[nIdx]) 
      					break;
      			}
      			if(nIdx==nMatchLength)  
      			{
      				Debug.Assert(false,"Tohle je možná špatně");
      				return nIdx;
      			}
      		}
      	}
      	return -1;
      }

      /// <summary>
      /// Last position of c, scanning from the end; -1 when absent.
      /// </summary>
      public static int LastIndexOf(StringBuilder strData,char c)
      {
      	int nPos=strData.Length;
      	for(int nIdx=nPos-1;nIdx>=0;--nIdx)
      		if(strData[nIdx]==c) return nIdx;
      	return -1;
      }

      /// <summary>
      /// A null builder gives null.
      /// </summary>
      public static string ToString(StringBuilder sbData)
      {
      	if(sbData==null) return null;
      	return sbData.ToString();

      }

      /// <summary>
      /// Returns b[i] - a[i] at the first difference, otherwise the length difference b - a. With a
      /// = "abc" and b = "abd" the result is 'd' - 'c' = 1; with a = "ab" and b = "abc" it is 1.
      /// </summary>
      public static int Compare(StringBuilder a,StringBuilder b)
      {
      	int nMinLength=Math.Min(a.Length,b.Length);
      	for(int nIdx=0;nIdx<nMinLength;nIdx++)
      	{
      		int nResult=b[nIdx]-a[nIdx];
      		if(nResult!=0) return nResult;
      	}
      	return b.Length-a.Length;
      }

      public static bool IsEmpty(string strText)
      {
      	return strText==null || strText.Length==0;
      }

		/// <summary>
		/// True for null, "" and whitespace-only text.
		/// </summary>
		public static bool IsEmptyTrim(string strText)
		{
			return !IsNotEmptyTrim(strText);
		}

      public static bool IsEmpty(StringBuilder sbData)
      {
      	return sbData==null || sbData.Length==0;
      }

      /// <summary>
      /// Copy from nPos to the end; nPos must not exceed the length.
      /// </summary>
      public static StringBuilder Substring(StringBuilder sbData,int nPos)
      {
      	int nNewLength=sbData.Length-nPos;
      	Debug.Assert(nNewLength>=0);
      	StringBuilder sbResult=new StringBuilder(nNewLength);
      	sbResult.Length=nNewLength;
      	for(int nIdx=0;nIdx<nNewLength;nIdx++)
      	{
      		sbResult[nIdx]=sbData[nIdx+nPos];
      	}
      	return sbResult;
      }

      /// <summary>
      /// Copy of nLenght characters from nPos; the assertion requires that many characters to
      /// remain.
      /// </summary>
      public static StringBuilder Substring(StringBuilder sbData,int nPos,int nLenght)
      {
      	int nNewLength=sbData.Length-nPos;
      	Debug.Assert(nNewLength>=0 && nNewLength>=nLenght);
      	StringBuilder sbResult=new StringBuilder(nLenght);
      	sbResult.Length=nLenght;
      	for(int nIdx=0;nIdx<nLenght;nIdx++)
      	{
      		sbResult[nIdx]=sbData[nIdx+nPos];
      	}
      	return sbResult;
      }

		/// <summary>
		/// IndexOfNoCase takes the match first and the text second, the reverse of string.IndexOf.
		/// </summary>
		public static bool ContainsNC(string strText,string strMatch)
		{
			return IndexOfNoCase(strMatch,strText)>=0;
		}

      /// <summary>
      /// Text before the first c, or the whole text when c is absent; null and "" come back
      /// unchanged.
      /// </summary>
      public static string LeftOf(string strSrc,char c)
      {
      	if(IsEmpty(strSrc)) return strSrc;
      	int n=strSrc.IndexOf(c);
      	if(n<0) n=strSrc.Length;
      	return strSrc.Substring(0,n);
      }

      /// <summary>
      /// Upper-cases the first character and lower-cases the rest with the current culture: "hELLO
      /// wORLD" gives "Hello world".
      /// </summary>
      public static string PrvniVelke(string strText)
      {
      	if(IsEmpty(strText)) return strText;
      	char[] arrText=strText.ToCharArray();

      	arrText[0]=Char.ToUpper(arrText[0]);
      	for(int nIdx=1;nIdx<arrText.Length;nIdx++)
      	{
      		arrText[nIdx]=Char.ToLower(arrText[nIdx]);		
      	}
      	return new string(arrText);
      }

      /// <summary>
      /// Parses the first run of digits: "abc 123x45" gives 123. Text with no digit throws
      /// ExceptionMessage. nPosEnd ends on the last digit, hence the + 1 in the length.
      /// </summary>
      public static int GetFirstInt(string strText)
      {
      	int nPos=GetFirstDigitPosition(strText);
      	if(nPos<0) throw new ExceptionMessage("Nelze najít číslo v textu: "+strText);
      	int nLength=strText.Length;
      	// najdu konec
      	int nPosEnd=nPos;
      	for(int nIdx=nPos;nIdx<nLength;nIdx++)
      	{
      		if(char.IsDigit(strText,nIdx)) nPosEnd=nIdx;
      		else break;
      	}
      	// konverze
      	string strNum=strText.Substring(nPos,nPosEnd-nPos+1);
      	return int.Parse(strNum);
      }

      /// <summary>
      /// Index of the first digit, or -1 for null, "" or text without digits.
      /// </summary>
      public static int GetFirstDigitPosition(string strSrc)
      {
      	if(IsEmpty(strSrc)) return -1;
      	int nLength=strSrc.Length;
      	for(int nIdx=0;nIdx<nLength;nIdx++)
      		if(char.IsDigit(strSrc[nIdx])) return nIdx;
      	return -1;
      }

      public static bool ContainsDigit(string strSrc)
      {
      	foreach(char c in strSrc)
      		if(char.IsDigit(c)) return true;
      	return false;
      }

      /// <summary>
      /// True for an empty string, since no character fails the test.
      /// </summary>
      public static bool ContainsJustDigits(string strSrc)
      {
      	foreach(char c in strSrc)
      		if(!char.IsDigit(c)) return false;
      	return true;
      }

      /// <summary>
      /// Occurrence count of the rarest string in arrMatch, taken as the minimum of CountStrings
      /// over all of them; an empty array gives 0.
      /// </summary>
      public static int CountStrings(string strSrc,string[] arrMatch)
      {
      	if(arrMatch.Length==0) return 0;
      	int nMinMatches=CountStrings(strSrc,arrMatch[0]);
      	for(int nIdx=0;nIdx<arrMatch.Length;nIdx++)
      	{
      		int nCountNew=CountStrings(strSrc,arrMatch[nIdx]);
      		if(nCountNew<nMinMatches) nMinMatches=nCountNew;
      	}
      	return nMinMatches;
      }

      /// <summary>
      /// Counts non-overlapping, case-insensitive occurrences by jumping past each hit: "aaaa" with
      /// "aa" gives 2. An empty match gives 0, because IndexOfNoCase returns -1 for it.
      /// </summary>
      public static int CountStrings(string strSrc,string strMatch)
      {
      	int nPos=0;
      	int nCount=0;
      	while(true)
      	{
      		nPos=IndexOfNoCase(strMatch,strSrc,nPos);
      		if(nPos<0) return nCount;
      		nCount++;
      		nPos+=strMatch.Length;
      	}
      }

      /// <summary>
      /// Null text gives 0; each hit moves the cursor one past it.
      /// </summary>
      public static int CountChars(string strSrc,char ch)
      {
      	if(strSrc==null) return 0;
      	int nPos=0,nCount=0;
      	while(true)
      	{
      		nPos=strSrc.IndexOf(ch,nPos);
      		if(nPos<0) return nCount;
      		nCount++;
      		nPos++;
      	}
      }

      /// <summary>
      /// Counts c in the half-open range from nStart up to, but not including, nEnd.
      /// </summary>
      public static int CountChars(string strData,char c,int nStart,int nEnd)
      {
      	int nCount=0;
      	for(;nStart<nEnd;nStart++)
      	{
      		if(strData[nStart]==c) nCount++;
      	}
      	return nCount;
      }


      /// <summary>
      /// Last character, or '\0' for null or empty text.
      /// </summary>
      public static char GetLastChar(string strStr)
      {
      	if(IsNotEmpty(strStr)) return strStr[strStr.Length-1];
      	else return '\0';
      }


      /// <summary>
      /// Lower-cases the builder in place; null is ignored.
      /// </summary>
      public static void ToLowerSelf(StringBuilder sbData)
      {
      	if(sbData==null) return;
      	int nLength=sbData.Length;
      	for(int nIdx=0;nIdx<nLength;nIdx++)
      	{
      		sbData[nIdx]=char.ToLower(sbData[nIdx]);
      	}
      }

      /// <summary>
      /// Returns the same instance when every character is 'a' to 'z' or '/', so no new string is
      /// made. The first other character, even a digit, sends the whole string to ToLower. Null
      /// stays null.
      /// </summary>
      public static string ToLower(string str)
      {
      	if(str!=null)
      	{
      		foreach(char ctest in str)
			{
				char c=ctest;
				// anglictina
				if('a'<=c && c<='z') continue;
				// jinak divny znaky
				if(c=='/') continue;
				return str.ToLower();
			}
      		return str;
      	}
      	else return null;
      }

	/// <summary>
	/// New array of upper-cased copies; null entries stay null.
	/// </summary>
	public static string[] ToUpper(string[] arrStrings)
	{
		string[] arr=new string[arrStrings.Length];
		for (int i=0; i<arrStrings.Length; i++)
		{
			arr[i]=ToUpper(arrStrings[i]);
		}
		return arr;
	}
      public static string ToUpper(string str)
      {
      	if(str!=null) return str.ToUpper();
      	else return null;
      }

      public static bool IsNotEmpty(string str)
      {
      	return str!=null && str.Length!=0;
      }

      public static bool IsNotEmptyTrim(string str)
      {
      	if(str==null) return false;
      	return IsNotEmpty(str.Trim());
      }

      public static bool IsSomeSlash(char c)
      {
      	return c=='\\' || c=='/';
      }

      /// <summary>
      /// ASCII letters and digits only, unlike IsDigitOrLetter, which accepts any Unicode letter or
      /// digit.
      /// </summary>
      public static bool IsAlphaNumeric(char chr)
      {
      	return ('a' <= chr && chr <= 'z' 
      		 || 'A' <= chr && chr <= 'Z'
      		 || '0' <= chr && chr <= '9');
      }

	/// <summary>
	/// Removes every character except ASCII letters, digits, '-', '.', '/', '\' and '_': "a b!c_d"
	/// gives "abc_d". Accented letters are removed too.
	/// </summary>
	public static string RemoveNonAlphaNumericCharsLeaveUnder(string strText)
	{
		if(strText==null) return strText;

		// Each character to remove is recorded once, so Replace runs once per distinct character
		// rather than once per occurrence.
		SortedList slCharsToDelete=new SortedList();
		foreach(char c in strText)
		{
			switch(c)
			{
				case '-':
				case '.':
				case '/':
				case '\\':
				case '_':
					// continue here applies to the foreach, so kept punctuation skips the
					// alphanumeric test.
					continue;
			}
			if(!IsAlphaNumeric(c))
			{
				if(!slCharsToDelete.ContainsKey(c))
					slCharsToDelete.Add(c,null);
			}
		}

		foreach(DictionaryEntry de in slCharsToDelete)
		{
			string strChar=new string((char) de.Key,1);
			strText=strText.Replace(strChar,"");
		}
		
		return strText;
	}
	
      /// <summary>
      /// Requires at least two characters, so a lone '"' does not count as quoted text.
      /// </summary>
      public static bool IsInQuotes(string strText)
      {
      	if(strText==null || strText.Length<2) return false;
      	bool bBegin=strText[0]=='\"';
      	bool bEnd=strText[strText.Length-1]=='\"';
      	return bBegin && bEnd;

      }

      public static bool IsInSingleQuotes(string strText)
      {
      	if(strText==null || strText.Length<2) return false;
      	bool bBegin=strText[0]=='\'';
      	bool bEnd=strText[strText.Length-1]=='\'';
      	return bBegin && bEnd;
      }

      /// <summary>
      /// Removes one pair of matching outer quotes, double or single: "'x'" gives "x". Mixed quotes
      /// are left alone.
      /// </summary>
      public static string TrimQuotes(string strText)
      {
      	if(IsInQuotes(strText) || IsInSingleQuotes(strText))
      		return strText.Substring(1,strText.Length-2);
      	return strText;
      }

      /// <summary>
      /// Length of the shared prefix, with null read as "": "abcd" and "abxd" give 2.
      /// </summary>
      public static int GetCommonBeginLength(string strA,string strB)
      {
      	if(strA==null) strA="";
      	if(strB==null) strB="";
      	int nLengthMin=Math.Min(strA.Length,strB.Length);
      	for(int nIdx=0;nIdx<nLengthMin;nIdx++)
      	{
      		if(strA[nIdx]!=strB[nIdx])
      		{
      			return nIdx;
      		}
      	}
      	return nLengthMin;
      }

      /// <summary>
      /// Length of the shared suffix, walking both strings from the end. For "running" and
      /// "jumping" the walk stops at index 3 of the first string, so the result is 7 - (1 + 3) = 3.
      /// When one string ends the other, nIdxA stops just before the overlap, as in "ab" and "b"
      /// giving 1.
      /// </summary>
      public static int GetCommonEndLength(string strA,string strB)
      {
      	if(strA==null) strA="";
      	if(strB==null) strB="";
      	int nIdxA=strA.Length-1;
      	for(int nIdxB=strB.Length-1;nIdxA>=0 && nIdxB>=0;--nIdxA,--nIdxB)
      	{
      		if(strA[nIdxA]!=strB[nIdxB])
      		{
      			break;
      		}
      	}
      	
      	return (strA.Length)-(1+nIdxA);
      }

      public static bool ExistsInArrayNoCase(string strStr,string[] arr)
      {
      	foreach(string strOneOf in arr)
      		if(EqualNoCase(strOneOf,strStr)) return true;
      	return false;
      }

      /// <summary>
      /// Uses string.Compare ignoring case under the current culture; two nulls are equal, while
      /// null and non-null are not.
      /// </summary>
      public static bool EqualNoCase(string strA,string strB)
      {
      	return string.Compare(strA,strB,true)==0;
      }

      /// <summary>
      /// Equal lengths are required first, then each pair is compared through the ASCII-fast
      /// ToLower.
      /// </summary>
      public static bool EqualNoCase(StringBuilder sbA,StringBuilder sbB)
      {
      	if(sbA.Length!=sbB.Length) return false;
      	int nLength=sbA.Length;
      	for(int nIdx=0;nIdx<nLength;nIdx++)
      	{
      		if(ToLower(sbA[nIdx])!=ToLower(sbB[nIdx])) return false;
      	}
      	return true;

      }

	  /// <summary>
	  /// Same per-character rule between a StringContent and a string.
	  /// </summary>
	  public static bool EqualNoCase(ME.Html.StringContent sbA,string  sbB)
      {
      	if(sbA.Length!=sbB.Length) return false;
      	int nLength=sbA.Length;
      	for(int nIdx=0;nIdx<nLength;nIdx++)
      		if(ToLower(sbA[nIdx])!=ToLower(sbB[nIdx])) return false;
      	return true;
      }

		/// <summary>
		/// True only when the builder holds exactly one character equal to c; case is not folded
		/// here.
		/// </summary>
		public static bool EqualNoCase(StringBuilder sbA, char c)
		{
			return sbA.Length==1 && sbA[0]==c;
		}

      public static string GetNonNullString(string strStr)
      {
      	if(strStr!=null) return strStr;
      	return "";
      }

		/// <summary>
		/// Zero-based word split by whitespace only, unlike SplitToWords: "  a bb  ccc" with 1
		/// gives "bb", and with 3 gives null. Null text gives null.
		/// </summary>
		public static string GetNthWord(string strSrc,int nWordIdx)
		{
			if(strSrc==null) return null;
			int nLength=strSrc.Length;
			int nPos=SkipWhiteChars(strSrc,0);
			for(;nWordIdx>0;--nWordIdx)
			{
				nPos=SkipNonWhiteChars(strSrc,nPos);
				nPos=SkipWhiteChars(strSrc,nPos);
				// Running out of text while skipping means there are fewer words than requested.
				if(nPos>=nLength) return null;
			}
			int nLastPos=SkipNonWhiteChars(strSrc,nPos);
			if(nLastPos-nPos==0) return null;
			return strSrc.Substring(nPos,nLastPos-nPos);
		}

		public static string SourceOrDefault(string strSource,string strDefault)
		{
			if(strSource!=null) return strSource;
			return strDefault;
		}

		/// <summary>
		/// Trims only space, tab, CR and LF, unlike string.Trim, which removes all Unicode
		/// whitespace.
		/// </summary>
		public static string TrimStart(string strStr)
		{
			return strStr.TrimStart (' ', '\t','\r','\n');
		}

		public static string TrimEnd(string strStr)
		{
			return strStr.TrimEnd (' ', '\t','\r','\n');
		}

		/// <summary>
		/// Null-safe Trim: null comes back as null.
		/// </summary>
		public static string Trim(string strStr)
		{
			if(strStr!=null) 
			{
				strStr=strStr.Trim();
			}
			return strStr;
		}

		/// <summary>
		/// Returns the first index at or after nIdx that is not whitespace, or the length when none
		/// is left.
		/// </summary>
		public static int SkipWhiteChars(string strText,int nIdx)
		{
			Debug.Assert(nIdx>=0);
			int nLength=strText.Length;
			while(nIdx<nLength)
			{
				if(!char.IsWhiteSpace(strText,nIdx)) break;
				++nIdx;
			}
			return nIdx;
		}

		/// <summary>
		/// Returns the index just after a run of digits starting at nIdx.
		/// </summary>
		public static int SkipDigits(string strText,int nIdx)
		{
			Debug.Assert(nIdx>=0);
			int nLength=strText.Length;
			while(nIdx<nLength)
			{
				if(!char.IsDigit(strText,nIdx)) break;
				++nIdx;
			}
			return nIdx;
		}

		/// <summary>
		/// Returns the first whitespace index at or after nIdx, or the length.
		/// </summary>
		public static int SkipNonWhiteChars(string strText,int nIdx)
		{
			Debug.Assert(nIdx>=0);
			int nLength=strText.Length;
			while(nIdx<nLength)
			{
				if(char.IsWhiteSpace(strText,nIdx)) break;
				++nIdx;
			}
			return nIdx;
		}

      /// <summary>
      /// Index of the nCount-th occurrence, or -1 if there are fewer. Each search starts one past
      /// the previous hit, so overlaps count: "aaa" with "aa" and 2 gives 1. An nCount of 0 gives
      /// -1.
      /// </summary>
      public static int FindIndexOfMulti(string strSource,string strMatch,int nCount)
      {
      	Debug.Assert(nCount>=0);
      	int nResult=-1;
      	for(int nIdx=0;nIdx<nCount;nIdx++)
      	{
      		nResult++;
      		nResult=strSource.IndexOf(strMatch,nResult);
      		if(nResult<0) return -1;
      	}
      	return nResult;
      }

      public static int IndexOfNoCase(string strMatch, string strData)
      {
      	return IndexOfNoCase(strMatch,strData,0);
      }

      /// <summary>
      /// Upper-cases each character pair with char.ToUpper; a null or empty match or text gives -1.
      /// IndexOfNoCase("world", "Hello World") gives 6, and a start past the last fitting position
      /// gives -1.
      /// </summary>
      public static int IndexOfNoCase(string strMatch, string strData,int nStart)
      {
      	if(! (strMatch!=null && strMatch!="" && strData!=null && strData!="")) return -1;

      	char cFirst=char.ToUpper(strMatch[0]);
      	int nMatchLength=strMatch.Length;
      	int nEnd=strData.Length-nMatchLength;
      	for(int nPos=nStart;nPos<=nEnd;++nPos)
      	{
      		if(char.ToUpper(strData[nPos])==cFirst)
      		{
      			int nIdx=0;
      			for(;nIdx<nMatchLength;nIdx++)
      			{
      				if(char.ToUpper(strMatch[nIdx])!=char.ToUpper(strData[nPos+nIdx])) break;
      			}
      			if(nIdx==nMatchLength)  return nPos;
      		}
      	}
      	return -1;
      }
	}
}
