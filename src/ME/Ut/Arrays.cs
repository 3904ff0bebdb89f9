/*
 * Static helpers for object, char, byte, int and string arrays, ArrayLists, SortedLists and
 * two-dimensional System.Array tables. Reversal and shuffling work in place through Swap and a
 * private holder and comparer pair. Sort orders an array by a property read through reflection.
 * The Equal overloads check length or count first and then compare element by element. The char
 * helpers measure shared prefixes and suffixes and splice or copy ranges, and the row helpers read
 * one row of a rank-2 array as strings, objects or a header-keyed SortedList.
 */
using System;
using System.Collections;
using FentaNex.Sys;

namespace ME.Ut
{
	/// <summary>
	/// Pole.
	/// </summary>
	public class Arrays
	{



		public static void ReverseArray(object[] arrObj)
		{
			// Null, empty and one-element arrays are left as they are; otherwise the ends are
			// swapped inward until the indices meet, so for five items the swaps are 0↔4 and 1↔3
			// and the middle stays.
			if (arrObj == null || arrObj.Length <= 1) return;
			for (int p = 0, q = arrObj.Length - 1; p < q; p++, q--) Arrays.Swap(arrObj, p, q);
		}
		/// <summary>
		/// Indices are not checked here, so an out-of-range one throws from the array access
		/// itself.
		/// </summary>
		public static void Swap(object[] arrData, int nA, int nB)
		{
			object temp = arrData[nA];
			arrData[nA] = arrData[nB];
			arrData[nB] = temp;
		}

		/// <summary>
		/// Pairs an element with the random sort key that RandomizeOrder gives it.
		/// </summary>
		class ObjHolder
		{
			public int Cislo;
			public object obj;
		}
		/// <summary>
		/// Orders holders by their Cislo key only, using the invariant default comparer; the
		/// wrapped objects take no part in the comparison.
		/// </summary>
		class ObjComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				ObjHolder p = x as ObjHolder;
				ObjHolder q = y as ObjHolder;
				return Comparer.DefaultInvariant.Compare(p.Cislo, q.Cislo);
			}
		}


		/// <summary>
		/// Náhodně zamíchá prvky pole v něm samém.
		/// </summary>
		public static void RandomizeOrder(object[] arrData)
		{
			// Each element gets its own key from Random.RandomInt, the holders are sorted by those
			// keys, and the elements are copied back in that order, so the caller keeps the same
			// array with its items permuted. A null array throws on Length.
			ObjHolder[] arrHolder = new ObjHolder[arrData.Length];
			for (int n = 0; n < arrData.Length; n++)
			{
				ObjHolder hold = new ObjHolder();
				hold.obj = arrData[n];
				hold.Cislo = Random.RandomInt();
				arrHolder[n] = hold;
			}

			Array.Sort(arrHolder, new ObjComparer());

			for (int n = 0; n < arrData.Length; n++) arrData[n] = arrHolder[n].obj;
		}

		public static void Sort(object[] arrData, Type type, string strPropName)
		{
			// GetProperty by name finds only public properties; an unknown name throws
			// ArgumentException before anything moves.
			System.Reflection.PropertyInfo prop = type.GetProperty(strPropName);
			if (prop == null) throw new ArgumentException("Typ " + type.FullName + " neobsahuje property \"" + strPropName + "\"");

			object[] arrTemp = new object[arrData.Length];
			for (int n = 0; n < arrData.Length; n++) arrTemp[n] = prop.GetValue(arrData[n], null);

			// Array.Sort with a key array and an item array moves both together, so arrData ends
			// in the order of its property values; for items with Age 30 and 20 the Age 20 item
			// comes first.
			Array.Sort<object, object>(arrTemp, arrData);
		}

		public static bool Equal(ArrayList arrA, ArrayList arrB)
		{
			if (arrA.Count != arrB.Count) return false;

			// The object != operator compares references, so this checks identity of items;
			// EqualInt instead unboxes each item to int and compares values, throwing
			// InvalidCastException on a non-int item.
			for (int n = 0; n < arrA.Count; n++) if (arrA[n] != arrB[n]) return false;

			return true;
		}
		public static bool EqualInt(ArrayList arrA, ArrayList arrB)
		{
			if (arrA.Count != arrB.Count) return false;

			for (int n = 0; n < arrA.Count; n++) if ( (int)arrA[n] != (int)arrB[n] ) return false;

			return true;
		}
		
		public static bool Equal(string[] arrA, string[] arrB)
		{
			if (arrA.Length != arrB.Length) return false;

			// String != compares contents, so equal text in distinct instances matches.
			for (int n = 0; n < arrA.Length; n++) if (arrA[n] != arrB[n]) return false;

			return true;
		}

		public static bool Equal(int[] arrA, int[] arrB)
		{
			if (arrA.Length != arrB.Length) return false;

			for (int n = 0; n < arrA.Length; n++) if (arrA[n] != arrB[n]) return false;

			return true;
		}

		public static bool Equal(byte[] arrA, byte[] arrB)
		{
			if (arrA.Length != arrB.Length) return false;

			for (int n = 0; n < arrA.Length; n++) if (arrA[n] != arrB[n]) return false;

			return true;
		}

		public static bool Equal(SortedList a, SortedList b)
		{
			if (a.Count != b.Count) return false;

			foreach (DictionaryEntry entry in a)
			{
				// The SortedList indexer reads a key missing from b as null, so with equal counts
				// such a key matches only a null value in a.
				object bVal = b[entry.Key];
				if (!object.Equals(bVal, entry.Value)) return false;
			}

			return true;
		}
		
		
		
		/// <summary>
		/// Vrati pocet shodnych znaku na zacatku obou poli
		/// </summary>
		public static int GetBeginningEqualLength(char[] arrA, char[] arrB)
		{
			// Example: "abcd" and "abxy" give 2, and "ab" and "abc" give 2 because the shorter
			// length is reached with no mismatch. A null on either side gives 0.
			if (arrA == null || arrB == null) return 0;

			// Vem kratsi
			int nBytes = Math.Min(arrA.Length, arrB.Length);

			for (int n = 0; n < nBytes; n++)
				if (arrA[n] != arrB[n]) return n;

			return nBytes;
		}

		/// <summary>
		/// Vrati pocet shodnych znaku na konci obou poli
		/// </summary>
		public static int GetEndingEqualLength(char[] arrA, char[] arrB)
		{
			if (arrA == null || arrB == null) return 0;

			int i = arrA.Length - 1;
			// Walks both arrays from their last chars backward; i stops on the first mismatch or
			// at -1 when arrA runs out. For "abc" and "xbc", i stops at 0 and the result is 3-0-1
			// = 2; for "bc" and "abc", i reaches -1 and the result is 2.
			for (int j = arrB.Length - 1; i >= 0 && j >= 0; i--, j--)
				if (arrA[i] != arrB[j]) break;

			return arrA.Length - i - 1;
		}

		public static bool Equal(char[] arrA, char[] arrB)
		{
			// Either array being null gives false, even when both are null, unlike DataEquals.
			if (arrA == null || arrB == null) return false;
			if (arrA.Length != arrB.Length) return false;
			for (int n = 0; n < arrA.Length; n++) if (arrA[n] != arrB[n]) return false;
			return true;
		}
        
		public static char[] Join(char[] arrPrev, int nBytesAbove, char[] arrMiddle, int nBytesBelow)
		{
			// Result is the first nBytesAbove chars of arrPrev, then all of arrMiddle, then the
			// last nBytesBelow chars of arrPrev; "abcdef" with 2, "XY" and 1 gives "abXYf".
			int nBytes = nBytesAbove + arrMiddle.Length + nBytesBelow;
			
			char[] arrRes = new char[nBytes];
			Copy(arrRes, 0, arrPrev, 0, nBytesAbove);
			Copy(arrRes, nBytesAbove, arrMiddle, 0, arrMiddle.Length);
			Copy(arrRes, nBytesAbove+arrMiddle.Length, arrPrev, arrPrev.Length-nBytesBelow, nBytesBelow);

			return arrRes;
		}
		
		public static void Copy(char[] arrTgt, int nTgtPos, char[] arrSrc, int nSrcPos, int nSrcLen)
		{
			// Copies forward index by index; a zero or negative length copies nothing.
			for (int n =0; n < nSrcLen; n++)
				arrTgt[nTgtPos+n]=arrSrc[nSrcPos+n];
		}

		/// <summary>
		/// Vrati nove nezavisle podpole pole
		/// </summary>
		public static char[] CreateNew(char[] arrData, int nStart, int nLength)
		{
			// Returns a new array, so later changes to either array do not show in the other.
			char[] res = new char[nLength];
			for (int n = 0; n < nLength; n++)
				res[n] = arrData[n + nStart];
			return res;
		}

		public static bool DataEquals(byte[] arrA, byte[] arrB)
		{
			// Two nulls count as equal, and exactly one null gives false before any Length is
			// read.
			if (arrA == null && arrB == null) return true;
			if ((arrA != null) != (arrB != null)) return false;
			if (arrA.Length != arrB.Length) return false;

			int nLen = arrA.Length;
			for (int n = 0; n < nLen; n++)
				if (arrA[n] != arrB[n])
					return false;

			return true;
		}

		public static bool IsRowEmpty(System.Array arr, int nRadek)
		{
			if (arr.Rank != 2) throw new ExceptionMessage("Pole není dvojrozměrné");

			// Columns run from the second dimension's lower bound to its upper bound inclusive,
			// while nRadek is used unchanged as the first index. A row is empty when every cell is
			// null, and a table with no columns counts as empty.
			int nFirstColumn = arr.GetLowerBound(1);
			int nLastColumn = arr.GetUpperBound(1);
			
			for (int j = nFirstColumn; j <= nLastColumn; j++)
			{
				if (arr.GetValue(nRadek, j) != null)
					return false;
			}
			return true;
		}

		public static string[] GetRowStrings(System.Array arr, int nRadek)
		{
			if (arr.Rank != 2) throw new ExceptionMessage("Pole není dvojrozměrné");

			int nFirstColumn = arr.GetLowerBound(1);
			int nLastColumn = arr.GetUpperBound(1);
			
			// Null cells stay null and others become their ToString text, so the result has one
			// entry per column.
			ArrayList colRow = new ArrayList();
			for (int j = nFirstColumn; j <= nLastColumn; j++)
			{
				object obj = arr.GetValue(nRadek, j);
				if (obj != null)
					colRow.Add(obj.ToString());
				else
					colRow.Add(null);
			}

			return colRow.ToArray(typeof(string)) as string[];
		}

		public static object[] GetRowData(System.Array arr, int nRadek)
		{
			if (arr.Rank != 2) throw new ExceptionMessage("Pole není dvojrozměrné");

			int nFirstColumn = arr.GetLowerBound(1);
			int nLastColumn = arr.GetUpperBound(1);
			
			ArrayList colRow = new ArrayList();
			// Cells are returned as they are, in column order.
			for (int j = nFirstColumn; j <= nLastColumn; j++)
			{
				object obj = arr.GetValue(nRadek, j);
				colRow.Add(obj);
			}
			return colRow.ToArray(typeof(object)) as object[];
		}

		/// <summary>
		/// Pro zadanou hlavičku a řádek vrátí dvojice název sloupce - hodnota.
		/// </summary>
		public static SortedList GetKeyValuePairsFromRow(System.Array arr, string[] arrHeader, int nRadek)
		{
			// Header entry j - nFirstColumn names column j, so with columns 1 to 3 column 1 uses
			// arrHeader[0]. Columns with a null header name are skipped, and a repeated name keeps
			// the value of its later column because the indexer overwrites.
			if (arr.Rank != 2) throw new ExceptionMessage("Pole není dvojrozměrné");

			int nFirstColumn = arr.GetLowerBound(1);
			int nLastColumn = arr.GetUpperBound(1);

			if (nLastColumn - nFirstColumn + 1 != arrHeader.Length) throw new ExceptionMessage("Hlavička tabulky má jiný počet prvků než řádek");

			SortedList arrValues = new SortedList();

			for (int j = nFirstColumn; j <= nLastColumn; j++)
			{
				object objValue = arr.GetValue(nRadek, j);
				string strName = arrHeader[j - nFirstColumn];
				
				if (strName != null)
					arrValues[strName] = objValue;
			}
			return arrValues;
		}
	}
}
