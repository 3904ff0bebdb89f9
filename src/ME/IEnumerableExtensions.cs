/*
 * Helpers for arrays and sequences: element-wise array equality, Max/Min that fall back to a
 * default on an empty source, a ushort-to-char string builder, and private key-selector comparers.
 * Each comparer pulls values out of both items through its selector delegates and hands them to a
 * default or culture-aware string comparer. The two-key comparers consult the second key only when
 * the first keys compare equal.
 */
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ME
{
	public static class IEnumerableExtensions
	{
		/// <summary>
		/// Two null arrays are equal, one null array is not, and otherwise elements are compared
		/// pairwise by index with Equals, so order matters: {1,2} against {2,1} returns false.
		/// </summary>
		public static bool EqualsByElements<T>( this T[] arrA, T[] arrB )
		{
			if( arrA == null && arrB == null ) return true;
			if( arrA == null || arrB == null ) return false;
			if( arrA.Length != arrB.Length ) return false;
			int n = arrA.Length;
			for( int a = 0; a < n; a++ )
				if( !arrA[a].Equals( arrB[a] ) ) return false;
			return true;
		}

		/// <summary>
		/// Same rules as EqualsByElements, but each pair is compared through the key funGetKey
		/// extracts, so items that differ only outside the key still count as equal. funGetKey is
		/// checked before the arrays, so it throws even when both arrays are null.
		/// </summary>
		public static bool EqualsByElementKeys<T, KEY>( this T[] arrA, T[] arrB, Func<T, KEY> funGetKey )
		{
			if( funGetKey == null ) throw new ArgumentNullException( "funGetKey" );
			if( arrA == null && arrB == null ) return true;
			if( arrA == null || arrB == null ) return false;
			if( arrA.Length != arrB.Length ) return false;
			int n = arrA.Length;
			for( int a = 0; a < n; a++ )
			{
				var keyA = funGetKey( arrA[a] );
				var keyB = funGetKey( arrB[a] );
				if( !keyA.Equals( keyB ) ) return false;
			}

			return true;
		}

		/// <summary>
		/// Count() guards the empty case, where Max on a non-nullable value type would throw; an
		/// empty source returns defaultValue instead.
		/// </summary>
		public static T MaxOrDefault<TSource, T>( this IEnumerable<TSource> arrSrc, Func<TSource, T> selector, T defaultValue )
		{
			if( arrSrc.Count() > 0 )
				return arrSrc.Max( selector );
			else
				return defaultValue;
		}

		public static T MaxOrDefault<TSource, T>( this IEnumerable<TSource> arrSrc, Func<TSource, T> selector )
		{
			if( arrSrc.Count() > 0 )
				return arrSrc.Max( selector );
			else
				return default( T );
		}

		public static T MinOrDefault<TSource, T>( this IEnumerable<TSource> arrSrc, Func<TSource, T> selector )
		{
			if( arrSrc.Count() > 0 )
				return arrSrc.Min( selector );
			else
				return default( T );
		}

		/// <summary>
		/// Each ushort becomes the char with the same code unit. A negative nCount takes the whole
		/// array; a non-negative nCount must not exceed the element count, and only that many
		/// leading elements are copied.
		/// </summary>
		public static string UShortToString( this IEnumerable<ushort> src, int nCount = -1 )
		{
			ushort[] arr = src.ToArray();
			if( nCount < 0 ) nCount = arr.Length;
			char[] chs = new char[nCount];
			for( int n = 0; n < nCount; n++ )
				chs[n] = ( char )arr[n];
			return new string( chs );
		}

		/// <summary>
		/// Orders items by one selected string; StringComparer.Create takes an ignore-case flag,
		/// hence the negated bCaseSensitive.
		/// </summary>
		private sealed class ComparerAscString<TBase> : System.Collections.Generic.IComparer<TBase>
		{
			private IComparer<string> Engine { get; }

			private Func<TBase, string> ValSelector { get; }

			public ComparerAscString( Func<TBase, string> valSelector, CultureInfo cultureInfo, bool bCaseSensitive )
			{
				this.ValSelector = valSelector;
				this.Engine = StringComparer.Create( cultureInfo, !bCaseSensitive );
			}

			public int Compare( TBase x, TBase y )
			{
				string val1 = this.ValSelector( x );
				string val2 = this.ValSelector( y );
				return this.Engine.Compare( val1, val2 );
			}
		}

		/// <summary>
		/// Orders by a first key with the type's default comparer, and only on a tie by a second
		/// string key with the culture-aware comparer.
		/// </summary>
		private sealed class ComparerUniAscString<TBase, TPar1> : System.Collections.Generic.IComparer<TBase>
		{
			private IComparer<TPar1> Engine1 { get; }
			private IComparer<string> Engine2 { get; }

			private Func<TBase, TPar1> ValSelector1 { get; }

			private Func<TBase, string> ValSelector2 { get; }

			public ComparerUniAscString( Func<TBase, TPar1> valSelector1, Func<TBase, string> valSelector2, CultureInfo cultureInfo, bool bCaseSensitive )
			{
				this.ValSelector1 = valSelector1;
				this.ValSelector2 = valSelector2;
				this.Engine1 = System.Collections.Generic.Comparer<TPar1>.Default;
				this.Engine2 = StringComparer.Create( cultureInfo, !bCaseSensitive );
			}

			public int Compare( TBase x, TBase y )
			{
				TPar1 val11 = this.ValSelector1( x );
				TPar1 val12 = this.ValSelector1( y );
				int nResult1 = this.Engine1.Compare( val11, val12 );
				if( nResult1 != 0 ) return nResult1;
				string val21 = this.ValSelector2( x );
				string val22 = this.ValSelector2( y );
				int nResult2 = this.Engine2.Compare( val21, val22 );

				return nResult2;
			}
		}

		/// <summary>
		/// Two-key ascending ordering with default comparers for both keys; a selector for the
		/// second key runs only when the first keys tie.
		/// </summary>
		private sealed class ComparerAsc<TBase, TCompared1, TCompared2> : System.Collections.Generic.IComparer<TBase>
		{
			private System.Collections.Generic.IComparer<TCompared1> Engine1 { get; }

			private System.Collections.Generic.IComparer<TCompared2> Engine2 { get; }

			private Func<TBase, TCompared1> ValSelector1 { get; }

			private Func<TBase, TCompared2> ValSelector2 { get; }

			public ComparerAsc( Func<TBase, TCompared1> valSelector1, Func<TBase, TCompared2> valSelector2 )
			{
				this.ValSelector1 = valSelector1;
				this.ValSelector2 = valSelector2;
				this.Engine1 = System.Collections.Generic.Comparer<TCompared1>.Default;
				this.Engine2 = System.Collections.Generic.Comparer<TCompared2>.Default;
			}

			public int Compare( TBase x, TBase y )
			{
				TCompared1 val11 = this.ValSelector1( x );
				TCompared1 val12 = this.ValSelector1( y );
				int nResult1 = this.Engine1.Compare( val11, val12 );
				if( nResult1 != 0 ) return nResult1;
				TCompared2 val21 = this.ValSelector2( x );
				TCompared2 val22 = this.ValSelector2( y );
				int nResult2 = this.Engine2.Compare( val21, val22 );

				return nResult2;
			}
		}

		private sealed class ComparerAsc<TBase, TCompared> : System.Collections.Generic.IComparer<TBase>
		{
			private System.Collections.Generic.IComparer<TCompared> Engine { get; }

			private Func<TBase, TCompared> ValSelector { get; }

			public ComparerAsc( Func<TBase, TCompared> valSelector )
			{
				this.ValSelector = valSelector;
				this.Engine = System.Collections.Generic.Comparer<TCompared>.Default;
			}

			public int Compare( TBase x, TBase y )
			{
				TCompared val1 = this.ValSelector( x );
				TCompared val2 = this.ValSelector( y );
				return this.Engine.Compare( val1, val2 );
			}
		}

		private sealed class ComparerDesc<TBase, TCompared> : System.Collections.Generic.IComparer<TBase>
		{
			private System.Collections.Generic.IComparer<TCompared> Engine { get; }

			private Func<TBase, TCompared> ValSelector { get; }

			public ComparerDesc( Func<TBase, TCompared> valSelector )
			{
				this.ValSelector = valSelector;
				this.Engine = System.Collections.Generic.Comparer<TCompared>.Default;
			}

			public int Compare( TBase x, TBase y )
			{
				TCompared val1 = this.ValSelector( x );
				TCompared val2 = this.ValSelector( y );
				// With values 1 and 2 the call is Compare(2, 1), which is positive, so the larger
				// value sorts first.
				return this.Engine.Compare( val2, val1 ); // Pozor, tohle tam je naopak x,y = y,x
			}
		}
	}
}
