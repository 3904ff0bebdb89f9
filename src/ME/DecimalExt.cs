/*
 * Prepares decimal values for database parameters: non-null values pass through RoundOptimal, and
 * a null nullable becomes DBNull.Value, or plain null when bForMSSQL is set.
 */
using FentaNex.Sys;
using System;

namespace ME
{
	public static class DecimalExt
	{
		public static object ToAccessDB( this decimal decVal )
		{
			return decVal.RoundOptimal();
		}

		public static object ToAccessDB( this decimal decVal, bool bForMSSQL )
		{
			return ToAccessDB( ( decimal? )decVal, bForMSSQL );
		}

		public static object ToAccessDB( this decimal? decxVal, bool bForMSSQL )
		{
			if( decxVal == null )
				return bForMSSQL ? null : ( object )DBNull.Value;
			else
				return decxVal.Value.RoundOptimal();
		}
	}
}
