using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;

namespace FentaNex.Sys
{
    /// <summary>
    /// Extension helpers over int and related types.
    /// </summary>
    public static class IntExt
    {
        public static decimal TrimTrailingZeros(this decimal number)
        {
            // "G29" drops trailing zeros, so 1.500m gives 1.5m. decimal.Parse uses the current
            // culture, which must match the separator that ToString wrote.
            String str = number.ToString("G29");
            number = decimal.Parse(str);
            return number;
        }
        

        /// <summary>
        /// Metoda, která posune zadané celé číslo tak, aby bylo ve stanoveném rozmezí.
        /// </summary>
        /// <param name="nValue"></param>
        /// <param name="nMin"></param>
        /// <param name="nMax"></param>
        /// <returns></returns>
        public static int MoveToInterval(this int nValue, int nMin, int nMax)
        {
            if (nMin > nMax) throw new ArgumentException();

            // Example: MoveToInterval(15, 0, 10) gives 10. Throws when nMin > nMax.
            return nValue < nMin ? nMin : (nValue > nMax ? nMax : nValue);
        }

        public static Int32? NullifyZero(this int nValue, bool bNullifyWhenZero = true)
        {
            if (nValue == 0 && bNullifyWhenZero == true)
                return null;
            else
                return nValue;
        }

        public static Int64? NullifyZero(this long nValue, bool bNullifyWhenZero = true)
        {
            if (nValue == 0 && bNullifyWhenZero == true)
                return null;
            else
                return nValue;
        }

        public static decimal? NullifyZero(this decimal value, bool bNullifyWhenZero = true)
        {
            if (value == 0.0m && bNullifyWhenZero == true)
                return null;
            else
                return value;
        }

        public static bool? NullifyZero(this bool value, bool bNullifyWhenZero = true)
        {
            // false is treated as the "zero" of bool, so it becomes null.
            if (!value && bNullifyWhenZero == true)  // !value = toto je analogie "zero", protože value je bool (success)
                return null;
            else
                return value;
        }

        public static DateTime? NullifyZero(this DateTime value, bool bNullifyWhenZero = true)
        {
            if (value == DateTime.MinValue && bNullifyWhenZero == true)
                return null;
            else
                return value;
        }

        public static string NullifyEmpty(this string value, bool bNullifyWhenZero = true)
            => string.IsNullOrEmpty(value) && bNullifyWhenZero == true ? null : value;

        /// <summary>
        /// Metoda, která vrací sekvenci od nuly do nEnd (bez nEnd).
        /// </summary>
        /// <param name="nEnd"></param>
        /// <returns></returns>
        public static IEnumerable<int> SequenceFromZeroBeforeThis(this int nEnd)
        {
            return 0.SequenceToBefore(nEnd);
        }

        /// <summary>
        /// Metoda, která vrací sekvenci od nStart do nEnd (bez nEnd) s krokem 1.
        /// </summary>
        /// <param name="nStart"></param>
        /// <param name="nEnd"></param>
        /// <returns></returns>
        public static IEnumerable<int> SequenceToBefore(this int nStart, int nEnd)
        {
            // Lazy sequence. It is empty when nStart >= nEnd.
            for (int nI = nStart; nI < nEnd; nI++)
                yield return nI;
        }

        /// <summary>
        /// Metoda zjistí, zda je zadané číslo liché.
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        public static bool JeLicheCislo(this int nValue)
        {
            // Bit test, so it also works for negatives: -3 is odd.
            return (nValue & 0x0001) != 0;
        }

        /// <summary>
        /// Metoda zjistí, zda je zadané číslo sudé.
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        public static bool JeSudeCislo(this int nValue)
        {
            return (nValue & 0x0001) == 0;
        }

        /// <summary>
        /// V FentaNex se minuty používají ve SkladovéKartě na uvádění času potřebného na montáž montážní etapy. Vzhledem k tomu, že DateTime neumí určit intervaly větší jak 24 hodin, a i kdyby uměl, tak by konvenční stopek umělo hodin také jenom 24, tak jsem tento převodník vytvořil tak, že předpokládá, že 1 den zde neznamení 24 hodin, ale pracovní směna, nyní tedy 8 hodin.
        /// </summary>
        /// <param name="nMin"></param>
        /// <returns></returns>
        public static TimeSpan GetTimeSpanFromMinutes(this int nMin)
        {
            // One day here is one 8-hour shift, not 24 hours. Example: 1000 minutes gives 2 days,
            // 0 hours, 40 minutes.
            int nDays = nMin / (8 * 60);
            nMin %= (8 * 60);
            int nHrs = nMin / 60;
            nMin %= 60;
            return new TimeSpan(nDays, nHrs, nMin, 0);
        }

        public static Boolean IsEmpty(this int nValue)
        {
            return nValue == 0;
        }

        public static Boolean IsEmpty(this long lValue)
        {
            return lValue == 0;
        }


        public static int? ToIntXOrNullWhenDefault(this int nValue, int nDefault = 0)
        {
            if (nValue == nDefault)
                return null;
            return nValue;
        }

        public static string ToCSharpLiteral(this int? nValue)
        {
            return nValue.HasValue ? nValue.Value.ToCSharpLiteral() : "null";
        }

        public static string ToCSharpLiteral(this int nValue)
        {
            return nValue.ToString(Culture.enUS);
        }

        /// <summary>
        /// (converts a number to a text representation with given minimum number of digits, adding zeros to the left if necessary, e.g. 35.FZL(4) => “0035”)
        /// </summary>
        /// <param name="nValue"></param>
        /// <param name="nMinWidth"></param>
        /// <returns></returns>
        public static string FZL(this int nValue, int nMinWidth)
            => ((long)nValue).FZL(nMinWidth);

        public static string FZL(this long nValue, int nMinWidth)
            => nValue.ToStringFillZeroLeft(nMinWidth);

        public static string ToStringFillZeroLeft(this int nValue, int nMinWidth)
            => ((long)nValue).ToStringFillZeroLeft(nMinWidth);

        public static string ToStringFillZeroLeft(this long nValue, int nMinWidth)
        {
            // A negative value counts its minus sign in the width, so -5 padded to width 3 gives
            // "0-5".
            String str = nValue.ToString();
            return ((str.Length > nMinWidth) ? str : new string('0', nMinWidth - str.Length) + str);
        }

        /// <summary>
        /// Univerzální metoda pro proměnné, které jsou číselné a nemají text - string. Převede je do hexadecimální textové presenzenace.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="nDigits"></param>
        /// <returns></returns>
        public static string ToHex(this int val, int nDigits = 0)
        {
            // Only widths from 0 to 16 are accepted, and 0 means no padding. Negative values print
            // as two's complement, for example -1 gives ffffffff.
            if (nDigits < 0 || nDigits > 16) throw new ArgumentException();
            return (nDigits == 0 ? val.ToString("x") : val.ToString("x" + nDigits.ToString()));
        }

        public static string To0xHex(this int val, int nDigits = 0)
            => "0x" + val.ToHex(nDigits);

        public static string ToHEX(this int val, int nDigits = 0)
        {
            if (nDigits < 0 || nDigits > 16) throw new ArgumentException();
            return (nDigits == 0 ? val.ToString("X") : val.ToString("X" + nDigits.ToString()));
        }

        public static string To0xHEX(this int val, int nDigits = 0)
           => "0x" + val.ToHEX(nDigits);
    }
}
