/*
 * Converts CSS length strings to pixels and formats pixel values back with a "px" suffix.
 * GetValueInPixels splits a string into number and unit, then ConvertToPixels scales the number by
 * its unit.
 */
using System;
using System.Globalization;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Css
{
    public class OldUnits
    {
        public static decimal? GetValueInPixels(string strValue)
        {
            if (strValue == null) return null;
            Tuple<decimal, string> tp = GetValueAndUnit(strValue);
            // A string with no digit or with an unparsable number yields null rather than an
            // error.
            if (tp == null) return null;

            return ConvertToPixels(tp.Item1, tp.Item2);
        }

        public static decimal? ConvertToPixels(decimal decValue, string strUnit)
        {
            // The unit is compared case-insensitively: "px" is returned as is, and "in" goes
            // through InchToPixel.
            switch (strUnit.ToLowerSafe())
            {
                case "px":
                    return decValue;
                case "in":
                    return InchToPixel(decValue);
                default:
                    throw new NotImplementedException();
            }
            
        }

        private static decimal InchToPixel(decimal decValue) 
        {
            // 96 pixels per inch, so 0.5in gives 48.
            return decValue*96;
        }

        internal static string AddPx(decimal? decValue) 
        {
            if (!decValue.HasValue) return null;
            // The invariant culture keeps a '.' decimal point, so 12.5 gives "12.5px", which
            // GetValueAndUnit parses back the same way.
            return string.Format(CultureInfo.InvariantCulture, "{0}px", decValue.Value);
        }

        /// <summary>
        /// The number ends at the last digit, so "12.5px" splits into 12.5 and "px"; the number
        /// uses the invariant culture.
        /// </summary>
        private static Tuple<decimal, string> GetValueAndUnit(string strValue)
        {
            int i = strValue.IndexOfLastDigit();
            if (i < 0) return null;

            string strNum = strValue.Substring(0, i + 1);
            string strUnit = strValue.Substring(i + 1);

            decimal decValue;
            if (decimal.TryParse(strNum, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue)) return new Tuple<decimal, string>(decValue, strUnit);
            else return null;
        }
    }
}
