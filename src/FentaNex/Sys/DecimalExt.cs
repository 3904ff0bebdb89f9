using FentaNex.Sys.Globalization;
using System;

namespace FentaNex.Sys
{
    /// <summary>
    /// Extension helpers over decimal for rounding, currency text and coordinate formatting.
    /// </summary>
    public static class DecimalExt
    {
        public static string CoordsToDegrees(this decimal? dfxAngle, int nRoundDigits = 3)
            => dfxAngle == null ? null : dfxAngle.Value.CoordsToDegrees(nRoundDigits);

        /// <summary>
        /// Negative angles are first brought into range by adding 360. Example: 12.5125 gives
        /// 12°30'45.000.
        /// </summary>
        public static String CoordsToDegrees(this decimal dfxAngle, int nRoundDigits = 3)
        {
            while (dfxAngle < 0.0m)
                dfxAngle += 360.0m;

            int nStupnu = (int)Math.Floor(dfxAngle);
            dfxAngle -= nStupnu;
            dfxAngle *= 60.0m;

            int nMinut = (int)Math.Floor(dfxAngle);
            dfxAngle -= nMinut;
            dfxAngle *= 60.0m;

            // Only the seconds are rounded. Seconds that round up to 60 are not carried into the
            // minutes.
            decimal dfxSekund = Math.Round(dfxAngle, nRoundDigits);

            return String.Format("{0}°{1}'{2}", nStupnu, nMinut, dfxSekund);
        }

        public static decimal Fraction(this decimal decVal)
        {
            return decVal - Math.Floor(decVal);
        }

        public static Boolean IsEmpty(this decimal decValue)
        {
            return decValue == 0.0m;
        }

        public static decimal? ToDecimalXOrNullWhenDefault(this decimal decValue, decimal decDefault = 0.0m)
        {
            if (decValue == decDefault)
                return null;
            return decValue;
        }

        public static int ToIntOrDefault(this decimal? decValue, int nDefault = 0)
        {
            // Vzhledem k tomu, že int a decimal se k sobě mají vcelku blízko, tak bude docela častá situace, kdy bude třeba převést decimal? na int? - je to takovej ten DDF (Dobře Definovaný Float na Integer)
            int i_min = int.MinValue;
            int i_max = int.MaxValue;

            if (!decValue.HasValue)
                return nDefault;
            // The range is checked on the unrounded value, so a value just below int.MaxValue that
            // rounds up to it still passes the check.
            if (decValue < i_min || decValue > i_max)
                throw new ArgumentOutOfRangeException();
            return (int)decValue.Value.Round0();
        }

        /// <summary>
        /// Rounds to the nearest half unit. A fraction below 0.25 rounds down, below 0.75 becomes
        /// .5, and the rest goes up. Example: 10.30 gives 10.5 and 10.80 gives 11.
        /// </summary>
        public static decimal RoundTo50Hal(this decimal decVal)
        {
            decimal decCela = Math.Floor(decVal);
            decimal decDesetinna = decVal - decCela;

            if (decDesetinna < new decimal(25, 0, 0, false, 2))
                return decCela;
            if (decDesetinna < new decimal(75, 0, 0, false, 2))
                return decCela + new decimal(5, 0, 0, false, 1);
            return decCela + decimal.One;
        }

        public static string ToMenaStringKc_N2(this decimal decValue)
            => decValue.ToMenaStringCZ_N2() + " Kč";

        public static string ToMenaStringCZ_N2(this decimal decValue)
        {
            // Math.Round uses banker's rounding, so 1.005 gives 1.00 before the text is formatted.
            decValue = Math.Round(decValue, 2);
            return decValue.ToString("N2", Culture.csCZ);
        }

        /// <summary>
        /// pokud bychom používali C5 (výchozí), tak se to chová jako ten blíže 
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static String ToMenaStringCZ_N0(this decimal decValue)
            => ((int)Math.Round(decValue)).ToString(Culture.csCZ);

        /// <summary>
        /// Metoda na zformátování ceny, která zaokrouhlí na desetiny nebo na celé koruny - tak, aby pokud by tyto zaokrouhlené hodnoty byli od sebe v absolutní
        /// hodnotě méně jak 1 hal, že se vrací celé čísla - jinak, aby jim bylo dobře vidět rozdíl. V podstatě se tím cílí na to, aby v kontrolním výkresu, jehož
        /// popisovač všech cen je velký a čte se hůř, byly zaokrouhlené hodnoty - tak aby konstruktér nad nima neohřával takový akvárko, které v praxi nemá význam.
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static String ToMenaStringCZ_N2or0(this Decimal decValue)
        {
            decValue = decValue.Round2or0();
            return decValue.ToString("N2", Culture.csCZ);
        }

        public static Decimal Round2(this decimal decValue)
            => Math.Round(decValue, 2);

        public static Decimal Round4(this decimal decValue)
            => Math.Round(decValue, 4);

        /// <summary>
        /// zaokrouhlení ve smyslu matematického zaokrouhlení směrem nejbližšího STANDARTNÉHO celého cisla
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static Decimal Round0(this decimal decValue)
        {
            // Goes through "N0" text, which rounds half away from zero (2.5 gives 3) unlike
            // Math.Round. en-US is used on both sides so that the group separators written are
            // also read back.
            String strNumber = decValue.ToString("N0", Culture.enUS);
            return decimal.Parse(strNumber, Culture.enUS);
        }

        /// <summary>
        /// metoda, která číslo zaokrouhlí na počet desetinných míst, kterýpokud zaokrouhlím, tak se nezkrátí na více jak 1 desetinné místo
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static decimal RoundOptimal(this decimal decValue)
        {
            // Rounding to the number of places the value already has leaves the number unchanged
            // and only affects its scale.
            int nDecimalPlaces = decValue.DecimalPlaces();
            decValue = Math.Round(decValue, nDecimalPlaces);
            return decValue;
        }

        /// <summary>
        /// přeskakuje lichý počet míst
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static decimal RoundOptimalSudyPocetMist(this decimal decValue)
        {
            int nDecimalPlaces = decValue.DecimalPlaces();
            // An odd place count is raised to the next even one. Example: 1.234 has 3 places and
            // is rounded to 4.
            if (nDecimalPlaces.JeLicheCislo())
                nDecimalPlaces++;
            decValue = Math.Round(decValue, nDecimalPlaces);
            return decValue;
        }

        public static int DecimalPlaces(this decimal decValue)
        {
            // Relies on cs-CZ writing a comma as the decimal separator. Trailing zeros are
            // skipped, so 1.2300 gives 2.
            String str = decValue.ToString(Culture.csCZ);
            int nDotPos = str.IndexOf(',');
            if (nDotPos < 0) return 0;

            int nLastValid = nDotPos;
            for (int nI = nDotPos + 1; nI < str.Length; nI++)
                if (str[nI] != '0')
                    nLastValid = nI;

            return nLastValid - nDotPos;
        }

        /// <summary>
        /// Vrací číslo zaokrouhlené na celé, pokud se od zaokrouhlení na 2 desetinná místa liší méně než o 0,001 - jinak zaokrouhlené na 2 desetinná místa
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static Decimal Round2or0(this Decimal decValue)
        {
            decimal decZaokrouhleno = decValue.Round2();
            decimal decCele = decValue.Round0();
            // If the value is within 0.001 of a whole number, the whole number is used. Example:
            // 12.0004 gives 12, while 12.01 stays 12.01.
            if (Math.Abs(decZaokrouhleno - decCele) < new decimal(1, 0, 0, false, 3))
                return decCele;
            else
                return decZaokrouhleno;
        }
    }
}
