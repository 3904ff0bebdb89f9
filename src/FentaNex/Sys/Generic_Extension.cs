/*
 * Equality helpers that treat null and an empty string as the same value, plus a default-value
 * check and an array splitter. The nullable, array and list overloads settle null and length cases
 * themselves, then pass each remaining pair to the single-value EqualsSafe. Two nulls are equal, a
 * null against a value is not, and "" compares equal to null.
 */
using System;
using System.Collections.Generic;

namespace FentaNex.Sys
{
    public static class Generic_Extension
    {
		public static void CheckDefault<T>(this T val)
		{
			// Equals(object, object) lets any T be compared with default(T), such as null for a
			// string or 0 for an int, so a non-default argument throws.
			if(!Equals(default(T), val))
				throw new ArgumentException("Hodnota byla pozměněna");
		}
		public static bool EqualsSafe<T>(this T? a, T? b) where T : struct
		{
			if(!a.HasValue && !b.HasValue)
				return true;
			else if(a.HasValue && b.HasValue)
			{
				if(a.Value.EqualsSafe<T>(b.Value))
					return true;
				else
					return false;
			}
			else
				return false;
		}
		public static bool EqualsSafe<T>(this T a, T b)
		{
			// An empty string becomes default(T), which is null for string, so "" against null
			// takes the both-null branch and returns true.
			if(a as string == "")
				a = default(T);
			if(b as string == "")
				b = default(T);
			if(a == null && b == null)
				return true;
			else if(a != null && b != null)
			{
				if(a.Equals(b))
					return true;
				else
					return false;
			}
			else
				return false;
		}
		/// <summary>
		/// Cuts the array into consecutive pieces of nSegmentLength items, the last piece holding the
		/// rest: 2500 items by 1000 give 1000, 1000 and 500. An empty array gives no pieces.
		/// </summary>
		public static List<T[]> SplitToSegments<T>(this T[] arr, int nSegmentLength)
		{
			if(nSegmentLength <= 0)
				throw new ArgumentOutOfRangeException(nameof(nSegmentLength));
			List<T[]> list = new List<T[]>();
			for(int nStart = 0; nStart < arr.Length; nStart += nSegmentLength)
			{
				T[] arrSegment = new T[Math.Min(nSegmentLength, arr.Length - nStart)];
				Array.Copy(arr, nStart, arrSegment, 0, arrSegment.Length);
				list.Add(arrSegment);
			}
			return list;
		}
		public static bool EqualsSafe<T>(this T[] a, T[] b)
		{
			if(a == null && b == null)
				return true;
			else if(a != null && b != null)
			{
				if(a.Length != b.Length)
					return false;
				else
				{
					for(int i = 0; i < a.Length; i++)
					{
						// Each element pair uses the single-value overload, so an array holding ""
						// equals one holding null at the same index.
						if(!a[i].EqualsSafe(b[i]))
							return false;
					}
					return true;
				}
			}
			else
				return false;
		}
		public static bool EqualsSafe<T>(this List<T> a, List<T> b)
		{
			if(a == null && b == null)
				return true;
			else if(a != null && b != null)
			{
				if(a.Count != b.Count)
					return false;
				else
				{
					for(int i = 0; i < a.Count; i++)
					{
						if(!a[i].EqualsSafe(b[i]))
							return false;
					}
					return true;
				}
			}
			else
				return false;
		}
    }	
}
