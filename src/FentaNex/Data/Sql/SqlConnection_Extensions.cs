using System.Collections.Generic;
using System.Data.SqlClient;

namespace FentaNex.Data.Sql
{
	/// <summary>
	/// Queries on a plain, already open SqlConnection, with values as parameters ("@" + name).
	/// </summary>
	public static class SqlConnection_Extensions
	{
		/// <summary>
		/// Yields the same reader for each row, like SQLConnection.Select; values must be read before
		/// moving on.
		/// </summary>
		public static IEnumerable<SqlDataReader> Select(this SqlConnection connection, string strSQL, params (string, object)[] arrVariables)
		{
			SQLUtils.CheckColumnNames(arrVariables);
			using (SqlCommand command = new SqlCommand(strSQL, connection))
			{
				foreach (var (strName, objValue) in arrVariables)
					command.Parameters.AddWithValue("@" + strName, SQLUtils.GetObjectForDB(objValue));
				using (SqlDataReader rd = command.ExecuteReader())
				{
					while (rd.Read())
						yield return rd;
				}
			}
		}
	}
}
