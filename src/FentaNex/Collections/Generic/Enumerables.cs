using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    public static class Enumerables
    {
        /// <summary>
        /// Generates a specified number of elements from the input sequence by skipping the last <paramref name="nCountElementsToSkip"/> elements of the sequence. 
        /// </summary>
        ///<exception cref="ArgumentOutOfRangeException"><paramref name="nCountElementsToSkip" /> is negative.</exception>
        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> enumerableData, int nCountElementsToSkip)
        {
            if (nCountElementsToSkip < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The count is only known once the whole sequence is read, so it is buffered here.
            // Being an iterator, the range check above also runs only when enumeration starts, not
            // at the call.
            T[] arrData = enumerableData.ToArray();
            // With 5 items and 2 to skip, 3 are taken. Skipping the length or more yields nothing.
            int nTake = arrData.Length - nCountElementsToSkip;
            if (nTake > 0)
            {
                foreach (var v in arrData.Take(nTake))
                {
                    yield return v;
                }
            }

        }

        /// <summary>
        /// Gets the minimum value in a sequence of values using the specified the value selector.
        /// </summary>
        public static T GetMin<T>(this IEnumerable<T> arrData, Func<T, string> funGetValue, System.Globalization.CultureInfo cultureInfo, bool bCaseSensitive)
        {
            // The second argument means ignore case, hence the negation.
            IComparer comp = StringComparer.Create(cultureInfo, !bCaseSensitive);
            return arrData.GetMin(funGetValue, (a, b) => comp.Compare(a, b));

        }

        /// <summary>
        /// Gets the maximum value in a sequence of values using the specified the value selector.
        /// </summary>
        public static T GetMax<T>(this IEnumerable<T> arrData, Func<T, string> funGetValue, System.Globalization.CultureInfo cultureInfo, bool bCaseSensitive)
        {
            IComparer comp = StringComparer.Create(cultureInfo, !bCaseSensitive);
            return arrData.GetMax(funGetValue, (a, b) => comp.Compare(a, b));

        }

        /// <summary>
        /// Gets the minimum value in a sequence of values using the specified the value selector.
        /// </summary>
        public static T GetMin<T>(this IEnumerable<T> arrData, Func<T, DateTime> funGetValue)
        {
            // DateTime operators compare ticks only, so Kind is ignored.
            return arrData.GetMin(funGetValue, (a, b) => { return a < b ? -1 : a > b ? 1 : 0;  });
        }




        /// <summary>
        /// Gets the minimum value in a sequence of values using the specified the value selector.
        /// </summary>
        public static T GetMin<T, TKey>(this IEnumerable<T> arrData, Func<T, TKey> funGetValue)
        {
            // The non-generic comparer boxes keys. Non-null keys must implement IComparable or the
            // comparison throws ArgumentException.
            IComparer comp = Comparer.Default;
            return arrData.GetMin(funGetValue, (a, b) => comp.Compare(a, b));
        }

        /// <summary>
        /// Gets the maximum value in a sequence of values using the specified the value selector.
        /// </summary>
        public static T GetMax<T, TKey>(this IEnumerable<T> arrData, Func<T, TKey> funGetValue)
        {
            IComparer comp = Comparer.Default;
            return arrData.GetMax(funGetValue, (a, b) => comp.Compare(a, b));
        }

        /// <summary>
        /// Gets the minimum value in a sequence of values using the specified the value selector and the comparer function.
        /// </summary>
        public static T GetMin<T, TKey>(this IEnumerable<T> arrData, Func<T, TKey> funGetValue, Func<TKey, TKey, int> funCompare)
        {
            return arrData.GetMinInternal(funGetValue, funCompare);
        }


        /// <summary>
        /// Gets the maximum value in a sequence of values using the specified the value selector and the comparer function.
        /// </summary>
        public static T GetMax<T, TKey>(this IEnumerable<T> arrData, Func<T, TKey> funGetValue, Func<TKey, TKey, int> funCompare)
        {
            // Negating the comparison turns the minimum search into a maximum search, so both
            // share one loop.
            return arrData.GetMinInternal(funGetValue, (a, b) => -funCompare(a, b));
        }

        ///<exception cref="ArgumentNullException"><paramref name="arrData" /> is <see langword="null" />.</exception>
        ///<exception cref="ArgumentNullException"><paramref name="funGetValue" /> is <see langword="null" />.</exception>
        private static T GetMinInternal<T, TKey>(this IEnumerable<T> arrData, Func<T, TKey> funGetValue, Func<TKey, TKey, int> funCompare)
        {
            if (arrData == null) throw new ArgumentNullException(nameof(arrData));
            if (funGetValue == null) throw new ArgumentNullException(nameof(funGetValue));

            // An empty sequence returns default(T) rather than throwing.
            T minItem = default(T);
            TKey minValue = default(TKey);

            bool bHasValue = false;
            foreach (var v in arrData)
            {
                TKey value = funGetValue(v);
                if (bHasValue)
                {
                    int nRes = funCompare(value, minValue);
                    // Strict less-than keeps the earliest of equal keys, for both minimum and
                    // maximum.
                    if (nRes < 0)
                    {
                        minValue = value;
                        minItem = v;
                    }
                }
                else
                {
                    bHasValue = true;
                    minValue = value;
                    minItem = v;
                }
            }

            return minItem;
        }




        /// <summary>
        /// No null checks: a null source or action fails on use.
        /// </summary>
        public static void ForEach<TKey>(this IEnumerable<TKey> src, Action<TKey> action)
        {
            foreach(var v in src) action(v);
        }

        public static void ForEachSafe<TKey>(this IEnumerable<TKey> src, Action<TKey> action)
        {
            if (src == null) return;
            // The snapshot lets the action change the source collection without disturbing the
            // loop.
            var arr = src.ToArray();
            if (arr.Length == 0) return;

            // The action is checked only when there are items, so a null or empty source never
            // throws.
            if (action == null) throw new System.ArgumentNullException();
            ForEach(arr, action);

        }


    }
}
