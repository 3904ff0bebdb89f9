/*
 * Represents one row of sys.master_files tied to the SysSqlServer it came from, and can rename its
 * logical file name. Its Database property re-reads the server's database list on every access and
 * matches by DatabaseID, returning null if nothing matches.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using System.Diagnostics;

namespace FentaNex.Data.Sql
{
	[DebuggerDisplay("{" + nameof(PhysicalName) + "}")]
	public class SysMasterFile
	{
		private SysSqlServer Server { get; }
		
		public int DatabaseID { get; set; }
		public int FileID { get; set; }
		public int Type { get; set; }
		public string TypeDesc { get; set; }
		public string Name { get; set; }
		public string PhysicalName { get; set; }

		public SysDatabase Database => Server.Databases.FirstOrDefault(a => a.DatabaseID == DatabaseID);


		/// <summary>
		/// Runs against master, and ToArray builds every object before the connection is disposed.
		/// </summary>
		public static SysMasterFile[] GetAll(SysSqlServer server, SQLLogger logger)
		{
			SQLConnectionParams cp = new SQLConnectionParams(server.ServerName, "master", logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
				return conn.Select("SELECT * FROM sys.master_files", rd => new SysMasterFile(server, rd)).ToArray();
			}
		}



		public SysMasterFile(SysSqlServer server, SqlDataReader rd)
		{
			if (server == null || rd == null) throw new ArgumentNullException();
			
			Server = server;
			DatabaseID = rd["database_id"].ToInt();
			FileID = rd["file_id"].ToInt();
			Type = rd["type"].ToInt();
			TypeDesc = rd["type_desc"].ToString();
			Name = rd["name"].ToString();
			PhysicalName = rd["physical_name"].ToString();
		}

		/// <summary>
		/// Called by SysDatabase.NormalizeLogicalFileNames. The new name must pass the
		/// database-name rules and is inserted as is, the old name has its quotes doubled, and an
		/// unchanged name is a no-op. Name still holds the old value after the rename.
		/// </summary>
		internal void ChangeNameRaw(string strNewName, SQLLogger logger)
		{
			SQLUtils.CheckDBName(strNewName);

			if (Name == strNewName) return;

			string strDatabaseName = Database.Name;

			SQLConnectionParams cp = new SQLConnectionParams(Server.ServerName, strDatabaseName, logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
				conn.ExecuteNonQuery("ALTER DATABASE [" + strDatabaseName + "] MODIFY FILE( NAME = N'" + Name.Replace("'", "''") + "', NEWNAME = N'" + strNewName + "' )");
			}
		}
	}
}
