/*
 * Formats an int as lowercase or uppercase hexadecimal, optionally zero-padded to nDigits, with
 * 0x-prefixed variants built on the plain ones.
 */
using System;

namespace ME
{
	public static class IntExt
	{
		/// <param name="nDigits">Celočíselné a kladné</param>
		public static string ToHex( this int val, int nDigits = 0 )
		{
			// Digit counts outside 0..16 are refused; 0 means no padding, so 255 gives "ff", while
			// nDigits 4 builds the format "x4" and gives "00ff".
			if( nDigits < 0 || nDigits > 16 ) throw new ArgumentException();
			if( nDigits == 0 ) return val.ToString( "x" );
			else
			{
				string strFormat = "x" + nDigits.ToString();
				return val.ToString( strFormat );
			}
		}

		public static string To0xHex( this int val, int nDigits = 0 )
		{
			return "0x" + val.ToHex( nDigits );
		}

		public static string ToHEX( this int val, int nDigits = 0 )
		{
			if( nDigits < 0 || nDigits > 16 ) throw new ArgumentException();
			if( nDigits == 0 ) return val.ToString( "X" );
			else
			{
				string strFormat = "X" + nDigits.ToString();
				return val.ToString( strFormat );
			}
		}

		public static string To0xHEX( this int val, int nDigits = 0 )
		{
			return "0x" + val.ToHEX( nDigits );
		}
	}
}
