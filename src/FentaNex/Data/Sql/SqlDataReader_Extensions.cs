using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Collections.Generic;

namespace FentaNex.Data.Sql
{
	public static class SqlDataReader_Extensions
	{
		/// <summary>Column names and values of the current row (DBNull stays DBNull)</summary>
		public static SafeDictionary<string, object> NamesValuesToSafeDictionary(this SqlDataReader rd)
		{
			SafeDictionary<string, object> dict = new SafeDictionary<string, object>(rd.FieldCount);
			for (int i = 0; i < rd.FieldCount; i++) dict[rd.GetName(i)] = rd[i];
			return dict;
		}

		/// <summary>Column names and values of the current row (DBNull stays DBNull)</summary>
		public static Dictionary<string, dynamic?> ToDictionary(this SqlDataReader rd)
		{
			Dictionary<string, dynamic?> dict = new Dictionary<string, dynamic?>(rd.FieldCount);
			for (int i = 0; i < rd.FieldCount; i++) dict[rd.GetName(i)] = rd[i];
			return dict;
		}

		// The data classes read their columns by name (ReadFrom); the X forms give null for NULL.
		public static int GetInt32(this SqlDataReader rd, string strColumn) => rd.GetInt32(rd.GetOrdinal(strColumn));
		public static long GetInt64(this SqlDataReader rd, string strColumn) => rd.GetInt64(rd.GetOrdinal(strColumn));
		public static bool GetBool(this SqlDataReader rd, string strColumn) => rd.GetBoolean(rd.GetOrdinal(strColumn));
		public static decimal GetDecimal(this SqlDataReader rd, string strColumn) => rd.GetDecimal(rd.GetOrdinal(strColumn));
		public static DateTime GetDateTime(this SqlDataReader rd, string strColumn) => rd.GetDateTime(rd.GetOrdinal(strColumn));
		public static int? GetInt32X(this SqlDataReader rd, string strColumn) => rd.GetValueX<int>(strColumn);
		public static decimal? GetDecimalX(this SqlDataReader rd, string strColumn) => rd.GetValueX<decimal>(strColumn);
		public static DateTime? GetDateTimeX(this SqlDataReader rd, string strColumn) => rd.GetValueX<DateTime>(strColumn);

		/// <summary>Text of the column, null for NULL</summary>
		public static string GetString(this SqlDataReader rd, string strColumn)
		{
			object value = rd[strColumn];
			return value == DBNull.Value ? null : (string)value;
		}

		/// <summary>Bytes of the column, null for NULL</summary>
		public static byte[] GetBytes(this SqlDataReader rd, string strColumn)
		{
			object value = rd[strColumn];
			return value == DBNull.Value ? null : (byte[])value;
		}

		private static T? GetValueX<T>(this SqlDataReader rd, string strColumn) where T : struct
		{
			object value = rd[strColumn];
			return value == DBNull.Value ? null : (T)value;
		}
	}
}
