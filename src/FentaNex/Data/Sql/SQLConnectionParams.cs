/*
 * Holds the connection string, server name, database name, optional timeout and logger that each
 * SQLConnection is built from, and runs simple queries that each open their own short-lived
 * connection. One constructor reads the server and database names out of a given string. The other
 * validates the two names and builds an integrated-security string from them. Select streams rows
 * through a caller's mapping function, while SelectFirstInt32 and SelectFirstString read only the
 * first column of the first row.
 */
using FentaNex.IO;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FentaNex.Sys;

namespace FentaNex.Data.Sql
{
	public class SQLConnectionParams
	{
		public readonly string ConnectionString;
		public readonly string SQLServerName;
		public readonly string DBName;
		public int? TimeoutSeconds;
		public readonly SQLLogger SQLLogger;

		/// <param name="strConnectionString">Connection string, kde databázový engine je MS SQL Server</param>
		public SQLConnectionParams(string strConnectionString, SQLLogger sqlLogger, int? nxTimeoutSeconds = null)
		{
			this.ConnectionString = strConnectionString ?? throw new ArgumentNullException(nameof(strConnectionString));
			// Both names come from SQLUtils, which takes the text between "server=" or "database="
			// and the following ';', so a string built by CreateConnectionString round-trips.
			this.SQLServerName = SQLUtils.GetSQLServerNameFromConnectionString(strConnectionString);
			this.DBName = SQLUtils.GetDBNameFromConnectionString(strConnectionString);
			this.TimeoutSeconds = nxTimeoutSeconds;
			this.SQLLogger = sqlLogger;

			// The fields are assigned before these checks, but a throw here discards the object,
			// so a string from which either name can't be read is rejected.
			if (SQLServerName == null) throw new ArgumentException(nameof(strConnectionString));
			if (DBName == null) throw new ArgumentException(nameof(strConnectionString));
		}

		public SQLConnectionParams(string strSQLServerName, string strDBName, SQLLogger sqlLogger, int? nxTimeout = null)
		{
			if (strSQLServerName == null) throw new ArgumentNullException(nameof(strSQLServerName));
			if (strDBName == null) throw new ArgumentNullException(nameof(strDBName));

			// Both names are validated because CreateConnectionString splices them into the
			// string as is.
			SQLUtils.CheckDBName(strDBName);
			SQLUtils.CheckServerName(strSQLServerName);

			this.ConnectionString = SQLUtils.CreateConnectionString(strSQLServerName, strDBName);
			this.SQLServerName = strSQLServerName;
			this.DBName = strDBName;
			this.SQLLogger = sqlLogger;


			// Without a timeout, TimeoutSeconds stays null, as in the other constructor.
			if (nxTimeout != null) this.TimeoutSeconds = nxTimeout.Value;
		}

		
		/// <summary>
		/// Because this is an iterator, the connection opens only when enumeration starts and is
		/// disposed when enumeration finishes or the enumerator is disposed. funCreateObject gets
		/// the live reader for each row, so it must copy values out before the next row is read.
		/// </summary>
		public IEnumerable<T> Select<T>(string strSQL, Func<System.Data.SqlClient.SqlDataReader, T> funCreateObject)
		{
			using (SQLConnection connection = new SQLConnection(this))
			{
				foreach (var rd in connection.Select(strSQL)) yield return funCreateObject(rd);
			}
		}

		/// <summary>
		/// The return inside the loop stops at the first row, and the using block then disposes the
		/// connection. The result is null when there are no rows or the first column is NULL, and
		/// GetInt32 requires that column to be an int.
		/// </summary>
		public int? SelectFirstInt32(string strSQL,  params (string strVariable, object objValue)[] arrVariables)
		{
			using (SQLConnection connection = new SQLConnection(this))
			{
				foreach (var rd in connection.Select(strSQL, arrVariables))
				{
					if (rd.IsDBNull(0)) return null;
					return rd.GetInt32(0);
				}

				return null;
			}
		}

		/// <summary>
		/// GetString requires the first column to be character data.
		/// </summary>
		public string SelectFirstString(string strSQL, params (string strVariable, object objValue)[] arrVariables)
		{
			using (SQLConnection connection = new SQLConnection(this))
			{
				foreach (var rd in connection.Select(strSQL, arrVariables))
				{
					// As in SelectFirstInt32, a NULL in the first column gives null.
					if (rd.IsDBNull(0)) return null;
					return rd.GetString(0);
				}

				return null;
			}
		}
	}
}
