/*
 * Formats, parses and converts DateTime values, treating DateTime.MinValue as the in-memory marker
 * for 'no date'. Most formatters return null for MinValue, and the nullable helpers map it to and
 * from null. The database helpers collapse null, MinValue and a fixed counting-start date into one
 * empty database value. Fixed layouts are built by left-padding each component with
 * ToStringFillZeroLeft, and the matching parsers split on the same separators and read the parts
 * back as integers.
 */
using FentaNex.Sys.Globalization;
using System;
using System.Globalization;
using System.IO;

namespace FentaNex.Sys
{

    public static class DateTimeExtension
    {
        /// <summary>
        /// Builds '&lt;weekday&gt; DD. &lt;month&gt; YYYY' from DenTydne, the zero-padded day,
        /// Mesic_2pad and a four-digit year. For example, day 5 becomes '05.' and year 987 becomes
        /// '0987'. MinValue gives null.
        /// </summary>
        public static String ToString_DenTydne_DD_Mesice_YYYY(this DateTime dtDate)
        {
            if (dtDate != DateTime.MinValue)
                return dtDate.DenTydne() + " " +
                       dtDate.Day.ToStringFillZeroLeft(2) + ". " +
                       dtDate.Mesic_2pad() + " " +
                       dtDate.Year.ToStringFillZeroLeft(4);
            else
                return null;
        }

        /// <summary>
        /// Maps DayOfWeek to a lowercase Czech weekday name. Every enum member has a case, so the
        /// throw is reached only for a cast integer outside the enum.
        /// </summary>
        public static String DenTydne(this DateTime dtDate)
        {
            switch (dtDate.DayOfWeek)
            {
                case DayOfWeek.Monday: return "pondělí";
                case DayOfWeek.Tuesday: return "úterý";
                case DayOfWeek.Wednesday: return "středa";
                case DayOfWeek.Thursday: return "čtvrtek";
                case DayOfWeek.Friday: return "pátek";
                case DayOfWeek.Saturday: return "sobota";
                case DayOfWeek.Sunday: return "neděle";
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Vrátí měsíc roku ve 2. pádu (používá se třeba u dne v měsíci) - leden/ledna únor/února březen/března apod.
        /// </summary>
        /// <param name="dtDate"></param>
        /// <returns></returns>
        public static String Mesic_2pad(this DateTime dtDate)
        {
            switch (dtDate.Month)
            {
                case 1: return "ledna";
                case 2: return "února";
                case 3: return "března";
                case 4: return "dubna";
                case 5: return "května";
                case 6: return "června";
                case 7: return "července";
                case 8: return "srpna";
                case 9: return "září";
                case 10: return "října";
                case 11: return "listopadu";
                case 12: return "prosince";
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Has three outcomes: text for which IsEmpty() holds gives true with null, parseable text
        /// gives true with the value, and anything else gives false with null. Callers must check
        /// the return value, because null alone does not tell empty input from bad input.
        /// </summary>
        public static bool TryGetDateX(this String strText, IFormatProvider provider, out DateTime? dtDateX)
        {
            dtDateX = null;
            if (strText.IsEmpty())
                return true;

            DateTime dt;
            if (strText.TryGetDate(provider, out dt))
            {
                dtDateX = dt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// DateTimeStyles.None leaves field order and separators to the provider's culture.
        /// Date-only text comes out at midnight.
        /// </summary>
        public static bool TryGetDate(this String strText, IFormatProvider provider, out DateTime dtDate)
        {
            // In .net framework - see code for Convert.ToDateTime()
            return DateTime.TryParse(strText, provider, DateTimeStyles.None, out dtDate);
        }

        /// <summary>
        /// Follows the same three-way contract as TryGetDateX, but uses TimeSpan.TryParse. The
        /// result is not limited to one day, so '1.02:00' parses to 26 hours.
        /// </summary>
        public static bool TryGetTimeOfDayX(this String strText, IFormatProvider provider, out TimeSpan? timeSpanX)
        {
            timeSpanX = null;
            if (strText.IsEmpty())
                return true;

            TimeSpan ts;
            if (TimeSpan.TryParse(strText, provider, out ts))
            {
                timeSpanX = ts;
                return true;
            }
            return false;
        }

        public static bool TryGetTimeOfDay(this String strText, IFormatProvider provider, out TimeSpan timeSpan)
        {
            return TimeSpan.TryParse(strText, provider, out timeSpan);
        }

        public static String ToShortDateStringOrNull(this DateTime dtDate)
        {
            if (dtDate == DateTime.MinValue)
                return null;
            return dtDate.ToShortDateString();
        }

        /// <summary>
        /// Wraps the value as DateTime? so that both overloads share one rule set. A MinValue
        /// argument therefore ends up as an empty database value.
        /// </summary>
        public static Object ToAccessDB(this DateTime dtVal, Boolean bForMSSQL)
        {
            DateTime? dtxVal = dtVal;
            return dtxVal.ToAccessDB(bForMSSQL);
        }


        /// <summary>
        /// According Access DB
        /// </summary>
        /// <param name="dtxVal"></param>
        /// <returns></returns>
        public static DateTime? FromAccessDB(this DateTime? dtxVal)
        {
            if (!dtxVal.HasValue)
                return null;

            // A stored counting-start date reads back as null, mirroring ToAccessDB, which writes
            // that date as empty. MinValue is not mapped here and passes through unchanged.
            DateTime dtCountingStart = new DateTime(1899, 12, 30);
            if (dtxVal.Value == dtCountingStart)
                return null;

            return dtxVal;
        }

        /// <summary>
        /// According Access DB
        /// </summary>
        /// <param name="dtxVal"></param>
        /// <param name="bForMSSQL"></param>
        /// <returns></returns>
        public static object ToAccessDB(this DateTime? dtxVal, Boolean bForMSSQL)
        {
            DateTime dtCountingStart = new DateTime(1899, 12, 30);

            // Null, MinValue and the counting-start date all count as empty. For MSSQL the empty
            // value is a plain null; otherwise it is DBNull.Value.
            if (!dtxVal.HasValue || dtxVal.Value == DateTime.MinValue || dtxVal.Value == dtCountingStart)
            {
                if (bForMSSQL)
                    return null;
                return DBNull.Value;
            }
            else
            {
                // Non-empty values go to MSSQL unchanged, while the other target gets whole
                // seconds only, so 12:30:45.678 becomes 12:30:45.
                if (bForMSSQL)
                    return dtxVal.Value;
                return dtxVal.Value.StripMilliseconds();
            }
        }

        /// <summary>
        /// Drop stripts Milliseconds except of Sec.
        /// </summary>
        /// <param name="dtValue"></param>
        /// <returns></returns>
        public static DateTime StripMilliseconds(this DateTime dtValue)
        {
            // Rebuilding from components drops milliseconds and any finer ticks, and the result
            // has DateTimeKind.Unspecified whatever the input's Kind.
            return new DateTime(dtValue.Year, dtValue.Month, dtValue.Day, dtValue.Hour, dtValue.Minute, dtValue.Second);
        }

        public static Boolean IsEmpty(this DateTime dtValue)
        {
            return dtValue == DateTime.MinValue;
        }

        public static Boolean IsEmpty(this DateTime? dtValue)
        {
            return !dtValue.HasValue || dtValue.Value == DateTime.MinValue;
        }

        /// <summary>
        /// V SQL v tomto formátu testují se data
        /// </summary>
        /// <returns></returns>
        public static String ToStringYYYY_MM_DD(this DateTime dtDate, char cSplitter = '-')
        {
            if (dtDate == DateTime.MinValue)
                return null;
            // Each part is left-padded and never truncated, so year 5, month 3, day 7 with the
            // default splitter give '0005-03-07'. ToDateTimeFromStringYYYY_MM_DD reads this layout
            // back.
            string s = String.Format("{0}{1}{2}{3}{4}", dtDate.Year.ToStringFillZeroLeft(4), cSplitter,
                                                        dtDate.Month.ToStringFillZeroLeft(2), cSplitter,
                                                        dtDate.Day.ToStringFillZeroLeft(2));
            return s;
        }

        public static String ToString_DD_MM_YYYY(this DateTime dtDate, char cSplitter = '.')
        {
            if (dtDate != DateTime.MinValue)
                return String.Format("{0}{1}{2}{3}{4}", dtDate.Day.ToStringFillZeroLeft(2), cSplitter,
                                                          dtDate.Month.ToStringFillZeroLeft(2), cSplitter,
                                                          dtDate.Year.ToStringFillZeroLeft(4));
            else
                return null;
        }

        public static string ToStringYYYY_MM_DD_HH_MM_SS_MIL(this DateTime dtDate)
        {
            if (dtDate == DateTime.MinValue)
                return null;

            // Uses a 24-hour clock and always writes three millisecond digits (7 ms gives '007'),
            // which is the layout ToDateTimeFromStringYYYY_MM_DD_HH_MM_SS_MIL splits apart.
            String y = dtDate.Year.ToStringFillZeroLeft(4);
            String m = dtDate.Month.ToStringFillZeroLeft(2);
            String d = dtDate.Day.ToStringFillZeroLeft(2);
            String h = dtDate.Hour.ToStringFillZeroLeft(2);
            String mi = dtDate.Minute.ToStringFillZeroLeft(2);
            String s = dtDate.Second.ToStringFillZeroLeft(2);
            String ms = dtDate.Millisecond.ToStringFillZeroLeft(3);

            return y + "-" + m + "-" + d + " " + h + ":" + mi + ":" + s + "." + ms;
        }

        /// <summary>
        /// Pro exporty ve format pro MSSQL - YYYY-MM-DD hh:mm - dokonce yyyy je povinné, i když v Acc to jde jinak, tak mi to tak dejte šupak
        /// </summary>
        /// <returns></returns>
        public static string ToStringYYYY_MM_DD_HH_MM(this DateTime? dtDate)
            => dtDate == null ? null : dtDate.Value.ToStringYYYY_MM_DD_HH_MM();

        public static string ToStringYYYY_MM_DD_HH_MM(this DateTime dtDate)
        {
            if (dtDate == DateTime.MinValue)
                return null;

            // Seconds and milliseconds are left out, not rounded, so 12:30:59 prints as '12:30'.
            String y = dtDate.Year.ToStringFillZeroLeft(4);
            String m = dtDate.Month.ToStringFillZeroLeft(2);
            String d = dtDate.Day.ToStringFillZeroLeft(2);
            String h = dtDate.Hour.ToStringFillZeroLeft(2);
            String mi = dtDate.Minute.ToStringFillZeroLeft(2);

            return y + "-" + m + "-" + d + " " + h + ":" + mi;
        }

        public static DateTime? ToDateTimeFromStringYYYY_MM_DD_NoException(this String strDatum)
        {
            try
            {
                // Any exception from splitting, the integer conversions or the DateTime
                // constructor becomes null, including the one a null string causes at Split.
                return ToDateTimeFromStringYYYY_MM_DD(strDatum);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static DateTime ToDateTimeFromStringYYYY_MM_DD(this String strDatum)
        {
            String[] strPredelane = strDatum.Split('-');
            // Exactly two '-' separators are required. A well-shaped but impossible value such as
            // month 13 still throws, from new DateTime.
            if (strPredelane.Length != 3) throw new FormatException(strDatum);

            int y = strPredelane[0].ToInt();
            int m = strPredelane[1].ToInt();
            int d = strPredelane[2].ToInt();

            return new DateTime(y, m, d);
        }

        public static DateTime ToDateTimeFromStringYYYY_MM_DD_HH_MM_SS_MIL(this String strValue)
        {
            // "2015-01-24 13:55:07.413"
            String[] strPredelane = strValue.Split(' ');
            // Input needs one space between date and time, three ':'-separated time fields and one
            // '.' inside the seconds field. Any other shape throws FormatException before any
            // number is read.
            if (strPredelane.Length != 2) throw new FormatException(strValue);

            String strDat = strPredelane[0];
            String strTime = strPredelane[1];

            String[] strPredelaneDate = strDat.Split('-');
            if (strPredelaneDate.Length != 3) throw new FormatException(strValue);

            String[] strPredelaneTime = strTime.Split(':');
            if (strPredelaneTime.Length != 3) throw new FormatException(strValue);

            String strMil = strPredelaneTime[2];
            String[] strPredelaneMil = strMil.Split('.');
            if (strPredelaneMil.Length != 2) throw new FormatException(strValue);

            int y = strPredelaneDate[0].ToInt();
            int m = strPredelaneDate[1].ToInt();
            int d = strPredelaneDate[2].ToInt();

            int hh = strPredelaneTime[0].ToInt();
            int mi = strPredelaneTime[1].ToInt();
            int ss = strPredelaneMil[0].ToInt();
            // The fraction is read as a whole number of milliseconds, so '07.413' gives 7 s and
            // 413 ms. The constructor accepts only 0 to 999.
            int ml = strPredelaneMil[1].ToInt();

            return new DateTime(y, m, d, hh, mi, ss, ml);
        }

        public static String ToFileNameMarkDay(this DateTime d)
        {
            // Wraps the date in parentheses with '-' separators, for example '(0005-03-07)'.
            // Unlike the string formatters, MinValue is not special-cased here.
            return "(" + d.Year.FZL(4) + "-" + d.Month.FZL(2) + "-" + d.Day.FZL(2) + ")";
        }

        public static String ToFileNameMarkSec(this DateTime d)
        {
            // Adds a time group joined by '-', giving '(YYYY-MM-DD)(hh-mm-ss)' with no ':'
            // character.
            return "(" + d.Year.FZL(4) + "-" + d.Month.FZL(2) + "-" + d.Day.FZL(2) + ")(" + d.Hour.FZL(2) + "-" + d.Minute.FZL(2) + "-" + d.Second.FZL(2) + ")";
        }

        public static String ToFileNameMarkMS(this DateTime d)
        {
            // Appends a three-digit millisecond group to the seconds mark, for example '(042)' for
            // 42 ms.
            return d.ToFileNameMarkSec() + "(" + d.Millisecond.FZL(3) + ")";
        }

        public static byte[] Serialize(this DateTime dtDate)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Writes the boxed DateTime through BinaryFormatter into a memory buffer and
                // returns the whole stream, formatter headers included, rather than a bare tick
                // count.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(ms, dtDate);
                return ms.ToArray();
            }
        }

        public static DateTime? ToDateTimeX(this DateTime dtDate)
        {
            // This method and FromDateTimeX convert between MinValue and null, so a round trip
            // through both keeps every value.
            if (dtDate != DateTime.MinValue)
                return dtDate;
            else
                return null;
        }

        public static DateTime FromDateTimeX(this DateTime? dtDate)
        {
            if (!dtDate.HasValue)
                return DateTime.MinValue;
            else
                return dtDate.Value;
        }

        public static bool IsNull(this DateTime dtDate)
        {
            return dtDate == DateTime.MinValue;
        }

        public static bool IsNotNull(this DateTime dtDate)
        {
            return dtDate != DateTime.MinValue;

        }
        public static string ToDateStringCZ(this DateTime dt)
        {
            // Unlike the other formatters, this returns an empty string for MinValue, and the
            // parts are not padded, so day 5 of month 3 gives '5.3.' before the year.
            if (dt == DateTime.MinValue)
                return "";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(dt.Day).Append(".").Append(dt.Month).Append(".").Append(dt.Year);
            return sb.ToString();
        }
    }
}
