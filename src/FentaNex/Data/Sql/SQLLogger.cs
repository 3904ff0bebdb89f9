using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace FentaNex.Data.Sql
{
	/// <summary>
	/// Logs the SQL commands a connection runs: start, finish (with the time taken) and failure.
	/// The base class writes to System.Diagnostics.Trace; a remote transaction names the logger by its
	/// type, so derived loggers are created by type name.
	/// </summary>
	public class SQLLogger
	{
		/// <summary>
		/// One running command, returned by SQLCommandStart and handed back to SQLCommandFinish.
		/// </summary>
		public class Item
		{
			public readonly string SQL;
			public readonly Stopwatch Stopwatch;

			public Item(string strSQL)
			{
				SQL = strSQL;
				Stopwatch = Stopwatch.StartNew();
			}
		}

		public virtual Item SQLCommandStart(SqlCommand command) => new Item(command.CommandText);

		public virtual void SQLCommandFinish(Item item)
		{
			item.Stopwatch.Stop();
			Trace.WriteLine("SQL " + item.Stopwatch.ElapsedMilliseconds + " ms: " + item.SQL);
		}

		public virtual void SQLCommandException(Exception ex, SqlCommand command)
			=> Trace.WriteLine("SQL error: " + ex.Message + "\n" + command.CommandText);
	}
}
