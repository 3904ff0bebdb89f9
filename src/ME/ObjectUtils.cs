/*
 * Converts loose values to int, and prepares values for the database, using DBNull and
 * DateTime.MinValue as the empty markers.
 */
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System;

namespace ME;

public static class ObjectUtils
{
	public static int GetInt(object obj)
	{
		return GetInt(obj, 0);
	}
	public static int GetInt(object obj, int nDefault)
	{
		// null, DBNull and empty text give nDefault; anything else goes to Convert.ToInt32, which
		// throws on text like "abc".
		if (obj == null || obj is DBNull) return nDefault;
		string strNum = Convert.ToString(obj, Culture.enUS);
		if (strNum.IsEmpty()) return nDefault;
		return Convert.ToInt32(obj, Culture.enUS);
	}

	public static object GetObjectForDB(object objValue)
	{
		if (objValue == null) return DBNull.Value;
		if (objValue is DateTime && ((DateTime) objValue) == DateTime.MinValue) return DBNull.Value;
		return objValue;
	}
}
