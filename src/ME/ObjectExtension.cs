/*
 * Converts loosely typed values, such as database cells, to numbers, booleans, dates and byte
 * arrays. Whatever passes the IsNullOrEmptyString test either throws, yields null for the X
 * variants, or yields a default for the OrDefault variants; everything else goes to
 * System.Convert, which can still throw on unparsable or out-of-range input. DateTime.MinValue is
 * treated as an absent date.
 */
using global::FentaNex.Sys;
using System;

namespace ME
{
	public static class ObjectExtension
	{
		public static int? ToIntX( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) return null;
			return Convert.ToInt32( obj );
		}

		public static int ToInt( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToInt32( obj );
		}

		public static int ToIntOrDefault( this object obj, int nDefault = 0 )
		{
			// An int is returned directly, with no conversion.
			if( obj is int @int ) return @int;
			// Null, DBNull and the empty string all yield the default.
			if( obj == null || obj is DBNull || obj is string && ( ( string )obj ).IsEmpty() ) return nDefault;
			string strVal = obj as string;
			if( strVal != null )
			{
				// A string that fails to parse as a whole gets a second try with the text
				// GetStartingDigits returns. Any type other than int or string falls through to
				// the default rather than being converted.
				if( int.TryParse( strVal, out int nVal ) ) return nVal;
				string str = strVal.GetStartingDigits();
				if( str.IsNotEmptyTrim() && int.TryParse( str, out nVal ) ) return nVal;
			}
			return nDefault;
		}

		public static long ToLongOrDefault( this object obj, long lDefault = 0 )
		{
			if( obj.IsNullOrEmptyString() ) return lDefault;
			return Convert.ToInt64( obj );
		}

		public static byte ToByte( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToByte( obj );
		}

		public static bool? ToBoolX( this object obj )
		{
			// Only DBNull maps to null here; the IsNullOrEmptyString test used elsewhere is not
			// applied.
			if( obj == DBNull.Value ) return null;
			return Convert.ToBoolean( obj );
		}

		public static bool ToBool( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToBoolean( obj );
		}

		public static bool ToBoolOrDefault( this object obj, bool bDefault = false )
		{
			if( obj.IsNullOrEmptyString() ) return bDefault;
			return Convert.ToBoolean( obj );
		}

		public static float ToFloat( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToSingle( obj, provider );
		}

		public static double ToDouble( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToDouble( obj, provider );
		}

		public static decimal ToDecimalOrDefault( this object obj, IFormatProvider provider, decimal decDefault = 0.0M )
		{
			if( obj.IsNullOrEmptyString() ) return decDefault;
			return Convert.ToDecimal( obj, provider );
		}

		public static decimal ToDecimal( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToDecimal( obj, provider );
		}

		public static decimal? ToDecimalX( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) return null;
			return Convert.ToDecimal( obj, provider );
		}

		public static DateTime ToDateTime( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToDateTime( obj );
		}

		public static DateTime ToDateTimeOrDefault( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) return DateTime.MinValue;
			return Convert.ToDateTime( obj, provider );
		}

		public static DateTime? ToDateTimeX( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) return null;
			// A DateTime.MinValue input yields null, matching how IsNotNull and
			// ToDateTimeOrDefault treat MinValue as "no date".
			if( obj is DateTime dt && dt == DateTime.MinValue ) return null;
			return Convert.ToDateTime( obj );
		}

		public static DateTime? ToDateTimeX( this object obj, IFormatProvider provider )
		{
			if( obj.IsNullOrEmptyString() ) return null;
			if( obj is DateTime dt && dt == DateTime.MinValue ) return null;
			return Convert.ToDateTime( obj, provider );
		}

		public static short ToShort( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToInt16( obj );
		}

		public static long ToLong( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			return Convert.ToInt64( obj );
		}

		public static byte[] ToByteArr( this object obj )
		{
			if( obj.IsNullOrEmptyString() ) throw new Exception( "Nepovolená hodnota NULL" );
			// Any non-empty value that is not a byte array yields null rather than throwing.
			return obj as byte[];
		}

		public static bool IsNotNull( this DateTime dtDate )
		{
			return dtDate != DateTime.MinValue;
		}
	}
}
