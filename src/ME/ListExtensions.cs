/*
 * Helpers for List<T>. UpdateExact rebuilds a list to match an imported sequence by key, reusing
 * existing items, creating missing ones and passing dropped ones to a delete callback. The other
 * members add conditionally, treat the list as a stack, or move matching items out.
 */
using FentaNex.Collections.Generic;
using System;
using System.Collections.Generic;

namespace ME
{
	public static class ListExtensions
	{
		public static void UpdateExact<DATA, KEY, IMPORT>(
			this List<DATA> listData,
			IEnumerable<IMPORT> arrImport,
			Func<DATA, KEY> funGetKeyFromDATA,
			Func<IMPORT, KEY> funGetKeyFromIMPORT,
			Func<IMPORT, DATA> funCreateNewDATAfromIMPORT,
			Action<DATA> funDeleteOldDATA )
		{
			// Old items indexed by key; a repeated key among the current items aborts before any
			// callback runs.
			SafeDictionary<KEY, DATA> mapOldData = new SafeDictionary<KEY, DATA>();

			foreach( DATA data in listData )
			{
				KEY key = funGetKeyFromDATA( data );
				if( mapOldData.ContainsKey( key ) ) throw new ArgumentException( string.Format( "Duplicitní hodnota klíče ve vstupních datech: {0}", key ) );
				mapOldData[key] = data;
			}

			List<DATA> listNewData = new List<DATA>();
			Mnozina<KEY> mnKeysNew = new Mnozina<KEY>();

			foreach( IMPORT impel in arrImport )
			{
				KEY key = funGetKeyFromIMPORT( impel );
				// A null lookup result is taken as "no old item for this key", so a new one is
				// created; the list ends with one item per import element, in import order.
				DATA data = mapOldData[key];
				if( data == null ) data = funCreateNewDATAfromIMPORT( impel );
				listNewData.Add( data );
				mnKeysNew.Add( key );
			}

			// Example: old keys {1,2}, import keys {2,3}: the list becomes [old 2, new 3] and the
			// delete callback receives old 1.
			foreach( KEY key in mapOldData.Keys )
			{
				if( !mnKeysNew.Contains( key ) )
				{
					DATA data = mapOldData[key];
					funDeleteOldDATA( data );
				}
			}

			// The list is replaced only after all callbacks finish, so an exception from any of
			// them leaves listData unchanged.
			listData.Clear();
			listData.AddRange( listNewData );
		}

		public static void AddNotNull<T>( this List<T> arrList, T val )
		{
			if( val != null ) arrList.Add( val );
		}

		public static void AddRangeSafe<T>( this List<T> arrList, IEnumerable<T> arrVal )
		{
			if( arrVal != null ) arrList.AddRange( arrVal );
		}

		public static List<T> SingleToList<T>( this T val )
		{
			return new List<T> { val };
		}

		public static void Push<T>( this List<T> arrList, T val )
		{
			arrList.Add( val );
		}

		public static void Pop<T>( this List<T> arrList )
		{
			arrList.RemoveLast();
		}

		public static void RemoveLast<T>( this List<T> arrList )
		{
			// A null or empty list is left as is instead of throwing, which also makes Pop on an
			// empty list a no-op.
			if( arrList == null || arrList.Count < 1 ) return;
			arrList.RemoveAt( arrList.Count - 1 );
		}

		/// <summary>
		/// Matching items are removed from arrList and returned in their original order.
		/// </summary>
		public static List<T> Extract<T>( this List<T> arrList, Predicate<T> funExtractThis )
		{
			List<T> arr = new List<T>();
			for( int n = 0; n < arrList.Count; n++ )
			{
				T data = arrList[n];
				if( funExtractThis( data ) )
				{
					arr.Add( data );
					arrList.RemoveAt( n );
					// Stepping back re-examines the index that the next element shifted into; for
					// [a,b] with both matching, b would otherwise be skipped.
					n--;
				}
			}

			return arr;
		}
	}
}
