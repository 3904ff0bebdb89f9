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
	}
}
