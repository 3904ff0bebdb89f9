/*
 * Formats a decimal price as text through the given currency's MenaToString.
 */
using System;

namespace ME
{
    public static class Extensions_decimal
    {
        public static String ToCenovyStringForWeb(this Decimal decCena, ME.EShop.DataEx.Currency currency) => currency.MenaToString(decCena);
    }
}
