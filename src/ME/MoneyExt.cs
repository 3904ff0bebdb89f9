/*
 * Sums the Money values that a selector picks from each item, starting from Money.Zero, so an
 * empty sequence gives Money.Zero.
 */
using System;
using System.Collections.Generic;
using ME.Automat.Data;

namespace ME
{
    public static class MoneyExt
    {
        public static Money Sum<TBase>(this IEnumerable<TBase> arrSrc, Func<TBase, Money> selector)
        {
            Money mn = Money.Zero;
            foreach (TBase om in arrSrc)
                mn += selector(om);
            return mn;
        }
    }
}
