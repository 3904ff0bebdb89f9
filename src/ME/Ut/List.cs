/*
 * Static helpers for non-generic collections that mostly treat a SortedList as a set keyed by its
 * elements. The string-array overloads of GetInBoth and JustInTheFirst load each array into a
 * SortedList whose keys and values are the strings, then hand off to the SortedList overloads. As
 * a result, duplicates collapse and results come back in the key order of the first list. Some
 * AddUnique and Contains overloads compare by reference, while SortedList lookups use the list's
 * key comparer.
 */
using System;
using System.Collections;
namespace ME.Ut
{
	public class List
	{
		private List() { }

		public static bool KeysMatch(SortedList arrA, SortedList arrB)
		{
			// SortedList keys are unique, so equal counts plus every key of arrA being found in
			// arrB means both hold the same key set; values are ignored.
			if (arrA.Count != arrB.Count) return false;
			foreach(DictionaryEntry e in arrA)
			{
				if (!arrB.ContainsKey(e.Key)) return false;
			}
			return true;
		}

		public static void Add(ArrayList arrList, object[] arrNew)
		{
			foreach (object obj in arrNew) arrList.Add(obj);
		}


		/// <summary>
		/// Vrátí ArrayList hodnot, které jsou v obou arrayTäch.
		/// </summary>
		/// <param name="arrA">Pole obsahující string klíče, jejichž pole hodnot bude vráceno.</param>
		/// <param name="arrB">Pole, jehož string klíče musí být v poli hodnot odpovídajících arrA.</param>
		public static ArrayList GetInBoth(string[] arrA, string[] arrB)
		{
			SortedList sltA = new SortedList();
			SortedList sltB = new SortedList();
			// The indexer overwrites a repeated string instead of throwing, so {"b","a","b"}
			// becomes the two keys a and b.
			foreach(string str in arrA) sltA[str] = str;
			foreach(string str in arrB) sltB[str] = str;
			return ME.Ut.List.GetInBoth(sltA, sltB);
		}

		/// <summary>
		/// Vrátí ArrayList hodnot, které jsou v obou arrayTäch.
		/// </summary>
		/// <param name="arrA">Pole obsahující string klíče, jejichž pole hodnot bude vráceno.</param>
		/// <param name="arrB">Pole, jehož string klíče musí být v poli hodnot odpovídajících arrA.</param>
		public static ArrayList GetInBoth(SortedList arrA, SortedList arrB)
		{
			ArrayList arrList = new ArrayList();
			// Walks arrA in key order, so arrA {"b","a"} and arrB {"a","c"} give ["a"].
			foreach(DictionaryEntry obj in arrA)
				if (arrB.ContainsKey(obj.Key)) arrList.Add(obj.Value);
			return arrList;
		}


		public static ArrayList JustInTheFirst(string[] arrA, string[] arrB)
		{
			SortedList sltA = new SortedList();
			SortedList sltB = new SortedList();
			foreach(string str in arrA) sltA[str] = str;
			foreach(string str in arrB) sltB[str] = str;
			return ME.Ut.List.JustInTheFirst(sltA, sltB);
		}


		public static ArrayList JustInTheFirst(SortedList arrA, SortedList arrB)
		{
			ArrayList arrList = new ArrayList();
			// The complement of GetInBoth: the same inputs give ["b"].
			foreach(DictionaryEntry obj in arrA)
				if (!arrB.ContainsKey(obj.Key)) arrList.Add(obj.Value);
			return arrList;
		}

		public static SortedList ArrayToSortedList(Array arrSrc)
		{
			SortedList arrList = new SortedList();
			// Each element is both key and value, so repeated elements collapse to one entry.
			foreach(object o in arrSrc) arrList[o] = o;
			return arrList;
		}

		public static System.Array KeysToArray(System.Collections.SortedList arrInput, Type type)
		{
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			foreach(DictionaryEntry e in arrInput)
			{
				arrList.Add(e.Key);
			}
			// Entries are read in key order, so the array comes out sorted.
			return arrList.ToArray(type);
		}

		public static System.Array ValuesToArray(System.Collections.SortedList arrInput, Type type)
		{
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			foreach(DictionaryEntry e in arrInput)
			{
				arrList.Add(e.Value);
			}
			return arrList.ToArray(type);
		}


		public static bool AreAllIdentical(string[] arrData)
		{
			// An empty array counts as not identical.
			if (arrData.Length == 0) return false;
			string str = arrData[0];
			foreach(string strIter in arrData)
			{
				if (strIter != str) return false;
			}
			return true;
		}

		public static bool AreAllIdentical(System.Collections.ArrayList arrData)
		{
			if (arrData.Count == 0) return false;
			object obj = arrData[0];
			foreach(object objIter in arrData)
			{
				// Compares object references, so equal values held in different objects, such as
				// separately boxed numbers, count as different.
				if (objIter != obj) return false;
			}
			return true;
		}

		public static void Add(SortedList arrList, object objKey, decimal decValue)
		{
			// A non-null stored value must be a decimal and is replaced by the sum, so 2.5 stored
			// plus 1.5 leaves 4.0; a null value is treated like a missing key.
			if (arrList[objKey] != null)
			{
				arrList[objKey] = decValue + (decimal)arrList[objKey];
			}
			else
			{
				arrList[objKey] = decValue;
			}
		}

		public static SortedList Join(SortedList arrMaster, SortedList arrSecond)
		{
			// Starts from a copy of arrMaster, so on a shared key arrMaster's value is kept and
			// arrSecond's entry is skipped.
			SortedList arrResult = new SortedList(arrMaster);
			foreach(DictionaryEntry entry in arrSecond)
			{
				if (!arrMaster.ContainsKey(entry.Key))
				{
					arrResult.Add(entry.Key, entry.Value);
				}
			}
			return arrResult;
		}

		public static bool Contains(ArrayList arrList, object obj)
		{
			foreach(object o in arrList)
			{
				if (o == obj) return true;
			}
			return false;
		}

		public static bool Contains(ArrayList arrList, string str)
		{
			// Every element is read as a string and compared by string value.
			foreach(string s in arrList)
			{
				if (s == str) return true;
			}
			return false;
		}

		public static void AddOrReplace(object objKey, object objValue, SortedList arrList)
		{
			// Removing first lets Add succeed, since Add throws on an existing key.
			if (arrList.ContainsKey(objKey)) arrList.Remove(objKey);
			arrList.Add(objKey, objValue);
		}

		public static void AddUnique(string str, SortedList arrList)
		{
			if (!arrList.ContainsKey(str))
			{
				// Null values make the SortedList act as a plain set of keys.
				arrList.Add(str, null);
			}
		}

		public static void AddUnique(object objKey, SortedList arrList)
		{
			if (!arrList.ContainsKey(objKey))
			{
				arrList.Add(objKey, null);
			}
		}


		public static void AddUnique(object obj, ArrayList arrList)
		{
			foreach(object o in arrList)
			{
				// Matches only the same reference, unlike the generic overload below.
				if (o == obj) return;
			}
			arrList.Add(obj);
		}



		public static void AddUnique<TBase>(TBase obj, System.Collections.Generic.List<TBase> arrList)
		{
			foreach(TBase o in arrList)
			{
				// object.Equals also matches value-equal elements and handles null on either side.
				if (object.Equals(o, obj) || (object)o == (object)obj) return;
			}
			arrList.Add(obj);
		}
	}
}
