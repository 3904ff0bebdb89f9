/*
 * Represents an immutable time span that includes Start and excludes End. Its factories build a
 * whole calendar month either from numbers or from year-month text.
 */
using System;

namespace ME.Automat
{
    public struct Obdobi
    {
        public DateTime Start { get; }
        public DateTime End { get; }

        public Obdobi(DateTime dtStart, DateTime dtEnd)
        {
            Start = dtStart;
            End = dtEnd;
        }
        public static Obdobi CreateMonth(int nYear, int nMonth)
        {
            // End is the first day of the following month, so December rolls over into January of
            // the next year. A month outside 1 to 12 makes the DateTime constructor throw.
            DateTime dtBegin = new DateTime(nYear, nMonth, 1);
            return new Obdobi(dtBegin, dtBegin.AddMonths(1));
        }

        public static Obdobi CreateMonth(String strMonthIdent)
        {
            // The text must contain exactly one hyphen; a part that is not an integer makes
            // int.Parse throw.
            String[] arr = strMonthIdent.Split('-');
            if (arr.Length != 2) throw new ArgumentException("Invalid month ident: " + strMonthIdent);
            int nYear = int.Parse(arr[0]);
            int nMonth = int.Parse(arr[1]);

            return CreateMonth(nYear, nMonth);
        }

        /// <summary>
        /// End is excluded, so the midnight that starts the next month falls outside a monthly
        /// period.
        /// </summary>
        public bool JeUvnitr(DateTime dtDate)
        {
            return Start <= dtDate && dtDate < End;
        }


    }
}
