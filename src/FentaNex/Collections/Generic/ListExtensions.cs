/*
 * List helpers: a row-length check, element-wise equality, adds that skip null values, stack-style
 * Push and Pop at the end of the list, and Extract, which moves matching items out of a list into
 * a new one. Each works on the given list in place and keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace FentaNex.Collections.Generic
  {
	 public static class ListExtensions
		{

		  public static void CheckRowsLength<T>(this List<T[]> arrDataTable, int nRowLength)
			 {
				// An empty table passes. The first row whose Length differs triggers the
				// exception, and a null row throws NullReferenceException.
				if (arrDataTable.Any(a => a.Length != nRowLength))
					 throw new ArgumentOutOfRangeException("Chybná délka pole");
			 }

		  public static bool EqualsByElements<T>(this List<T> listA, List<T> listB)
			 {
				T[] arrA = listA.ToArray();
				T[] arrB = listB.ToArray();

				return arrA.EqualsByElements(arrB);
			 }


		  public static void AddNotNull<T>(this List<T> arrList, T val)
			 {
				// For a non-nullable value type T the test is always true, so the value is always
				// added.
				if(val != null) arrList.Add(val);
			 }

		  public static void AddRangeSafe<T>(this List<T> arrList, IEnumerable<T> arrVal)
			 {
				if(arrVal != null) arrList.AddRange(arrVal);
			 }

		  public static List<T> SingleToList<T>(this T val)
			 {
				return new List<T>() { val };
			 }


		  public static void Push<T>(this List<T> arrList, T val)
			 {
				arrList.Add(val);
			 }

		  public static void Pop<T>(this List<T> arrList)
			 {
				arrList.RemoveLast();
			 }

		  public static void RemoveLast<T>(this List<T> arrList)
			 {
				// Pop and RemoveLast do nothing on a null or empty list; otherwise they drop the
				// item at the highest index.
				if(arrList == null || arrList.Count < 1) return;
				arrList.RemoveAt(arrList.Count - 1);
			 }

		  public static List<T> Extract<T>(this List<T> arrList, Predicate<T> funExtractThis)
			 {
				var arrExtract = new List<T>();

				for(int k = 0; k < arrList.Count; k++)
				  {
						T val = arrList[k];
						if(funExtractThis(val))
						  {
								arrExtract.Add(val);
								arrList.RemoveAt(k);
								// RemoveAt shifts the following items down, so k steps back to
								// test the item that moved into slot k. For example, x < 3 on [1,
								// 2, 3] extracts [1, 2] and leaves [3], with order kept in both.
								k--;
						  }
				  }

				return arrExtract;
			 }

	 }
  }
