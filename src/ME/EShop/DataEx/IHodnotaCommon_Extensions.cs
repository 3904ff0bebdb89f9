/*
 * Helpers for property values (hodnoty) that read names through the owning Vlastnost, render the
 * language-specific value as text with an optional unit, and collect or price the product versions
 * attached to a value. The two sort helpers wrap each value in a private HodnotaValue carrying its
 * sort keys, order the wrappers with GetSortAsc and unwrap them again. The price used for sorting
 * comes from GetMinCenaVerze with false passed as bSDPH, and ties are keyed by the text from
 * GetValueLangToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public static class IHodnotaCommon_Extensions
    {
        public static string GetNazev(this IHodnotaCommon hodnota)
        {
            return hodnota.Vlastnost.Nazev;
        }

        public static string GetNazevLang(this IHodnotaCommon hodnota)
        {
            return hodnota.Vlastnost.NazevLang;
        }

        /// <summary>
        /// DateTime.MinValue is treated as "no date" and becomes null; any other stored date is
        /// returned as a value.
        /// </summary>
        public static DateTime? GetDateTimeXValue(this IHodnotaCommon hodnota)
        {
            return hodnota.HodnotaDateTime == DateTime.MinValue ? null : Convert.ToDateTime(hodnota.HodnotaDateTime);
        }

        /// <summary>
        /// Orders by the lowest version price first and then by the language text, so two values
        /// priced 100 are ordered by their text.
        /// </summary>
        public static IHodnotaCommon[] SortHodnotyByCenaVerzeProduktu(this IEnumerable<IHodnotaCommon> arrSrc)
        {

            HodnotaValue[] arrValues = arrSrc.Select(a => new HodnotaValue { Hod = a, Value = a.GetMinCenaVerze(false), Text = a.GetValueLangToString() }).ToArray();
            return arrValues.GetSortAsc(a => a.Value, b => b.Text).Select(a => a.Hod).ToArray();
        }

        public static IHodnotaCommon[] SortHodnotyByValueAsc(this IEnumerable<IHodnotaCommon> arrSrc)
        {
            // The property type of the first value decides the key for all of them, so every value
            // is read as that type; an empty input gives an empty array.
            var h = arrSrc.FirstOrDefault();
            if (h == null) return arrSrc.ToArray();
            HodnotaValue[] arrValues;

            switch (h.Vlastnost.ETyp)
            {
                case TypVlastnosti_ETyp.typInteger:
                    arrValues = arrSrc.Select(a => new HodnotaValue { Hod = a, Value = a.HodnotaInt }).ToArray();
                    break;
                case TypVlastnosti_ETyp.typDecimal:
                    arrValues = arrSrc.Select(a => new HodnotaValue { Hod = a, Value = a.HodnotaDec }).ToArray();
                    break;
                // Types other than integer and decimal are not sorted and come back in their input
                // order.
                default:
                    return arrSrc.ToArray();
            }

            return arrValues.GetSortAsc(a => a.Value).Select(a => a.Hod).ToArray();
        }

        /// <summary>
        /// Pairs a value with its precomputed sort keys so that prices and texts are worked out
        /// once per value rather than once per comparison.
        /// </summary>
        private class HodnotaValue
        {
            public IHodnotaCommon Hod;
            public decimal Value;
            public string Text;
        }

        /// <summary>
        /// A minimum of zero counts as "no price" for that list. With min1 = 80 and min2 = 120 the
        /// result is 80; with min1 = 0 and min2 = 120 only the positive one counts and the result
        /// is 120; when both are zero the result is 0.
        /// </summary>
        public static decimal GetMinCenaVerze(this IHodnotaCommon hod, bool bSDPH)
        {
            decimal min1 = hod.Verze1Produktu.MinOrDefault(a => a.GetCena_ForWeb(bSDPH));
            decimal min2 = hod.Verze2Produktu.MinOrDefault(a => a.GetCena_ForWeb(bSDPH));

            if (min1 > 0 && min2 > 0) return Math.Min(min1, min2);
            return Math.Max(min1, min2);
        }

        public static VerzeProduktu[] GetVerzeProduktuAll(this IHodnotaCommon h)
        {
            // The set is built with ID as its key, so a version found in both lists appears once
            // in the result.
            var mnoz = new Mnozina<VerzeProduktu>(a => a.ID);

            mnoz.AddRange(h.Verze1Produktu);
            mnoz.AddRange(h.Verze2Produktu);

            return mnoz.ToArray();
        }

        public static int VerzeProduktuSingleID(this IHodnotaCommon h)
        {
            // Gives 0 when there is no single version.
            return h.VerzeProduktuSingle?.ID ?? 0;
        }

        public static string GetValueLangToString(this IHodnotaCommon h)
        {
            object objHodnotaValue = h.ValueLang;
            string strHodnotaValue = objHodnotaValue.ToStringSmart();
            return Convert.ToString(strHodnotaValue, h.DataSource.Status.CurrentFormatProvider);
        }

        public static string GetValueLangToStringSJednotkou(this IHodnotaCommon h)
        {
            string strValue = h.GetValueLangToString();
            string strJednotka = h.Vlastnost.JednotkaZkratka;
            // The unit follows after a space, so "12" and "kg" give "12 kg"; with an empty unit
            // only the value is returned.
            return strJednotka.IsNotEmpty() ? strValue + " " + strJednotka : strValue;
        }
    }
}
