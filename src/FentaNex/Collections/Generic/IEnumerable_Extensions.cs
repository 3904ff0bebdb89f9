/*
 * Extension methods over sequences. Most sorting methods copy the source into a new List and sort
 * the copy, so the source order stays unchanged. The sort uses a comparer built from key
 * selectors, a culture-aware string comparer or a chain of comparisons. Other methods convert
 * sequences into Mnozina, SafeDictionary or MultiDictionary instances, locate items or repeats,
 * guard Max and Min against empty input, compare arrays element by element, and filter one
 * sequence against another. Each sort call creates its own comparer instance holding just the
 * selectors and underlying comparers. List.Sort is not stable, so items that compare equal may
 * come out in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace FentaNex.Collections.Generic
  {
	 public static class IEnumerable_Extensions
		{

		  public static List<TBase> GetSort<TBase, TCompared>(this IEnumerable<TBase> arrSrc, Func<TBase, TCompared> valSelector, ESortMode eSortMode)
			 {
				// Any ESortMode other than ASC or DESC throws ArgumentOutOfRangeException.
				if(eSortMode == ESortMode.ASC) return arrSrc.GetSortAsc(valSelector);
				else if(eSortMode == ESortMode.DESC) return arrSrc.GetSortDesc(valSelector);
				else throw new ArgumentOutOfRangeException("eSortMode");
			 }

		  /// <summary>
		  /// Sorts by a chain of comparisons in priority order, e.g. first by surname, then by
		  /// first name. An empty chain makes every pair compare equal.
		  /// </summary>
		  public static List<TBase> GetSort<TBase>(this IEnumerable<TBase> arrSrc, IEnumerable<Comparison<TBase>> arrComparers)
		  {
				var arrList = new List<TBase>(arrSrc);
				MultiComparer<TBase> objMultiComparer = new MultiComparer<TBase>(arrComparers);

				arrList.Sort(objMultiComparer);

				return arrList;
		  }



		  class MultiComparer<TBase> : IComparer<TBase>
			 {
				public Comparison<TBase>[] ArrComparers;

				public MultiComparer(IEnumerable<Comparison<TBase>> arrComparers)
				  {
						// The comparisons are copied into an array once, so a lazily built
						// sequence is not re-enumerated on every Compare call during the sort.
						ArrComparers = arrComparers.ToArray();
				  }

				public int Compare(TBase x, TBase y)
				  {
						// The first comparison returning non-zero decides the order; later ones
						// only break ties.
						foreach(Comparison<TBase> fce in this.ArrComparers)
						  {
								int nRet = fce(x, y);
								if(nRet != 0) return nRet;
						  }
						return 0;
				  }



			 }
		  public static List<string> GetSortAsc(this IEnumerable<string> arrSrc, CultureInfo cultureInfo, bool bCaseSensitive)
			 {
				var list = new List<string>(arrSrc);
				// StringComparer.Create takes ignoreCase, hence the negation of bCaseSensitive.
				IComparer<string> comparer = StringComparer.Create(cultureInfo, !bCaseSensitive);

				list.Sort(comparer);

				return list;
			 }

		  public static List<string> GetSortDesc(this IEnumerable<string> arrSrc, CultureInfo cultureInfo, bool bCaseSensitive)
			 {
				// Descending order is the ascending result reversed, so runs of equal strings are
				// also reversed relative to the ascending output.
				var list = arrSrc.GetSortAsc(cultureInfo, bCaseSensitive);

				list.Reverse();

				return list;
			 }




		  public static List<TBase> GetSortAsc<TBase>(this IEnumerable<TBase> arrSrc, Func<TBase, string> valSelector, CultureInfo cultureInfo, bool bCaseSensitive)
			 {
				var list = new List<TBase>(arrSrc);
				// Items are ordered by the string that valSelector extracts, using the culture's
				// rules and the chosen case sensitivity.
				list.Sort(new ComparerAscString<TBase>(valSelector, cultureInfo, bCaseSensitive));

				return list;
			 }

		  class ComparerAscString<TBase> : IComparer<TBase>
			 {
				IComparer<string> Engine { get; }
				Func<TBase, string> ValSelector { get; }
				public ComparerAscString(Func<TBase, string> valSelector, CultureInfo cultureInfo, bool bCaseSensitive)
				  {
						this.ValSelector = valSelector;
						Engine = StringComparer.Create(cultureInfo, !bCaseSensitive);
				  }

				public int Compare(TBase x, TBase y)
				  {
						var val1 = this.ValSelector(x);
						var val2 = this.ValSelector(y);
						return this.Engine.Compare(val1, val2);
				  }
			 }

		  public static List<TBase> GetSortAsc<TBase, TPar1>(this IEnumerable<TBase> arrSrc, Func<TBase, TPar1> valSelector1, Func<TBase, string> valSelector2, CultureInfo cultureInfo, bool bCaseSensitive)
			 {
				var list = new List<TBase>(arrSrc);
				// Orders by the first key with the default comparer; only items with equal first
				// keys are then ordered by the second key's culture-aware string compare.
				list.Sort(new ComparerUniAscString<TBase, TPar1>(valSelector1, valSelector2, cultureInfo, bCaseSensitive));

				return list;
			 }

		  class ComparerUniAscString<TBase, TPar1> : IComparer<TBase>
			 {
				IComparer<TPar1> Engine1 { get; }
				IComparer<string> Engine2 { get; }
				Func<TBase, TPar1> ValSelector1 { get; }
				Func<TBase, string> ValSelector2 { get; }
				public ComparerUniAscString(Func<TBase, TPar1> valSelector1, Func<TBase, string> valSelector2, CultureInfo cultureInfo, bool bCaseSensitive)
				  {
						this.ValSelector1 = valSelector1;
						this.ValSelector2 = valSelector2;
						this.Engine1 = Comparer<TPar1>.Default;
						this.Engine2 = StringComparer.Create(cultureInfo, !bCaseSensitive);
				  }

				public int Compare(TBase x, TBase y)
				  {
						var val1 = this.ValSelector1(x);
						var val2 = this.ValSelector1(y);
						int nComp1 = this.Engine1.Compare(val1, val2);
						if(nComp1 != 0) return nComp1;

						var val3 = this.ValSelector2(x);
						var val4 = this.ValSelector2(y);
						return this.Engine2.Compare(val3, val4);
				  }
			 }



		  /// <summary>
		  /// Uses Comparer&lt;TBase&gt;.Default, so it throws InvalidOperationException during the
		  /// sort if TBase has no IComparable implementation.
		  /// </summary>
		  public static List<TBase> GetSortAsc<TBase>(this IEnumerable<TBase> arrSrc)
			 {
				var list = new List<TBase>(arrSrc);
				list.Sort();

				return list;
			 }

		  public static List<TBase> GetSort<TBase>(this IEnumerable<TBase> arrSrc, Comparison<TBase> compare)
			 {
				var list = new List<TBase>(arrSrc);
				list.Sort(compare);

				return list;
			 }

		  public static List<TBase> GetSortAsc<TBase, TCompared>(this IEnumerable<TBase> arrSrc, Func<TBase, TCompared> valSelector)
			 {
				var list = new List<TBase>(arrSrc);
				list.Sort(new ComparerAsc<TBase, TCompared>(valSelector));

				return list;
			 }

		  public static List<TBase> GetSortAsc<TBase>(this IEnumerable<TBase> arrSrc, Func<TBase, int> fceGetID)
			 {
				var cmp = new ComparerByID<TBase>(fceGetID);

				var list = new List<TBase>(arrSrc);
				// Orders ascending by the integer returned from fceGetID.
				list.Sort(new ComparerAsc<TBase, int>(fceGetID));

				return list;
			 }

		  public static List<TBase> GetSortAscUnique<TBase>(this IEnumerable<TBase> arrSrc, Func<TBase, int> fceGetID)
			 {
				ComparerByID<TBase> cmp = new ComparerByID<TBase>(fceGetID);

				Mnozina<TBase> mnozina = new Mnozina<TBase>(arrSrc, fceGetID);
				// The list is filled from the Mnozina built with fceGetID rather than from arrSrc
				// directly, and only then sorted by ID.
				List<TBase> list = new List<TBase>(mnozina);
				list.Sort(new ComparerAsc<TBase, int>(fceGetID));

				return list;
			 }

		  public static List<TBase> GetSortDesc<TBase, TCompared>(this IEnumerable<TBase> arrSrc, Func<TBase, TCompared> valSelector)
			 {
				var list = new List<TBase>(arrSrc);
				list.Sort(new ComparerDesc<TBase, TCompared>(valSelector));

				return list;
			 }



		  /// <summary>
		  /// Two-key comparer that uses the default comparer for each key; the second key is read
		  /// only when the first keys compare equal.
		  /// </summary>
		  class ComparerAsc<TBase, TCompared1, TCompared2> : IComparer<TBase>
			 {
				IComparer<TCompared1> Engine1 { get; }
				IComparer<TCompared2> Engine2 { get; }
				Func<TBase, TCompared1> ValSelector1 { get; }
				Func<TBase, TCompared2> ValSelector2 { get; }
				public ComparerAsc(Func<TBase, TCompared1> valSelector1, Func<TBase, TCompared2> valSelector2)
				  {
						this.ValSelector1 = valSelector1;
						this.ValSelector2 = valSelector2;
						this.Engine1 = Comparer<TCompared1>.Default;
						this.Engine2 = Comparer<TCompared2>.Default;
				  }

				public int Compare(TBase x, TBase y)
				  {
						var val1 = this.ValSelector1(x);
						var val2 = this.ValSelector1(y);
						int nComp1 = this.Engine1.Compare(val1, val2);
						if(nComp1 != 0) return nComp1;

						var val3 = this.ValSelector2(x);
						var val4 = this.ValSelector2(y);
						return this.Engine2.Compare(val3, val4);
				  }
			 }

		  public static List<TBase> GetSortAsc<TBase, TCompared1, TCompared2>(this IEnumerable<TBase> arrSrc, Func<TBase, TCompared1> valSelector1, Func<TBase, TCompared2> valSelector2)
			 {
				var list = new List<TBase>(arrSrc);
				list.Sort(new ComparerAsc<TBase, TCompared1, TCompared2>(valSelector1, valSelector2));

				return list;
			 }

		  class ComparerAsc<TBase, TCompared> : IComparer<TBase>
			 {
				IComparer<TCompared> Engine { get; }
				Func<TBase, TCompared> ValSelector { get; }
				public ComparerAsc(Func<TBase, TCompared> valSelector)
				  {
						this.ValSelector = valSelector;
						this.Engine = Comparer<TCompared>.Default;
				  }

				public int Compare(TBase x, TBase y)
				  {
						var val1 = this.ValSelector(x);
						var val2 = this.ValSelector(y);
						return this.Engine.Compare(val1, val2);
				  }
			 }


		  class ComparerDesc<TBase, TCompared> : IComparer<TBase>
			 {
				IComparer<TCompared> Engine { get; }
				Func<TBase, TCompared> ValSelector { get; }


				public ComparerDesc(Func<TBase, TCompared> valSelector)
				  {
						this.ValSelector = valSelector;
						this.Engine = Comparer<TCompared>.Default;
				  }

				public int Compare(TBase x, TBase y)
				  {
						var val1 = this.ValSelector(x);
						var val2 = this.ValSelector(y);
						// Swapping the arguments gives descending order: for keys 3 and 5,
						// Compare(5, 3) is positive, so the item with 3 sorts after the one with
						// 5.
						return this.Engine.Compare(val2, val1);
				  }
			 }




		  /// <summary>
		  /// Returns the zero-based position of the first item that Object.Equals finds equal to
		  /// match, or -1 if there is none. Two nulls count as equal.
		  /// </summary>
		  public static int FirstIndexOrDefault<T>(this IEnumerable<T> arrSrc, T match)
			 {
				int k = 0;
				foreach(T item in arrSrc)
				  {
						if(Object.Equals(item, match)) return k;
						k++;
				  }
				return -1;
			 }


		  /// <summary>
		  /// Returns the first item that is seen for the second time, e.g. {1, 2, 3, 2, 1} gives 2.
		  /// With no repeat it returns default(T), which can't be told apart from a repeated
		  /// default value such as 0.
		  /// </summary>
		  public static T FirstDuplicity<T>(this IEnumerable<T> arrSrc)
			 {
				Mnozina<T> mn = new Mnozina<T>();
				foreach(T val in arrSrc)
				  {
						if(mn.Contains(val)) return val; //ok, konec
						mn.Add(val);
				  }

				return default(T);
			 }


		  public static Mnozina<T> ToMnozina<T>(this IEnumerable<T> arrSrc)
			 {
				return new Mnozina<T>(arrSrc);
			 }

		  /// <summary>
		  /// Items with the same ID count as one; the first one stays.
		  /// </summary>
		  public static Mnozina<T> ToMnozina<T>(this IEnumerable<T> arrSrc, Func<T, int> fceGetID)
			 {
				return new Mnozina<T>(arrSrc, fceGetID);
			 }

		  public static MnozinaComplex<TKey, T> ToMnozinaComplex<TKey, T>(this IEnumerable<T> arrSrc, Func<T, TKey> fceGetKey)
			 {
				return new MnozinaComplex<TKey, T>(fceGetKey, arrSrc);
			 }


		  public static SafeDictionary<K, V> ToSafeDictionary<K, V>(this IEnumerable<KeyValuePair<K, V>> arrSrc)
			 {
				var dic = new SafeDictionary<K, V>();
				// Pairs are assigned through the indexer in source order, so for a repeated key
				// the later value is assigned last.
				foreach(var pair in arrSrc) dic[pair.Key] = pair.Value;
				return dic;
			 }


		  public static SafeDictionary<int, TValue> ToSafeDictionary<TValue>(this IEnumerable<TValue> arrSrc, Func<TValue, int> fceGetID)
			 {
				var dic = new SafeDictionary<int, TValue>();
				foreach(var item in arrSrc)
				  {
						int id = fceGetID(item);
						// Same as the key-selector overload, with an int ID as the key.
						dic[id] = item;
				  }
				return dic;
			 }

		  /// <summary>
		  /// Keyed by any key (e.g. a text); where two items have the same key, the last one is kept.
		  /// </summary>
		  public static SafeDictionary<TKey, TValue> ToSafeDictionary<TKey, TValue>(this IEnumerable<TValue> arrSrc, Func<TValue, TKey> fceGetKey)
			 {
				var dic = new SafeDictionary<TKey, TValue>();
				foreach(var item in arrSrc) dic[fceGetKey(item)] = item;
				return dic;
			 }

		  /// <summary>
		  /// Keyed by any key (e.g. a text); items that share a key are all kept under it.
		  /// </summary>
		  public static MultiDictionary<TKey, TValue> ToMultiDictionary<TKey, TValue>(this IEnumerable<TValue> arrSrc, Func<TValue, TKey> fceGetKey)
			 {
				var dic = new MultiDictionary<TKey, TValue>();
				// Every item is passed to Add with its key, in source order.
				foreach(var item in arrSrc) dic.Add(fceGetKey(item), item);
				return dic;
			 }

		  public static MultiDictionary<int, TValue> ToMultiDictionary<TValue>(this IEnumerable<TValue> arrSrc, Func<TValue, int> fceGetID)
			 {
				var dic = new MultiDictionary<int, TValue>();
				foreach(var item in arrSrc)
				  {
						int id = fceGetID(item);
						dic.Add(id, item);
				  }
				return dic;
			 }



		  public static bool EqualsByElements<T>(this T[] arrA, T[] arrB)
			 {
				// Two null arrays count as equal, while one null array does not. Otherwise the
				// lengths must match, and then every element pair must satisfy Object.Equals.
				if(arrA == null && arrB == null) return true;
				if(arrA == null || arrB == null) return false;

				if(arrA.Length != arrB.Length) return false;

				return CompareArraysOfSaneSize(arrA, arrB);
			 }

		  private static bool CompareArraysOfSaneSize<T>(T[] arrA, T[] arrB)
			 {
				int n = arrA.Length;

				for(int k = 0; k < n; k++)
					 if(!Object.Equals(arrA[k], arrB[k])) return false;

				return true;
			 }



		  public static T MaxOrDefault<TSource, T>(this IEnumerable<TSource> arrSrc, Func<TSource, T> selector, T defaultValue)
			 {
				// Count() walks the whole source and Max walks it again, so a lazy source runs
				// twice. The check keeps Max from being called on an empty sequence and returns
				// defaultValue instead.
				if(arrSrc.Count() > 0) return arrSrc.Max(selector);
				else return defaultValue;
			 }

		  public static T MaxOrDefault<TSource, T>(this IEnumerable<TSource> arrSrc, Func<TSource, T> selector)
			 {
				if(arrSrc.Count() > 0) return arrSrc.Max(selector);
				else return default(T);
			 }


		  public static T MinOrDefault<TSource, T>(this IEnumerable<TSource> arrSrc, Func<TSource, T> selector)
			 {
				if(arrSrc.Count() > 0) return arrSrc.Min(selector);
				else return default(T);
			 }


		  public static string UShortToString(this IEnumerable<ushort> src, int nCount = -1)
			 {
				// Each ushort becomes the UTF-16 char with the same code, e.g. {(ushort)'H',
				// (ushort)'i'} gives "Hi". A negative nCount means all items. An nCount above the
				// item count throws IndexOutOfRangeException.
				var arr = src.ToArray();
				if(nCount < 0) nCount = arr.Length;

				var arrChar = new char[nCount];
				for(int k = 0; k < nCount; k++) arrChar[k] = (char)arr[k];
				return new string(arrChar);
			 }

		  /// <summary>
		  /// The items of the first collection that the comparer finds equal to no item of the second, in
		  /// their order. Only the comparer's Equals is asked (its hash codes need not agree with it).
		  /// </summary>
		  public static IEnumerable<T> JustInTheFirst<T>(this IEnumerable<T> arrFirst, IEnumerable<T> arrSecond, IEqualityComparer<T> comparer)
			 {
				// arrSecond is read once, now. arrFirst is read lazily, each time the result is
				// enumerated. Every item of arrFirst is compared against all of arrSecond, so the
				// cost is proportional to the product of the sizes.
				var arrSecondItems = arrSecond.ToArray();
				return arrFirst.Where(a => !arrSecondItems.Any(b => comparer.Equals(a, b)));
			 }

		  /// <summary>
		  /// Runs action on each item of the first collection whose key is not the key of any item
		  /// of the second; the items are picked before the first action runs.
		  /// </summary>
		  public static void RunJustInTheFirst<T, TKey>(this IEnumerable<T> arrFirst, IEnumerable<T> arrSecond, Func<T, TKey> fceGetKey, Action<T> action)
			 {
				// The keys of the second collection are gathered into a HashSet using TKey's
				// default equality, so each lookup is a hash test.
				var setSecond = new HashSet<TKey>(arrSecond.Select(fceGetKey));
				foreach(T item in arrFirst.Where(a => !setSecond.Contains(fceGetKey(a))).ToArray())
					action(item);
			 }

		  /// <summary>
		  /// Of the items with the same key only the first stays; the order is kept.
		  /// </summary>
		  public static IEnumerable<T> FilterDuplicity<T, TKey>(this IEnumerable<T> arrSrc, Func<T, TKey> fceGetKey)
			 {
				// HashSet.Add returns false for a key already present, which drops later items.
				// Because this is a lazy iterator, fceGetKey runs during enumeration and each
				// enumeration starts with an empty set.
				var setKeys = new HashSet<TKey>();
				foreach(T item in arrSrc)
					if(setKeys.Add(fceGetKey(item))) yield return item;
			 }

	 }
  }
