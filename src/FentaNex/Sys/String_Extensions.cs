using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;

namespace FentaNex.Sys
{
   /// <summary>Rozšíření pro třídu String</summary>
   public static class String_Extensions
   {
      /// <summary>Vrátí znaky z textu, které jsou číslicové ('0'-'9'), dokud se nenarazí na jiný znak,
      /// který nemá typ 'číslice'</summary>
      public static string GetStartingDigits(this string strText)
         {
         // - optimize
         if (strText.IsNullOrEmptyString()) return strText;
         //
         System.Text.StringBuilder sb = new System.Text.StringBuilder(strText.Length);
         // Only the leading run of digits is copied. Copying stops at the first other character.
         foreach (char c in strText)
            {
            if (c.IsDigit()) sb.Append(c);
            else break;
            }
         return sb.ToString();
         }
      /// <summary>Nahradí znaky STX v textu "mezerou" a vrený nový text</summary>
      public static string ReplaceEscapeCharsBySpace(this string strText)
         {
         // Only character code 2 is replaced. Other control characters stay.
         char cStx = '\x2';
         if (strText.Contains(cStx))
            {
            strText = strText.Replace(cStx, ' ');
            }
         return strText;
         }
      /// <summary>Vrátí počet nemezerových znaků v textu</summary>
      public static int NonWhiteKidCharCount(this string strText)
         {
         int nNonSpaceCount = 0;
         foreach (char c in strText)
            {
            if (!c.IsWhiteSpace()) nNonSpaceCount++;
            }
         return nNonSpaceCount;
         }
      /// <summary>Vrací true pokud text začíná některým z prvků v poli 'arrMatches'</summary>
      public static bool StartsWithAnyOf(this string strText, params string[] arrMatches)
         {
         // The comparison uses the current culture. An empty match string always matches.
         return arrMatches.Any(a => strText.StartsWith(a));
         }
      /// <summary>Vrací true pokud text obsahuje dopředné nebo zpětné lomítko</summary>
      public static bool ObsahujeLomitka(this string strText)
         {
         return strText.Contains('\\') || strText.Contains('/');
         }
      /// <summary>Konverze textu na array integerů o daném znaku. Podmínkou je, že text obsahuje pouze integery
      /// oddělěné zvoleným znakem</summary>
      public static Int32[] ToIntArray(this string strText, string strDelimiter)
         {
         List<Int32> l = new List<Int32>();
         // Sections come from SplitToSections, which keeps empty inner sections, so "1;;2" throws
         // on the empty item instead of skipping it.
         String[] arrSrcs = strText.SplitToSections(strDelimiter);
         foreach (String s in arrSrcs)
            {
            Int32 nVal;
            if (Int32.TryParse(s, out nVal))
               {
               l.Add(nVal);
               }
            else throw new Exception("Syntaktická chyba: Řetězec \"" + strText + "\" obsahuje položku, která není celé číslo: " + s);
            }
         return l.ToArray();
         }
      /// <summary>Rozdělí strText na slova, tato separuje znakem funIsWordTerminator</summary>
      public static String[] SplitToWords(this string strText, Func<char, bool> funIsWordTerminator)
         {
         if (strText == null) return new String[] { };
         // - work
         List<String> slova = new List<string>();
         // The text is trimmed first. Words are maximal runs of non-terminator characters, and
         // whitespace-only words are dropped, so the result never contains empty entries. A null
         // text gives an empty array.
         strText = strText.Trim();
         int p = 0;
         int len = strText.Length;
         while (p < len)
            {
            // použij slovo kromě koncových gramatických znaků
            while (p < len && funIsWordTerminator(strText[p])) p++;
            int nBegin = p;
            while (p < len && !funIsWordTerminator(strText[p])) p++;
            String strWord = strText.Substring(nBegin, p - nBegin);
            if (strWord.IsNotEmptyTrim()) slova.Add(strWord);
            }
         return slova.ToArray();
         }
      /// <summary>Odřízne počátek a konec textu strText a vrátí new string(s). Počet řezaných znaků je určen argumenty 'nFirstChars' a 'nLastChars'</summary>
      public static string TrimBeginEndChars(this string strText, int nFirstChars, int nLastChars)
         {
         if (nFirstChars < 0) throw new ArgumentOutOfRangeException();
         if (nLastChars < 0) throw new ArgumentOutOfRangeException();
         // When the two counts together exceed the length, the result is "" instead of an
         // exception. Negative counts are rejected above.
         if ((nFirstChars + nLastChars) > strText.Length) return "";
         // - work
         return strText.Substring(nFirstChars, (strText.Length - nFirstChars - nLastChars));
         }
      /// <summary>Dekomponuje text na řádky a zároveň i na řádkové oddělovače, vrací Enumerable s nastřádanými stringy!</summary>
      public static IEnumerable<string> SplitToLinesAndLineBreaks(this string strText)
         {
         // - všechny oddělovače linek nahraď za \n
         strText = strText.Replace("\r\n", "\n");
         StringBuilder sb = new StringBuilder();
         foreach (char c in strText)
            {
            switch (c)
               {
                  case '\n':
                  case '\r':
                     // - nastřádáme odřádkované texty
                     if (sb.Length > 0) { yield return sb.ToString(); sb.Clear(); }
                     yield return new string(c, 1);
                     break;
                  default:
                     sb.Append(c);
                     break;
               }
            }
         if (sb.Length > 0) yield return sb.ToString();
         }
      /// <summary>Reduces all whitespace chars by one leaving other chars unchanged</summary>
      public static string ReduceWhiteSpaces(this string strText)
         {
         StringBuilder sb = new StringBuilder(strText.Length);
         bool bWhiteSpace = false;
         foreach (char c in strText)
            {
            // NBSP does not count as whitespace here, so it is always copied and it ends a
            // whitespace run. Only the first character of each run is kept, whatever its kind: "a
            // \t b" becomes "a b".
            if (IsWhiteSpaceWithoutNbsp(c))
               {
               if (!bWhiteSpace)
                  {
                  bWhiteSpace = true;
                  sb.Append(c);
                  }
               }
            else
               {
               bWhiteSpace = false;
               sb.Append(c);
               }
            }
         return sb.ToString();
         }
      /// <summary>Concats the string + the enumeration of strings</summary>
      public static IEnumerable<string> Concat(this IEnumerable<string> arrA, string strText)
         {
         return arrA.Concat(new string[] { strText });
         }
      /// <summary>Concats the string + the enumeration of strings</summary>
      public static IEnumerable<string> Concat(this string strText, IEnumerable<string> arrB)
         {
         return new string[] { strText }.Concat(arrB);
         }
      /// <summary>Removes any character that is not alphanumeric and '-' and '_' basically</summary>
      public static string RemoveNonAlphaNumericChars(this string strText)
         {
         if (strText == null) return strText;
         // - remove non alphanumeric chars
         return strText.Replace('_', '-').RemoveNonAlphaNumericCharsLeaveUnder();
         }
      /// <summary>Removes any character that is not alphanumeric and not_'-'_'_'_and_not_'.'</summary>
      public static string RemoveNonAlphaNumericCharsLeaveUnder(this string strText)
         {
         if (strText == null) return strText;
         // - odstraníme všechny znaky, které nejsou alphanumerické a zároveň nejsou pomlčky a podtržítka
         Mnozina<char> nonAlphaNumericChars = new Mnozina<char>();
         foreach (char c in strText)
            {
            switch (c)
               {
                  // These punctuation characters are kept along with letters and digits.
                  case '-':
                  case '.':
                  case '/':
                  case '\\':
                  case '_':
                     continue;
               }
            if (!c.IsAlphaNumeric())
               {
               // The distinct characters to remove are collected first, so that each one costs a
               // single Replace over the text.
               if (!nonAlphaNumericChars.Contains(c)) nonAlphaNumericChars.Add(c);
               }
            }
         foreach (char c in nonAlphaNumericChars)
            {
            string strChar = new string(c, 1);
            strText = strText.Replace(strChar, "");
            }
         return strText;
         }
      /// <summary>Vrací true pokud je na dané pozici text daný znak</summary>
      public static bool IsCharAt(this string strText, int nPos, char cMatch)
         {
         return (strText.CharAtIndexSafe(nPos) == cMatch);
         }
      /// <summary>Vrací znak na pozici 'nPos', případně '\0'</summary>
      public static char CharAtIndexSafe(this string strText, int nPos)
         {
         // Out-of-range positions, including negative ones, give '\0' instead of throwing.
         return ((nPos >= 0 && nPos < strText.Length) ? strText[nPos] : (char)0);
         }
      /// <summary>Skokne na první nemezerový znak od pozice 'nIdx', tento výsledný index vrací jako návratovou hodnotu</summary>
      public static int SkipWhiteChars(this string strText, int nIdx)
         {
         if (nIdx < 0) throw new ArgumentOutOfRangeException("nIdx");
         // 
         int nCount = strText.Length;
         while (nIdx < nCount && char.IsWhiteSpace(strText, nIdx)) nIdx++;
         return nIdx;
         }
      /// <summary>Vrací true pokud text obsahuje velké písmeno</summary>
      public static bool ContainsUppercaseLetter(this string strText)
         {
         return strText.Any(a => a.IsLetter() && a.IsUppercase());
         }
      /// <summary>Vrací true pokud text obsahuje malé písmeno</summary>
      public static bool ContainsLowercaseLetter(this string strText)
         {
         return strText.Any(a => a.IsLetter() && a.IsLowercase());
         }
      /// <summary>Vrací true pokud text obsahuje číslo</summary>
      public static bool ContainsDigit(this string strText)
         {
         return strText.Any(a => a.IsDigit());
         }
      /// <summary>Vrací true pokud text obsahuje písmeno (velké i malé)</summary>
      public static bool ContainsLetter(this string strText)
         {
         return strText.Any(a => a.IsLetter());
         }
      /// <summary>Vrací true pokud text obsahuje speciální znak: !@#$%^&amp;*()_+-=[]{}|;':"&lt;,&gt;./?</summary>
      public static bool ContainsSpecial(this string strText)
         {
         return strText.Any(a => a.IsSpecial());
         }
      /// <summary>Vrací počet speciálních znaků v textu: !@#$%^&amp;*()_+-=[]{}|;':"&lt;,&gt;./?</summary>
      public static int CountSpecialChars(this string strText)
         {
         return (strText.Where(a => a.IsSpecial()).Count());
         }
      /// <summary>Trim text to max count of chars and add " ..."</summary>
      public static string TrimToMax(this string strText, int nMaxCount)
         {
         // - orízneme mezery
         strText = strText?.Trim();
         // -
         if (strText.Length > nMaxCount)
            {
            // The cut starts two characters before the limit and moves left to a whitespace, so
            // the text is cut at a word boundary. For "hello world foo" with a limit of 10, the
            // cut starts at index 8, walks back to the space at index 5, and the result is "hello
            // ...".
            int nPos = nMaxCount - 2;
            // - hledej druhotně nejprve nemezeru, teprve v ní hledej mezeru
            if (!char.IsWhiteSpace(strText[nPos]) && !char.IsWhiteSpace(strText[nPos + 1]))
               {
               while (nPos > 0)
                  {
                  if (char.IsWhiteSpace(strText[nPos])) break; // konec třeba, když nemáme už nic dalšího
                  nPos--;
                  }
               }
            // If no whitespace was found, the cut falls back to the full limit, so a single long
            // word is cut at nMaxCount characters. The " ..." suffix is appended after that, so
            // the result can be up to four characters longer than nMaxCount.
            if (nPos == 0) nPos = nMaxCount;
            // - teď najdi první nemezeru od pozice nPos směrem doleva
            while (nPos > 0)
               {
               if (!char.IsWhiteSpace(strText[nPos - 1])) break;
               nPos--;
               }
            strText = strText.Substring(0, nPos);
            strText += " ...";
            }
         return strText;
         }
      /// <summary>Přidej k prvkům stringu další string, očekává že jsou oddělěné mezerami</summary>
      public static string HtmlAddClass(this string strText, string strAddClass)
         {
         // - nemusíme nic zase dávat zpět
         if (strAddClass.IsEmpty()) return strText;
         // - zpracuj
         String strTmp = "";
         // The result is trimmed and separated by exactly one space. A null or empty text with a
         // class returns just the class.
         if (strText.IsNotEmpty()) strTmp = strText.Trim();
         strAddClass = strAddClass.TrimSafe();
         if (strAddClass.IsNotEmpty())
            {
            if (strTmp.Length > 0) strTmp += " ";
            strTmp += strAddClass;
            }
         return strTmp;
         }
      /// <summary>Převedě base64-kodovaný string na byte[], nebo něco vyhodí nebo vrací null!</summary>
      public static byte[] FromBase64(this string strData)
         {
         // Null gives null. Invalid Base64 throws from Convert.
         if (strData == null) return null;
         // -
         return Convert.FromBase64String(strData);
         }
      /// <summary>Replace time marks (if any) in text. Use "#TimeMark#" as default timemark.</summary>
      public static string ReplaceTimeMarks(this string strText, DateTime dtDate, string strTimeMark = "#TimeMark#")
         {
         if (strText.IsEmpty()) return strText;
         // - řešení specifické - nahrazení časové značky v exportním souboru
         if (strTimeMark.IsNotEmpty() && strText.Contains(strTimeMark))
            {
            // Every occurrence of the mark is replaced by the same date text.
            string strDateTimeMark = dtDate.ToFileNameMarkSec();
            strText = strText.Replace(strTimeMark, strDateTimeMark);
            }
         return strText;
         }
      /// <summary>Rozdělí text na pole celých čísel</summary>
      public static int[] SplitToIntegers(this string strText, char cSeparator)
         {
         // This placeholder text is treated like null and gives an empty array. An empty string
         // splits into one empty part and throws.
         if (strText == null || strText == "--- neurčeno ---") return new int[] { };
         // -
         List<int> vyp = new List<int>();
         string[] parts = strText.Split(cSeparator);
         foreach (string part in parts)
            {
            int nValue;
            if (!int.TryParse(part, out nValue))
               {
               throw new ArgumentException(string.Format("Toto není pole integerů oddělené znakem '{0}': \"{1}\" ", cSeparator, strText));
               }
            vyp.Add(nValue);
            }
         return vyp.ToArray();
         }
      /// <summary>Odtsraní všechny mezery z textu, nemezerové znaky úplně ponechá</summary>
      public static string RemoveWhitespaces(this string strText)
         {
         if (strText.IsEmpty()) return strText;
         // Text without whitespace is returned as the same instance, with no copy.
         if (!strText.ContainsWhiteSpace()) return strText;
         // - work
         StringBuilder sb = new StringBuilder(strText.Length);
         foreach (char c in strText) { if (!IsWhiteSpace(c)) sb.Append(c); }
         return sb.ToString();
         }
      /// <summary>Vrací true pokud text obsahuje nějaký běžný whitespace</summary>
      public static bool ContainsWhiteSpace(this string strText)
         {
         if (strText.IsEmpty()) return false;
         return strText.Any(a => a.IsWhiteSpace());
         }
      /// <summary>Vrací array obsahující kontigentní (souvisle od sebe) segmenty textu roztříděné podle následujících kategorií:
      /// písmena, číslice, mezery, ostatní.
      /// Např. "Domi-no2Koule3" na ["Domi", "-", "no", "2", "Koule", "3"] atd</summary>
      public static string[] SplitLettersDigitsOther(this string strText, bool bAcceptDecimalPoint, bool bAcceptPlusMinusAsDigit)
         {
         // A null or empty input returns a one-element array holding that same input, not an empty
         // array.
         if (strText.IsEmpty()) return new string[] { strText };
         // -
         List<String> segments = new List<string>();
         String strPart;
         int p = 0;
         // Segments are built from runs of the same character class. With both flags set, "-1.5kg"
         // gives ["-1.5", "kg"]: the sign and the decimal point join the digit run.
         ECharTyp prozkoumej = GetCharTyp(strText[0], bAcceptDecimalPoint, bAcceptPlusMinusAsDigit);
         for (int i = 1; i < strText.Length; i++)
            {
            char c = strText[i];
            ECharTyp ct = GetCharTyp(c, bAcceptDecimalPoint, bAcceptPlusMinusAsDigit);
            if (ct != prozkoumej) // segment končí
               {
               strPart = strText.Substring(p, (i - p));
               segments.Add(strPart);
               prozkoumej = ct;
               p = i;
               }
            }
         strPart = strText.Substring(p, (strText.Length - p));
         segments.Add(strPart);
         return segments.ToArray();
         }
      private enum ECharTyp { Letter, Digit, WhiteSpace, Other }
      private static ECharTyp GetCharTyp(char c, bool bAcceptDecimalPoint, bool bAcceptPlusMinusAsDigit)
         {
         // The flag checks come before the digit and letter tests, so '.', '+' and '-' are
         // classified as digits only when the matching flag is set.
         if (bAcceptDecimalPoint && c == '.') return ECharTyp.Digit; // desetinná tečka je také číslo
         if (bAcceptPlusMinusAsDigit && (c == '-' || c == '+')) return ECharTyp.Digit; // - a + je také číslo
         if (c.IsDigit()) return ECharTyp.Digit;
         if (c.IsLetter()) return ECharTyp.Letter;
         if (c.IsWhiteSpace()) return ECharTyp.WhiteSpace;
         return ECharTyp.Other;
         }
      /// <summary>Rozdělá text na slova v závislosti na kontrole výstupu funkce IsWhiteSpace. Prázdná slova nejsou naplněna do výstupu</summary>
      public static string[] SplitByWhiteSpaces(this string strText)
         {
         if (strText == null) return new string[] { };
         // -
         List<String> arrSlova = new List<string>();
         strText = strText.Trim();
         int p = 0;
         int len = strText.Length;
         while (p < len)
            {
            // použij slovo kromě koncových gramatických znaků
            while (p < len && IsWhiteSpace(strText[p])) p++;
            int nBegin = p;
            while (p < len && !IsWhiteSpace(strText[p])) p++;
            // Each word is trimmed again, and empty words are never added.
            String strWord = strText.Substring(nBegin, (p - nBegin)).TrimSafe();
            if (strWord.IsNotEmpty()) arrSlova.Add(strWord);
            }
         return arrSlova.ToArray();
         }
      /// <summary>Rozdělá text na slova v závislosti na kontrole výstupu funkce IsWordSeparator. Prázdná slova nejsou naplněna do výstupu</summary>
      public static string[] SplitToWords(this string strText)
         {
         if (strText == null) return new string[] { };
         // -
         List<String> arrSlova = new List<string>();
         strText = strText.Trim();
         int p = 0;
         int len = strText.Length;
         while (p < len)
            {
            // použij slovo kromě koncových gramatických znaků
            while (p < len && IsWordSeparator(strText[p])) p++;
            int nBegin = p;
            while (p < len && !(IsWordSeparator(strText[p]))) p++;
            String strWord = strText.Substring(nBegin, (p - nBegin));
            if (strWord.IsNotEmptyTrim()) arrSlova.Add(strWord);
            }
         return arrSlova.ToArray();
         }
      /// <summary>Určuje zda znak je oddělovač slov</summary>
      public static bool IsWordSeparator(char c)
         {
         // - conditions
         return
             char.IsControl(c) || char.IsSeparator(c) || char.IsSurrogate(c) || char.IsSymbol(c) || char.IsWhiteSpace(c) ||
             c == '.' || c == ',' || c == ':' || c == ';' ||
             c == '\'' || c == '"' || c == '%' || c == '-' || c == '_' ||
             c == '*' || c == '$' || c == '/' || c == '!' || c == '?' || c == '[' || c == ']' ||
             c == '&' || c == '\u201E' || c == '\u201C' || c == '«' || c == '»' ||
             c == '•' || c == '–' || c == '…' || c == '(' || c == ')';
         }
      /// <summary>Like String.Split, but returns string[]</summary>
      public static string[] SplitToSectionsStr(this string strSrc, string strDelim)
         {
         return SplitToSections(strSrc, strDelim).ToArray();
         }
      /// <summary>Like SplitToSections, but returned segments are trimmed</summary>
      public static string[] SplitToSectionsTrim(this string strText, string strSplitter)
         {
         return strText.SplitToSections(strSplitter).Select(a => a.Trim()).ToArray();
         }
      /// <summary>Like String.Split, but returns empty sections too!</summary>
      /// <summary>
      /// The digits of the text joined into one number ("100 g" → 100, "1-2" → 12); a text without digits gives 0.
      /// </summary>
      public static int GetJoinedIntValue(this string strText)
         {
         string strDigits = new string((strText ?? "").Where(c => c >= '0' && c <= '9').ToArray());
         return strDigits.Length == 0 ? 0 : int.Parse(strDigits);
         }
      public static string[] SplitToSections(this string strSrc, string strDelim)
         {
         return strSrc.SplitToSectionsInternal(strDelim).ToArray();
         }
      private static IEnumerable<string> SplitToSectionsInternal(this string strSrc, string strDelim)
         {
         if (strSrc == null) yield break;
         // Starting one delimiter-length before zero makes the first section begin at index 0. For
         // "a;;b" split on ";" this yields "a", "", "b". A trailing delimiter adds no empty last
         // section: "a;" yields only "a", because the final empty piece is kept only when a
         // delimiter follows it. Each section is trimmed.
         int nEnd = -(strDelim.Length);
         while (nEnd < strSrc.Length)
            {
            int nPos = nEnd + strDelim.Length;
            nEnd = strSrc.IndexOf(strDelim, nPos);
            if (nEnd < 0) nEnd = strSrc.Length;
            String strSection = strSrc.Substring(nPos, (nEnd - nPos)).Trim();
            // A section that ends at a delimiter is always yielded, even when it is empty. The
            // last section, which runs to the end of the text, is yielded only when it is not
            // empty.
            if (nEnd < strSrc.Length || strSection != "")
               {
               yield return strSection;
               }
            }
         }
      /// <summary>Rozseká text dle ';' jako oddělovače. Každý úsek ještě oseká mezery (Trim()) a vrací string[] pole</summary>
      public static string[] SplitToSectionsTrim(this string strText, char cSplitter)
         {
         // Blank sections are dropped after trimming, so only non-empty items remain.
         return strText.Split(new char[] { cSplitter }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.IsNotEmpty()).ToArray();
         }
      /// <summary>Kontroluje zda konktrolovaný text obsahuje některý z daných znaků.</summary>
      public static bool ContainsAnyOf(this string strText, params char[] arrChars)
         {
         if (strText.IsEmpty()) return false;
         return (strText.IndexOfAny(arrChars) >= 0);
         }

      /// <summary>Vrací true pokud některá položka pole 'arrMatches' je obsažena v textu 'strText'. U porovnání se
      /// nerozlišuje velikost písma</summary>
      public static bool ContainsAnyOfNoCase(this string strText, string[] arrMatches)
         {
         return arrMatches.Any(a => strText.ContainsNoCase(a));
         }
      /// <summary>Porovnává dva stringy takto: null == ""</summary>
      public static bool EqualsSafe(this string a, string b)
         {
         // Empty strings are mapped to null, so null and "" compare equal. Whitespace-only text is
         // not treated as empty.
         if (a == "") a = null;
         if (b == "") b = null;
         if (a == b) return true;
         return false;
         }
      /// <summary>Vrací poslední pozici číselné číslice</summary>
      public static int IndexOfLastDigit(this string strText)
         {
         for (int x = strText.Length - 1; x >= 0; x--)
            {
            char c = strText[x];
            if (c.IsDigit()) return x;
            }
         return -1;
         }
      /// <summary>Parsuje text hledaný text mezi dvěma hraničními texty</summary>
      public static string[] ParseBetweenAll(this string strText, string strFirst, string strLast)
         {
         List<string> l = new List<string>();
         // A null text gives null rather than an empty array.
         if (strText == null) return null;
         int nPos = 0;
         while (true)
            {
            // Each search starts right after the previous start marker, so the loop always moves
            // forward. It stops at the first start marker that has no end marker after it.
            nPos = strText.IndexOf(strFirst, nPos);
            if (nPos < 0) break;
            nPos += strFirst.Length;
            int nEndPos = strText.IndexOf(strLast, nPos);
            if (nEndPos < 0) break;
            string strRes = strText.Substring(nPos, nEndPos - nPos);
            l.Add(strRes);
            }
         return l.ToArray();
         }
      /// <summary>Rozseká řetězec dle předaných oddělovačů a každý fragment odtrimuje.
      /// Prázdné prvky odebere.</summary>
      public static string[] SplitAndTrim(this string strText, params char[] arrParams)
         {
         if (strText == null) return null;
         // Blank fragments are removed after trimming. A null text gives null.
         return strText.Split(arrParams, StringSplitOptions.RemoveEmptyEntries).Select(a => a.TrimSafe()).Where(a => a.IsNotEmpty()).ToArray();
         }
      /// <summary>Description: Kontroluje zda konktrolovaný text obsahuje zadaný char.</summary>
      public static bool Contains(this string strText, char c)
         {
         if (strText == null) return false;
         return strText.IndexOf(c) >= 0;
         }
      /// <summary>Convert "C# string text" to "C# string literal" so escape chars are escaped by an escape char etc</summary>
      public static string ToCSharpLiteral(this string strText)
         {
         if (strText == null) return "null";
         // Backslashes, quotes, CR, LF and TAB are escaped, and the whole text is wrapped in quotes. Null becomes
         // the bare word null.
         strText = strText.Replace("\\", "\\\\");
         strText = strText.Replace("\"", "\\\"");
         strText = strText.Replace("\r", "\\r");
         strText = strText.Replace("\n", "\\n");
         strText = strText.Replace("\t", "\\t");
         strText = "\"" + strText + "\"";
         return strText;
         }
      /// <summary>Like String.LastIndexOfAny()</summary>
      public static int LastIndexOfAny(this string strText, params char[] arrChars)
         {
         return strText.LastIndexOfAny(arrChars);
         }
      /// <summary>Kontroluje zda text má specifikovanou délku v parametru. V případě, že nemá vyvolá výjimku</summary>
      public static void CheckExactLenght(this string strText, int nLen)
         {
         // Null counts as length 0, so it passes only when nLen is 0.
         if (strText == null) strText = "";
         if (strText.Length != nLen)
            throw new Exception(string.Format("Text nemá specifikovanou délku {0} znaků.\nText:\n{1}", nLen, strText));
         }
      /// <summary>Kontroluje zda text splňuje podmínek maximální délky v parametru. V případě, že je text delší, vyvolá výjimku</summary>
      public static void CheckMaxLenght(this string strText, int nMaxLen)
         {
         // Null always passes the maximum check.
         if (strText == null) return;
         if (strText.Length > nMaxLen)
            {
            throw new Exception(string.Format("Text je příliš dlouhý. Má {0} znaků, je povoleno jen {1}.\nText:\n{2}", strText.Length, nMaxLen, strText));
            }
         }
      /// <summary>Kontroluje zda text splňuje podmínek minimální délky v parametru. V případě, že je kratší než povolený limit vyvolá výjimku</summary>
      public static void CheckMinLenght(this string strText, int nMinLen)
         {
         // Null counts as length 0.
         if (strText == null) strText = "";
         if (strText.Length < nMinLen)
            {
            throw new Exception(string.Format("Text je příliš krátký. Má {0} znaků, je povoleno jen {1}.\nText:\n{2}", strText.Length, nMinLen, strText));
            }
         }
      /// <summary>Like text.Length, but returns 0 when the text is null</summary>
      public static int LengthSafe(this string strText)
         {
         if (strText != null) return strText.Length;
         return 0;
         }
      /// <summary>Rearanguje řetězec tak, že první písmeno převede na velké (prvky ostatní nechá beze změny)</summary>
      public static string FirstCharToUpper(this string strText)
         {
         if (strText.IsEmpty()) return strText;
         return (strText[0].ToUpper()).ToString() + strText.Substring(1);
         }
      /// <summary>Rearanguje řetězec tak, že první písmeno převede na malé (prvky ostatní nechá beze změny</summary>
      public static string FirstCharToLower(this string strText)
         {
         if (strText.IsEmpty()) return strText;
         return (strText[0].ToLower()).ToString() + strText.Substring(1);
         }
      /// <summary>Dekóduje zakódovaný řetězec zpět na byte[]</summary>
      public static byte[] DecodeBase64(this string strText)
         {
         return Convert.FromBase64String(strText);
         }
      /// <summary>Najde nejkratší a nejdříve se vyskytující text mezi dvěma koncovými texty</summary>
      public static bool NajdiNejkratsiUsek(this string strText, string strBeginMatch, string strEndMatch, out int nPosition, out int nLength)
         {
         Usek ukNejkratsi = null;
         int nFromPos = 0;
         // The loop ends through the break once no further section is found.
         while (nFromPos >= 0)
            {
            int nPos;
            int nLen;
            // Each search restarts one character after the previous match start, so every
            // occurrence of the begin text is tried as a candidate. For "<a<bc>" with "<" and ">",
            // the candidates are (0, 6) and (2, 4), and (2, 4) wins.
            if (strText.NajdiUsek(nFromPos, strBeginMatch, strEndMatch, out nPos, out nLen))
               {
               Usek ukAktualni = new Usek() { Start = nPos, Length = nLen };
               if (ukNejkratsi == null) ukNejkratsi = ukAktualni;
               else if (ukAktualni.Length < ukNejkratsi.Length) ukNejkratsi = ukAktualni;
               nFromPos = nPos + 1;
               }
            else break;
            }
         // - konec procházení
         if (ukNejkratsi == null) { nPosition = -1; nLength = -1; return false; }
         nPosition = ukNejkratsi.Start; nLength = ukNejkratsi.Length;
         return true;
         }
      private class Usek { public int Start; public int Length; }
      /// <summary>Finds from position a section between two texts and returns start position and length. Positions are both included</summary>
      public static bool NajdiUsek(this string strText, int nFromPos,
         string strBeginMatch, string strEndMatch, out int nPosition, out int nLength)
         {
         nPosition = -1;
         nLength = -1;
         //
         int nStartPos = strText.IndexOf(strBeginMatch, nFromPos);
         if (nStartPos < 0) return false;
         // The end text is searched only after the whole begin text, so one occurrence cannot
         // serve as both markers. The length includes both markers: in "x[ab]" with "[" and "]"
         // the result is position 1, length 4.
         int nEnd = strText.IndexOf(strEndMatch, nStartPos + strBeginMatch.Length);
         if (nEnd < 0) return false;
         nPosition = nStartPos;
         nLength = nEnd - nStartPos + strEndMatch.Length;
         return true;
         }
      /// <summary>Vrací true pokud text je čistě číslo</summary>
      public static bool IsPureNumber(this string strText)
         {
         if (strText == null || strText == "") return false;
         foreach (char c in strText)
            if (!Char.IsDigit(c)) return false;
         return true;
         }
      /// <summary>Vrací true pokud text je celé číslo, případně s mínusem</summary>
      public static bool IsPureInt(this string strText)
         {
         if (strText == null || strText == "") return false;
         // -
         for (int i = 0; i < strText.Length; i++)
            {
            char c = strText[i];
            // char.IsDigit accepts any Unicode decimal digit, not only '0'-'9'. A sign is accepted
            // only at index 0.
            if (char.IsDigit(c)) continue;
            if (i == 0 && (c == '+' || c == '-')) continue;
            return false;
            }
         return true;
         }
      /// <summary>Odstraní diakritické znaky z textu, nezměněný text vrátí pokud nejsou na vstupu 'diakritické'</summary>
      public static string RemoveDiacritics(this string strText)
         {
         if (strText == null) return strText;
         StringBuilder sb = new StringBuilder(strText.Length);
         foreach (char c in strText)
            sb.Append(c.RemoveDiacritics());
         return sb.ToString();
         }
      /// <summary>Posune texy my odřádkováním doprava, přidá tabulátor</summary>
      public static string ShiftLinesTabRight(this string strText)
         {
         return strText.ReplaceSafe("\n", "\n\t");
         }
      /// <summary>Nahradí odřádkovací znaky za "&lt;br /&gt;"</summary>
      public static string CRLFtoBR(this string strText)
         {
         if (strText.IsEmpty()) return strText;
         // CRLF is replaced first so it becomes a single tag instead of two.
         strText = strText.Replace("\r\n", "<br />");
         strText = strText.Replace("\r", "<br />");
         strText = strText.Replace("\n", "<br />");
         return strText;
         }
      /// <summary>Trim 'nCount' characters from text</summary>
      public static string TrimBeginChars(this string strText, int nCount)
         {
         if (nCount <= 0) return strText;
         // When nCount equals the length, Substring gives "".
         if (strText.Length < nCount) return "";
         return strText.Substring(nCount);
         }
      /// <summary>Trim 'nCount' characters from text</summary>
      public static string TrimEndChars(this string strText, int nCount)
         {
         if (nCount <= 0) return strText;
         int nLength = strText.Length - nCount;
         // Removing more characters than the text has gives "" instead of throwing.
         if (nLength < 0) return "";
         return strText.Substring(0, nLength);
         }
      /// <summary>Strpit text on match</summary>
      public static string StripStart(this string strText, string strMatch)
         {
         if (strText.StartsWith(strMatch)) strText = strText.Substring(strMatch.Length);
         return strText;
         }
      /// <summary>Stript text on match, no case</summary>
      public static string StripStartNoCase(this string strText, string strMatch)
         {
         if (strText.StartsWithNoCase(strMatch)) strText = strText.Substring(strMatch.Length);
         return strText;
         }
      /// <summary>Like int.TryParse, but returns 0 as default</summary>
      public static int TryParseInt(this string strText, int nDefault = 0)
         {
         int n;
         // A null or empty text skips parsing and gives nDefault.
         if (strText.IsNotEmpty() && int.TryParse(strText, out n)) return n;
         return nDefault;
         }
      /// <summary>Tests if the text first line starts with CRLF</summary>
      public static bool StartsWithCRLF(this string strText)
         {
         // FirstChar returns '\0' for empty text, so empty text gives false.
         switch (strText.FirstChar())
            {
               case '\r':
               case '\n':
                  return true;
            }
         return false;
         }
      /// <summary>Tests if the text first char is white whitespace char</summary>
      public static bool StartsWithWhiteChar(this string strText)
         {
         if (strText.IsEmpty()) return false;
         return strText.FirstChar().IsWhiteSpace();
         }
      /// <summary>Tests if the text last char is white whitespace char</summary>
      public static bool EndsWithWhiteChar(this string strText)
         {
         if (strText.IsEmpty()) return false;
         return strText.LastChar().IsWhiteSpace();
         }
      /// <summary>Static string.Format(), just enhanced to be an instance method on string: instead of x = String.Format(strA, strB), use x = strA.FormatX(strB)</summary>
      public static string FormatX(this string strFormat, params object[] arrObjects)
         {
         return String.Format(strFormat, arrObjects);
         }
      /// <summary>Převede string na byte[] v UTF8</summary>
      public static byte[] FromUTF8(this string strText)
         {
         return System.Text.Encoding.UTF8.GetBytes(strText);
         }
      /// <summary>Like .Trim(), just safe when strText is null</summary>
      public static string TrimSafe(this string strText)
         {
         if (strText == null) return null;
         return strText.Trim();
         }
      /// <summary>Zkrátí text na maximální délku 'nMaxLength'</summary>
      public static string TruncateLengthAndMarkEllipsis(this string strText, int nMaxLength)
         {
         return strText.TruncateLengthAndMarkIt(nMaxLength, " …");
         }
      /// <summary>Zkrátí text na maximální délku 'nMaxLength'. Oddělovač 'strEndMark' je bezpodmínčně vždy zobrazen a odpovídá tak metodám jako TruncateLengthAndMarkEllipsis,
      /// která to vlastně dělá, ale s pevnou definicí znaku. Pokud maximální délka je menší jak délka strEndMark, pak je zadán chybný argument</summary>
      public static string TruncateLengthAndMarkIt(this string strText, int nMaxLength, string strEndMark)
         {
         if (strEndMark == null) throw new ArgumentNullException("strEndMark");
         if (strText == null) return strText;
         // - len nat check
         int nMaxWithoutMark = nMaxLength - strEndMark.Length;
         if (nMaxWithoutMark < 0) throw new ArgumentOutOfRangeException("nMaxLength");
         // - ořez
         return strText.TruncateLength(nMaxWithoutMark) + strEndMark;
         }
      /// <summary>Zkrátí text na maximální délku 'nMaxLength'</summary>
      public static string TruncateLength(this string strText, int nMaxLength)
         {
         if (strText == null) return strText;
         // Texts at or below the limit are returned as the same instance.
         if (strText.Length <= nMaxLength) return strText;
         return strText.Substring(0, nMaxLength);
         }
      /// <summary>Převede hexadecimální číslo na long, očekává maximálně dvojici hexadecimal (255). Dopočítává se zleva větve 3, 2 nebo 1 v počtu bytů ze 24, 16
      /// a 8 bytové leftshiftů. Maximální o dvou hexadecimálních jednotek tzn. (zlo, mdlo),(hlo, lso),(mso, hso) a konečně (lso, llo)</summary>
      public static long HexToLong(this string strHex)
         {
         // At most four bytes are allowed, so the result always fits in 32 bits unsigned. "01FF"
         // gives the bytes {0x01, 0xFF} and the value 511.
         byte[] b = strHex.HexToBytes();
         if (b.Length > 4) throw new ArgumentOutOfRangeException();
         // 
         long val = 0;
         for (int i = 0; i < b.Length; i++)
            {
            // Big-endian: each earlier byte is shifted one byte further left.
            val <<= 8;
            val += b[i];
            }
         return val;
         }
      /// <summary>Převede hex text na byty</summary>
      public static byte[] HexToBytes(this string strHex)
         {
         // Each byte needs exactly two hex characters, so a text of odd length is rejected before
         // anything is parsed.
         if ((strHex.Length & 1) == 1)
            {
            throw new ArgumentException();
            }
         int arrLen = strHex.Length / 2;
         byte[] arrBytes = new byte[arrLen];

         for (int i = 0; i < arrLen; ++i)
            {
            // The high nibble comes first: "0A1B" gives {10, 27}.
            arrBytes[i] = (Byte)((16 * strHex[2 * i].HexCharValue()) + strHex[2 * i + 1].HexCharValue());
            }

         return arrBytes;
         }
      /// <summary>Pokud je strText prázdný text vyhodí 'strExceptionMsg' jako exception, jinak vrací strText.</summary>
      public static string TextOrException(this string strText, string strExceptionMsg)
         {
         if (strText.IsEmpty()) throw new Exception(strExceptionMsg);
         return strText;
         }
      /// <summary>Je-li prázdný vrací 'nDefault', nelze-li převést vyhodí exception (na zprávu strExceptionMsg), jinak vrací překonvertované číslo</summary>
      public static int IntOrDefaultOrException(this string strText, int nDefault, string strExceptionMsg)
         {
         // Empty text gives the default. Text that is present but invalid throws instead of
         // defaulting.
         if (strText.IsEmpty()) return nDefault;
         int val;
         if (int.TryParse(strText, out val)) return val;
         throw new Exception(strExceptionMsg);
         }
      /// <summary>Konvertuje string na int. Nejde-li tak vyhodí exception s textem 'strExceptionMsg'</summary>
      public static int IntOrException(this string strText, string strExceptionMsg)
         {
         if (strText.IsEmpty()) throw new Exception(strExceptionMsg);
         int val;
         if (!int.TryParse(strText, out val)) throw new Exception(strExceptionMsg);
         return val;
         }
      /// <summary>Převede text na DateTime v CZ kultuře případně vyhodí exception 'strExceptionMsg'</summary>
      public static DateTime DateTimeOrExceptionCZ(this string strText, string strExceptionMsg)
         {
         if (strText.IsEmpty()) throw new Exception(strExceptionMsg);
         DateTime dtDate;
         if (DateTime.TryParse(strText, Globalization.Culture.csCZ, System.Globalization.DateTimeStyles.None, out dtDate)) return dtDate;
         throw new Exception(strExceptionMsg);
         }
      /// <summary>Posune se na následující řádek, tj. cursor na odřádkování nastaví na další znak textu</summary>
      public static int GoToNextLine(this string strText, int nPos)
         {
         int p = nPos;
         // The returned position is the index just after the line break; CRLF is skipped as one
         // break. Without a break, the text length is returned, and a start past the end returns
         // the start unchanged.
         foreach (char c in strText.Enumerate(nPos))
            {
            if (c == '\r')
               {
               // - jde o CR a za ním je LF
               if (p + 1 < strText.Length && strText[p + 1] == '\n') return p + 2;
               return p + 1;
               }
            if (c == '\n')
               {
               // - jde o LF, to je vše
               return p + 1;
               }
            p++;
            }
         return p;
         }
      /// <summary>Vrací true pokud na řádku od pozice 'nPos' až do konce linky není žádný viditelný znak (prázdný řádek). Funkce nesouvisí s následujícími
      /// odřádkováními na kteréé je vráceno false, tak jako třeba chová StringBuilder.GoToPrevLine</summary>
      public static bool IsEmptyLineFrom(this string strText, int nPos)
         {
         foreach (char c in strText.Enumerate(nPos))
            {
            // The first line break ends the check, so later lines do not affect the result.
            // Reaching the end of the text also counts as an empty line.
            if (c == '\n' || c == '\r') return true;
            if (!c.IsWhiteSpace()) return false;
            }
         return true;
         }
      /// <summary>Enumeruje znaky v textu od dané pozice, jde v podstatě o metodu která je schopna přeskočit na danou pozici v textu</summary>
      public static IEnumerable<char> Enumerate(this string strText, int nStartPos)
         {
         while (nStartPos < strText.Length) yield return strText[nStartPos++];
         }
      /// <summary>Vrací true pokud na textové pozici 'nPos' je match String 'strMatch'</summary>
      public static bool MatchesAtPosition(this string strText, int nPos, string strMatch)
         {
         // The position must lie inside the text even when the match is empty, or an exception is
         // thrown.
         if (nPos < 0 || strText.Length <= nPos) throw new IndexOutOfRangeException();
         // - work
         int n = strMatch.Length;
         // A match that would run past the end fails without reading out of range.
         if ((nPos + n) > strText.Length) return false;
         for (int i = 0; i < n; i++)
            if (strText[nPos + i] != strMatch[i]) return false;
         return true;
         }

      /// <summary>Returns true if match string is found in a text on the posExt position</summary>
      public static bool MatchesAtPositionNoCase(this string strText, int nPos, string strMatch)
         {
         if (nPos < 0 || strText.Length <= nPos) throw new IndexOutOfRangeException();
         // - work
         int n = strMatch.Length;
         // A match that would run past the end fails without reading out of range.
         if ((nPos + n) > strText.Length) return false;
         for (int i = 0; i < n; i++)
            if (strText[nPos + i].ToLower() != strMatch[i].ToLower()) return false;
         return true;
         }
      /// <summary>Najde nth výskyt textu, vrací pozici, nebo -1</summary>
      public static int FindNth(this string strText, string strMatch, int nCount)
         {
         int nPos = 0;
         while (nPos >= 0 && nCount > 0)
            {
            nPos = strText.IndexOf(strMatch, nPos);
            if (nCount == 1) return nPos;
            if (nPos < 0) break;
            // Advancing by one character here also finds overlapping occurrences: the second "aa"
            // in "aaa" is at index 1. A count of zero or less returns -1.
            nPos++;
            nCount--;
            }
         return -1;
         }
      /// <summary>Rozprostře text na části začínající řetězcem 'strBeginSection' a končící řetězcem 'strEndSection'</summary>
      public static IEnumerable<String> SplitToSections(this string strText, string strBeginSection, string strEndSection)
         {
         List<String> l = new List<string>();
         if (strText == null) return l;
         int nPos = 0;
         while (true)
            {
            // The pieces are added in text order and together cover the whole input: the text
            // before a section, the section with both of its markers, and finally any remainder.
            // When no complete section is left, the rest is added as one piece.
            int nBeginPos = strText.IndexOf(strBeginSection, nPos);
            int nEndPos = -1;
            if (nBeginPos >= 0) nEndPos = strText.IndexOf(strEndSection, nBeginPos + strBeginSection.Length);
            if (nBeginPos < 0 || nEndPos < 0)
               {
               if (nPos < strText.Length)
                  {
                  string strRest = strText.Substring(nPos, (strText.Length - nPos));
                  l.Add(strRest);
                  }
               break;
               }
            // - máme začátek a konec
            if (nPos < nBeginPos)
               {
               // - text před začátkem
               string strBefore = strText.Substring(nPos, (nBeginPos - nPos));
               l.Add(strBefore);
               }
            string strSection = strText.Substring(nBeginPos, (nEndPos - nBeginPos + strEndSection.Length));
            l.Add(strSection);
            // Parsing continues right after the end marker, so sections never overlap.
            nPos = nEndPos + strEndSection.Length;
            }
         return l;
         }
      /// <summary>Rozdělí text na dvě polovičky na prvním nalezeném oddělovači</summary>
      public static string[] SplitByFirstDelim(this string strText, string strDelim)
         {
         if (strText == null) return null;
         //
         String[] arrResult;
         // The result has one element when the delimiter is missing and two otherwise, and the
         // delimiter itself is dropped.
         int nPos = strText.IndexOf(strDelim);

         if (nPos < 0)
            {
            arrResult = new String[1];
            arrResult[0] = strText;
            }
         else
            {
            arrResult = new String[2];
            arrResult[0] = strText.Substring(0, nPos);
            arrResult[1] = strText.Substring(nPos + strDelim.Length);
            }
         return arrResult;
         }
      /// <summary>Rozdělí text do souboru segmentů jednotlivých řádků. Ty jsou oříznuty o počáteční a koncové whitespaces</summary>
      public static IEnumerable<string> SplitToLinesTrim(this string strData)
         {
         // Splitting on CR and LF separately makes CRLF produce an empty piece between them. That
         // piece, and any line that is blank after trimming, is skipped.
         string[] arrLines = strData.Split(new char[] { '\r', '\n' });
         foreach (string strLine in arrLines)
            {
            String strOut = strLine.Trim();
            if (strOut.IsEmpty()) { continue; }
            yield return strOut;
            }
         }
      /// <summary>Rozseká současně jak na odřádkování, tak trimne text výstupů jako strText.SplitToLines().Select(a => a.Trim())</summary>
      public static IEnumerable<string> SplitToLinesTrimAll(this string strText)
         {
         // Unlike SplitToLinesTrim, empty lines are kept here, as empty strings after the trim.
         return strText.SplitToLines().Select(a => a.Trim());
         }
      /// <summary>Stejná jako String.Split, Nicméně rozseká i odřádkování &lt;CR&gt;, &lt;LF&gt;, &lt;CRLF&gt; i v
      /// textu text, ta se tudíž projevují na každém výstupu i na prázdném</summary>
      public static IEnumerable<string> SplitToLines(this string strText)
         {
         if (strText == null) yield break;
         // -
         int nStart = 0;
         int nPos = 0;
         int nLen = strText.Length;
         // Each yielded line keeps its own line break, and CRLF counts as one break. "a\r\nb\n"
         // yields "a\r\n" and "b\n", with no empty line after the last break. An empty text yields
         // nothing.
         while (nPos < nLen)
            {
            // - pozice na odřádkování
            for (; nPos < nLen; nPos++)
               {
               char c = strText[nPos];
               if ((c == '\r') || (c == '\n')) break;
               }
            if (nPos < nLen)
               {
               // přejdi řádka
               char c = strText[nPos];
               switch (c)
                  {
                     case '\r':
                        // za odřádkováním je jiné odřádkování
                        if ((nPos + 1) < nLen && strText[nPos + 1] == '\n')
                           nPos += 2; // posuneme se o jednu psoici
                        else nPos++;
                        break;
                     case '\n':
                        // za odřádkováním je jiné odřádkování
                        nPos++;
                        break;
                  }
               }
            // - v tomto místě nPos je další začátek
            string strLine = strText.Substring(nStart, (nPos - nStart));
            yield return strLine;
            nStart = nPos;
            }
         }
      /// <summary>Získá část textu zleva, která se stejná pro oba texty</summary>
      public static string CommonBegin(this string a, string b)
         {
         int nMin = Math.Min(a.Length, b.Length);
         for (int i = 0; i < nMin; i++)
            {
            if (a[i] == b[i]) continue;
            return a.Substring(0, i);
            }
         return a.Substring(0, nMin);
         }
      /// <summary>Získá část textu zprava, která je stejná pro oba texty</summary>
      public static string CommonEnd(this string a, string b)
         {
         int nMin = Math.Min(a.Length, b.Length);
         for (int i = 0; i < nMin; i++)
            {
            if (a[a.Length - i - 1] == b[b.Length - i - 1]) continue;
            return a.Substring(a.Length - i, i);
            }
         return a.Substring(a.Length - nMin, nMin);
         }
      /// <summary>Společný text na začátku a konci. Vyřezne tyto dva texty ze zdroje a vyústí je vrchu, mezera
      /// mezi nimi</summary>
      public static string GetDifferentCenterThis(this string a, string b)
         {
         // Only the part between the shared prefix and the shared suffix is kept.
         String strBegin = a.CommonBegin(b);
         String strEnd = a.CommonEnd(b);
         // A shared '<' at the end of the prefix, or a shared '>' at the start of the suffix, is
         // given back to the middle, so a differing tag keeps its brackets.
         if (strBegin.IsNotEmpty() && strBegin.EndsWith("<"))
            strBegin = strBegin.Substring(0, strBegin.Length - 1);
         if (strEnd.IsNotEmpty() && strEnd.StartsWith(">"))
            strEnd = strEnd.Substring(1, strEnd.Length - 1);
         // -
         int nLen = a.Length - strBegin.Length - strEnd.Length;
         // A length of zero or less means nothing differs in the middle, and null is returned for
         // that case.
         if (nLen <= 0)
            {
            return null; // - nemohou být stejné v proměnných za době volání
            }
         return a.Substring(strBegin.Length, nLen);
         }
      /// <summary>Vrací true pokud char je jeden z daných charu dodaného jako stromový argument.</summary>
      public static bool IsOneOfChars(this char c, string strChars)
         {
         return strChars.Any(a => a == c);
         }
      /// <summary>Test whether character is white space (excluding non breaking spaces)</summary>
      public static bool IsWhiteSpaceWithoutNbsp(this char c)
         {
         if (!IsWhiteSpace(c)) return false;
         // NBSP is excluded so that text spacing built with it stays intact.
         if (c == FentaNex.Text.Constant.NBSP) return false;
         return true;
         }
      /// <summary>Like char.IsWhiteSpace</summary>
      public static bool IsWhiteSpace(this char c)
         {
         return char.IsWhiteSpace(c);
         }
      /// <summary>Like char.IsDigit</summary>
      public static bool IsDigit(this char c)
         {
         return char.IsDigit(c);
         }
      /// <summary>Like char.IsLetter</summary>
      public static bool IsLetter(this char c)
         {
         return char.IsLetter(c);
         }
      /// <summary>Like char.IsLetterOrDigit</summary>
      public static bool IsLetterOrDigit(this char c)
         {
         return char.IsLetterOrDigit(c);
         }
      /// <summary>Like IsWhiteSpace, but non breaking space is not regarded as a whitespace</summary>
      public static bool IsWhiteSpaceHtml(this char c)
         {
         if (c == FentaNex.Text.Constant.NBSP) return false;
         if (IsWhiteSpace(c)) return true;
         return false;
         }
      /// <summary>Vrací dva texty ve dvou segmentech rozděleným na pozici 'nPos'</summary>
      public static string[] SplitAtPos(this string strText, int nPos)
         {
         return new String[] { strText.Substring(0, nPos), strText.Substring(nPos) };
         }
      /// <summary>Vrací první znak z textu</summary>
      public static char FirstChar(this string strText)
         {
         // '\0' stands for "no character", so callers need no length check.
         if (strText.Length == 0) return (char)0;
         return strText[0];
         }
      /// <summary>Vrací poslední znak z textu</summary>
      public static char LastChar(this string strText)
         {
         if (strText.Length == 0) return (char)0;
         return strText[strText.Length - 1];
         }
      /// <summary>Uděla trim, a když je text prázdný (""), pak vrací null</summary>
      public static string TrimEmptyToNull(this string strText)
         {
         // The original, untrimmed text is returned when it is not blank.
         if (strText == null || strText.Trim() == "") return null;
         return strText;
         }
      /// <summary>Přidá quotes z obou stran textového stringu</summary>
      public static string AddQuotes(this string strText)
         {
         return "\"" + strText + "\"";
         }
      /// <summary>Odřízne uvozovky z textu pokud na obou koncích takový text je, nechá text ne změněný jinak</summary>
      public static string TrimQuotes(this string strText)
         {
         // A single character, including a lone quote, is returned unchanged. Quotes are removed
         // only when both ends carry the same kind.
         if (strText == null || strText.Length <= 1) return strText;
         // -
         if (strText.StartsWith("\"") && strText.EndsWith("\""))
            return strText.Substring(1, (strText.Length - 2));
         if (strText.StartsWith("'") && strText.EndsWith("'"))
            return strText.Substring(1, (strText.Length - 2));
         return strText;
         }
      /// <summary>Doplní zleva o znak</summary>
      public static string FillLeft(this string strText, char c, int nCount)
         {
         // Text that is already long enough is never cut.
         if (strText.Length >= nCount) return strText;
         return new string(c, nCount - strText.Length) + strText;
         }
      /// <summary>Like String.StartsWith, just ignores case</summary>
      public static bool StartsWithNoCase(this string strText, string strMatch)
         {
         // The whole text is searched, so a miss costs a full scan rather than a prefix check.
         return (strText.IndexOfNoCase(strMatch) == 0);
         }
      /// <summary>Like String.Contains, but does not care when the text is null. Then returns false</summary>
      public static bool ContainsSafe(this string strText, string strMatch)
         {
         if (strText == null) return false;
         return strText.Contains(strMatch);
         }
      /// <summary>Like String.Contains, but does not care when the text is null and then returns false, also can select case sensitive or case insensitive version of the test</summary>
      public static bool ContainsCaseOrNoCase(this string strText, string strMatch, bool bCaseSensitive)
         {
         if (strText == null) return false;
         return bCaseSensitive ? strText.Contains(strMatch) : strText.ContainsNoCase(strMatch);
         }
      /// <summary>Like String.IndexOf, but ignores case. Can be used to operate on unicode texts</summary>
      public static bool ContainsNoCase(this string strText, string strMatch)
         {
         if (strText == null) return false;
         return strText.IndexOfNoCase(strMatch) >= 0;
         }
      /// <summary>Finds position of string in text, ignores the case. Can be used to operate on unicode texts</summary>
      public static int IndexOfNoCase(this string strData, string strMatch)
         {
         return strData.IndexOfNoCase(strMatch, 0);
         }
      /// <summary>Finds last position of string in text, ignores the case. Can be used to operate on unicode texts</summary>
      public static int LastIndexOfNoCase(this string strData, string strMatch)
         {
         // Both strings are lowercased with the current culture before the ordinal-free
         // LastIndexOf.
         strData = strData.ToLower();
         strMatch = strMatch.ToLower();
         return strData.LastIndexOf(strMatch);
         }
      /// <summary>Finds position of string in text, ignores the case. Can be used to operate on unicode texts</summary>
      public static int IndexOfNoCase(this string strData, string strMatch, int nStart)
         {
         // A null or empty text or match always gives -1, so an empty match is never found at
         // position 0.
         if (strMatch == null || strMatch == "" || strData == null || strData == "")
            return -1;
         // The comparison uses char-by-char ToUpper, so every character is compared one to one and
         // the returned index maps directly onto the original text.
         char chFirstMatch = char.ToUpper(strMatch[0]);
         int nMatchLen = strMatch.Length;
         // The last start position that still leaves room for the whole match. If the match is
         // longer than the text, the loop does not run and the result is -1.
         int nEnd = strData.Length - nMatchLen;
         for (int i = nStart; i <= nEnd; i++)
            {
            if (char.ToUpper(strData[i]) == chFirstMatch)
               {
               // - first char matches, check further
               int j = 0;
               for (; j < nMatchLen; j++)
                  {
                  if (!(char.ToUpper(strMatch[j]) == char.ToUpper(strData[i + j])))
                     {
                     break;
                     }
                  }
               if (j == nMatchLen) return i;
               }
            }
         return -1;
         }
      /// <summary>Uses text as bool, if text is "" it uses default</summary>
      public static bool ToBool(this string strText, bool bDefault)
         {
         if (strText.IsEmpty()) return bDefault;
         // Only "true" and "false" are accepted, in any letter case. Every other non-empty value
         // throws.
         switch (strText.ToLower())
            {
               case "true": return true;
               case "false": return false;
               default: throw new Exception("Nesprávný formát hodnoty bool: " + strText);
            }
         }
      /// <summary>Like System.Convert.ToDateTime, uses standartized CZ culture, strText can be empty as well, then returns DateTime.MinVal</summary>
      public static DateTime ToDate(this string strText)
         {
         // Empty or null text gives DateTime.MinValue instead of an exception.
         if (strText.IsEmpty()) return DateTime.MinValue;
         return System.Convert.ToDateTime(strText, Culture.csCZ);
         }
      /// <summary>Like System.Convert1.ToDateTime(), but optimized en/cz culture + safe from null vubstrings</summary>
      public static DateTime ToDate(this string strText, IFormatProvider provider)
         {
         if (strText.IsEmpty()) return DateTime.MinValue;
         return System.Convert.ToDateTime(strText, provider);
         }
      /// <summary>Converts text as decimal in CZ format to decimal, this is the reverse to System.Convert.ToString(value, Culture.CZ)</summary>
      public static decimal ToDecimalCZ(this string strText)
         {
         // Empty or null text gives zero instead of an exception.
         if (strText.IsEmpty()) return decimal.Zero;
         return System.Convert.ToDecimal(strText, Culture.csCZ);
         }
      /// <summary>Converts text as decimal in US format to decimal, this is the reverse to System.Convert.ToString(value, Culture.enUS)</summary>
      public static decimal ToDecimalEN(this string strText)
         {
         if (strText.IsEmpty()) return decimal.Zero;
         return System.Convert.ToDecimal(strText, Culture.enUS);
         }
      /// <summary>Konvertuje text na float v zadané kultuře, prázdný výstup jako default pokud se nemô</summary>
      public static float ToFloat(this string strText, IFormatProvider provider, float fDefault = 0f)
         {
         float f;
         // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
         // separator, so "1 000,5" falls back to the default.
         if (float.TryParse(strText, System.Globalization.NumberStyles.Float, provider, out f)) return f;
         return fDefault;
         }
      /// <summary>Konvertuje text na decimal v zadané kultuře, prázdný výstup jako default pokud se nemô</summary>
      public static decimal ToDecimal(this string strText, IFormatProvider provider, decimal decDefault = 0m)
         {
         decimal dec;
         // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
         // separator.
         if (decimal.TryParse(strText, System.Globalization.NumberStyles.Float, provider, out dec)) return dec;
         return decDefault;
         }
      /// <summary>Like System.Convert.ToDecimal except this one accepts nulls and produces null for nulls</summary>
      public static Decimal? ToDecimalX(this string strText, IFormatProvider provider)
         {
         // Whitespace-only text counts as missing and gives null. Text that is present but cannot
         // be parsed throws.
         if (strText.IsEmptyTrim()) return null;
         Decimal dec;
         if (!Decimal.TryParse(strText, System.Globalization.NumberStyles.Float, provider, out dec))
            throw new Exception("Hodnota nelze převést na Decimal: " + strText);
         return dec;
         }
      /// <summary>Converts text to float in EN culture, returns 0 when the text cannot be converted</summary>
      public static Single? ToFloatX_EN(this string strText)
         {
         return ToFloat(strText, FentaNex.Sys.Globalization.Culture.enUS);
         }
      /// <summary>Like System.Convert.ToFloat except this one accepts nulls and produces null for nulls</summary>
      public static Single? ToFloatX(this string strText, IFormatProvider provider)
         {
         // Whitespace-only text counts as missing and gives null. Text that is present but cannot
         // be parsed throws.
         if (strText.IsEmptyTrim()) return null;
         Single fl;
         if (!Single.TryParse(strText, System.Globalization.NumberStyles.Float, provider, out fl))
            throw new Exception("Hodnota nelze převést na float: " + strText);
         return fl;
         }
      /// <summary>Convert string int int, safes for null vals and for result == 0</summary>
      public static int ToInt(this string strText, int nDefault = 0)
         {
         int nRes;
         // Null or unparsable text gives nDefault.
         if (Int32.TryParse(strText, out nRes)) return nRes;
         return nDefault;
         }
      /// <summary>Like text.Equals(text), but with option for setting case sensitivity</summary>
      public static bool EqualsWithOption(this string strA, string strB, bool bCaseSensitive)
         {
         // Two nulls are equal in both modes.
         return bCaseSensitive ?
             strA == strB : strA.EqualsNoCase(strB);
         }
      /// <summary>Like text.Equals(text) but eqialize text case (default = string.Equals()</summary>
      public static bool EqualsNoCase(this string strA, string strB)
         {
         if (strA == null && strB == null) return true;
         if (strA == null || strB == null) return false;
         // Case-insensitive comparison under the current culture. Two nulls are equal, and one
         // null is never equal to text.
         int nRes = String.Compare(strA, strB, true);
         return (nRes == 0);
         }
      /// <summary>Like Replace(text, text, text), just b, does not care when called on null</summary>
      public static string ReplaceSafe(this string strText, string strOld, string strNew)
         {
         return strText != null ? strText.Replace(strOld, strNew) : strText;
         }
      /// <summary>Like Replace(text, text, text), just b, does not care when called on null</summary>
      public static string ReplaceSafe(this string strText, char cOld, char cNew)
         {
         return strText != null ? strText.Replace(cOld, cNew) : strText;
         }
      /// <summary>Like text.ToLower(), just enhanced to not fail when called on null</summary>
      public static string ToLowerSafe(this string strText)
         {
         return strText != null ? strText.ToLower() : strText;
         }
      /// <summary>Like text.ToUpper(), just enhanced to not fail when called on null</summary>
      public static string ToUpperSafe(this string strText)
         {
         return strText != null ? strText.ToUpper() : strText;
         }
      /// <summary>Like text.Lenght, except it does not fail when text is null, returns 0 then. Also no whitepsaces are trimmed.</summary>
      public static bool IsEmpty(this string strText)
         {
         return strText == null || strText == "";
         }
      /// <summary>Like IsEmpty(), just negation</summary>
      public static bool IsNotEmpty(this string strText)
         {
         return !strText.IsEmpty();
         }
      /// <summary>Like text.Lenght, except it does not fail when text is null, returns 0 then. Also WhiteSpaces are trimmed before any action takes place.</summary>
      public static bool IsEmptyTrim(this string strText)
         {
         return strText == null || strText.Trim() == "";
         }
      /// <summary>Vrací text pokud je prázdný nebo z jen se mezerami, jinak vrací null (uplatňuje se třeba u enumerací)</summary>
      public static string MakeNullIfEmptyTrim(this string strText)
         {
         // Whitespace-only text becomes null, and any other text is returned untrimmed.
         return strText.IsEmptyTrim() ? null : strText;
         }
      /// <summary>Like !text.IsEmptyTrim(), better to be used on unicode texts</summary>
      public static bool IsNotEmptyTrim(this string strText)
         {
         return !strText.IsEmptyTrim();
         }
      /// <summary>Test whether all chars are whitespace</summary>
      public static bool IsWhiteSpace(this string strText)
         {
         // An empty text has no non-whitespace character and so counts as whitespace.
         return !strText.Any(a => !a.IsWhiteSpace());
         }
      /// <summary>Test whether all chars are whitespace, also understands special HTML escape chars</summary>
      public static bool IsWhiteSpaceHtml(this string strText)
         {
         // NBSP is not whitespace here, so a text containing it returns false.
         return !strText.Any(a => !a.IsWhiteSpaceHtml());
         }
      /// <summary>Kontrola zdali jsou texty stejné, prázdný text ("") je ekvivalentní k null, jako Equal</summary>
      public static bool EqualsNotNull(this string strA, string strB)
         {
         // Null and "" are equal to each other. Any other pair is compared ordinally with ==.
         if ((strA == null || strA == "") && (strB == null || strB == "")) return true;
         return strA == strB;
         }
      /// <summary>Like ==, but can operate on non-ansi unicode texts</summary>
      public static bool StartsWith(this string strText)
         {
         if (strText == null) return false;
         return strText.StartsWith(strText);
         }
      /// <summary>Counts how many chars are in the text, does not count empty text, safe for nulls</summary>
      public static int CountChars(this string strText, char c)
         {
         if (strText == null) return 0;
         return strText.Where(curr => curr == c).Count();
         }
      /// <summary>Returns number of lowercase chars in the text</summary>
      public static int CountLowercaseChars(this string strText)
         {
         // A character counts as lowercase when ToUpper changes it, so caseless characters are
         // never counted.
         return strText.Where(curr => curr != curr.ToUpper()).Count();
         }
      /// <summary>Returns number of uppercase chars in the text</summary>
      public static int CountUppercaseChars(this string strText)
         {
         // A character counts as uppercase when ToLower changes it.
         return strText.Where(curr => curr != curr.ToLower()).Count();
         }
      /// <summary>Like IndexOf(), just counts how many times the text is inside it</summary>
      public static int CountStrings(this string strText, string strMatch)
         {
         if (strText.IsEmpty()) return 0;
         int nPos = 0;
         int nNumber = 0;
         // The search resumes one character after each hit, so overlapping matches count: "aaa"
         // contains "aa" twice.
         while ((nPos = strText.IndexOf(strMatch, nPos)) >= 0)
            {
            nNumber++;
            nPos++;
            }
         return nNumber;
         }
      /// <summary>like IndexOf(), parses from start of the text to strMatch string</summary>
      public static string ParseFromStartTo(this string strText, string strMatch)
         {
         int nPos = strText.IndexOf(strMatch);
         // A missing match gives null rather than the whole text.
         return nPos >= 0 ? strText.Substring(0, nPos) : null;
         }
      /// <summary>Like IndexOf(), parses end of the text from strMatch string</summary>
      public static string ParseToEndFromLast(this string strText, string strMatch)
         {
         int nPos = strText.LastIndexOf(strMatch);
         // The search finds the last occurrence, and the match itself is excluded.
         return nPos >= 0 ? strText.Substring(nPos + strMatch.Length) : null;
         }
      /// <summary>Like IndexOf(), parses end of the text from the first occurence of strMatch string</summary>
      public static string ParseToEndFrom(this string strText, string strMatch)
         {
         int nPos = strText.IndexOf(strMatch);
         return nPos >= 0 ? strText.Substring(nPos + strMatch.Length) : null;
         }
      /// <summary>Parse text between two texts, first and last text are not included in the output, returns null if any of the operands is not present</summary>
      public static string ParseBetween(this string strText, string strFirst, string strLast)
         {
         if (strText != null)
            {
            int nPos = strText.IndexOf(strFirst);
            if (nPos >= 0)
               {
               nPos += strFirst.Length;
               int nEndPos = strText.IndexOf(strLast, nPos);
               // The end marker is searched only after the first marker, so the two cannot
               // overlap. If either marker is missing, the result is null.
               return nEndPos >= 0 ? strText.Substring(nPos, nEndPos - nPos) : null;
               }
            }
         return null;
         }
      /// <summary>Like == for strings, just tolerates CR and CRLF a LF chars as being equal, helpful when comparing files from two different systems</summary>
      public static bool EqualToleratingCRLF(this string strA, string strB)
         {
         if (strA == strB) return true;
         if (strA == null || strB == null) return false;
         // -
         strA = strA.Replace("\r", "");
         strA = strA.Replace("\n", "");
         strB = strB.Replace("\r", "");
         strB = strB.Replace("\n", "");
         return (strA == strB);
         }
      }
}
