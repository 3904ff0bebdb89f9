/*
 * Represents one row of sys.databases on a SysSqlServer and offers operations that switch user
 * mode and online state, detach and reattach the database, and rename its logical files. Mode
 * changes use a connection to the database itself, while detach and attach connect to master. File
 * data isn't cached: MasterFiles queries sys.master_files through the server on every read, and
 * MasterFileMDF and MasterFileLDF each trigger such a query.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.IO;
using System.Diagnostics;

namespace FentaNex.Data.Sql
{
	[DebuggerDisplay("{" + nameof(Name) + "}")]
	public class SysDatabase
	{
		private readonly SysSqlServer Server;
		private readonly SQLConnectionParams ConnectionParams;

		public int DatabaseID { get; }
		public string Name { get; }
		public string Owner { get; }
		public string StateDesc { get; }
		public DateTime CreateDate { get; }
		public int CompatibilityLevel { get; }

		/// <summary>
		/// The server's full file list is filtered by DatabaseID. Type 0 is taken as the data file
		/// and type 1 as the log file, using the first match of each.
		/// </summary>
		public SysMasterFile[] MasterFiles => Server.MasterFiles.Where(a => a.DatabaseID == DatabaseID).ToArray();
		public SysMasterFile MasterFileMDF => MasterFiles.FirstOrDefault(a => a.Type == 0);
		public SysMasterFile MasterFileLDF => MasterFiles.FirstOrDefault(a => a.Type == 1);

		/// <summary>
		/// Columns are read by name, and "Owner" is the alias added by GetAll's query, so a reader
		/// without that column fails here. The SQLConnectionParams constructor already runs
		/// CheckDBName on Name.
		/// </summary>
		public SysDatabase(SysSqlServer server, SqlDataReader rd, SQLLogger logger)
		{
			Server = server ?? throw new ArgumentNullException();
			DatabaseID = rd["database_id"].ToInt();
			Name = rd["name"].ToString();
			Owner = rd["Owner"].ToString();
			StateDesc = rd["state_desc"].ToString();
			CreateDate = rd["create_date"].ToDateTime(Culture.Invariant);
			CompatibilityLevel = rd["compatibility_level"].ToInt();
			ConnectionParams = new SQLConnectionParams(Server.ServerName, Name, logger);

			SQLUtils.CheckDBName(Name);
		}


		/// <summary>
		/// ToArray builds every object while the master connection is still open, since each
		/// constructor reads from the live reader.
		/// </summary>
		public static SysDatabase[] GetAll(SysSqlServer server, SQLLogger logger)
		{
			SQLConnectionParams cp = new SQLConnectionParams(server.ServerName, "master", logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
				return conn.Select("SELECT  suser_sname(owner_sid) as 'Owner', * FROM sys.databases", rd => new SysDatabase(server, rd, logger)).ToArray();
			}
		}


		/// <summary>
		/// WITH ROLLBACK IMMEDIATE rolls back other sessions' open transactions so the switch
		/// doesn't wait for them.
		/// </summary>
		public void SetSingleUserMode()
		{
			using (SQLConnection conn = new SQLConnection(ConnectionParams))
			{
				conn.ExecuteNonQuery("ALTER DATABASE [" + Name + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
			}
		}


		public void SetMultiUserMode()
		{
			using (SQLConnection conn = new SQLConnection(ConnectionParams))
			{
				conn.ExecuteNonQuery("ALTER DATABASE [" + Name + "] SET MULTI_USER");
			}
		}

		/// <summary>
		/// Like SetSingleUserMode, this rolls back other sessions instead of waiting.
		/// </summary>
		public void SetOffline()
		{
			using (SQLConnection conn = new SQLConnection(ConnectionParams))
			{
				conn.ExecuteNonQuery("ALTER DATABASE [" + Name + "] SET OFFLINE WITH ROLLBACK IMMEDIATE");
			}
		}

		public void SetOnline()
		{
			using (SQLConnection conn = new SQLConnection(ConnectionParams))
			{
				conn.ExecuteNonQuery("ALTER DATABASE [" + Name + "] SET ONLINE");
			}
		}

		/// <summary>
		/// The database is taken offline through its own connection first, then detached from a
		/// master connection. Name goes into the N'..' literal as is, relying on CheckDBName having
		/// allowed no quotes.
		/// </summary>
		private void Detach(SQLLogger logger)
		{
			SetOffline();

			SQLConnectionParams cp = new SQLConnectionParams(Server.ServerName, "master", logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
				conn.ExecuteNonQuery("EXEC master.dbo.sp_detach_db @dbname = N'" + Name + "'");
			}
		}

		/// <summary>
		/// Both files must exist before anything runs. Quotes in the paths are doubled for the
		/// N'..' literals, and the name is validated because it is placed inside brackets.
		/// </summary>
		private void Attach(string strDBName, string strMdfFilePath, string strLdfFilePath, SQLLogger logger)
		{
			SQLUtils.CheckDBName(strDBName);

			if (!File.Exists(strMdfFilePath)) throw new ExceptionMessage("Soubor neexistuje: " + strMdfFilePath);
			if (!File.Exists(strLdfFilePath)) throw new ExceptionMessage("Soubor neexistuje: " + strLdfFilePath);

			SQLConnectionParams cp = new SQLConnectionParams(Server.ServerName, "master", logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
				conn.ExecuteNonQuery("CREATE DATABASE [" + strDBName + "] ON ( FILENAME = N'" + strMdfFilePath.Replace("'", "''") + "' ),( FILENAME = N'" + strLdfFilePath.Replace("'", "''") + "' ) FOR ATTACH");
			}
		}

		#region Files

		/// <summary>
		/// Detaches and reattaches using the paths now in sys.master_files; a missing log file row
		/// or file stops the move before detaching.
		/// </summary>
		public void MovePhysicalFiles(SQLLogger logger)
		{
			// Both rows are read once, so the checks and the reattach use the same paths.
			SysMasterFile fileMdf = MasterFileMDF;
			SysMasterFile fileLdf = MasterFileLDF;

			if (fileMdf == null) throw new Exception("Nenalezen MDF soubor k databázi [" + Name + "]");

			if (fileLdf == null) throw new Exception("Nenalezen LDF soubor k databázi [" + Name + "]");

			// The files are verified before Detach, so a missing file leaves the database attached.
			if (!File.Exists(fileMdf.PhysicalName)) throw new ExceptionMessage("Soubor neexistuje: " + fileMdf.PhysicalName);
			if (!File.Exists(fileLdf.PhysicalName)) throw new ExceptionMessage("Soubor neexistuje: " + fileLdf.PhysicalName);
			this.Detach(logger);
			this.Attach(Name, fileMdf.PhysicalName, fileLdf.PhysicalName, logger);
		}

		/// <summary>
		/// The targets are the database name for the data file and the name plus "_Log" for the log
		/// file, so "Sales" gives "Sales" and "Sales_Log". Nothing runs when both already match.
		/// The renames happen in single-user mode, and if one throws, SetMultiUserMode isn't
		/// reached.
		/// </summary>
		public void NormalizeLogicalFileNames(SQLLogger logger)
		{
			string strMdfName = Name;
			string strLdfName = Name + "_Log";

			SysMasterFile fileMdf = MasterFileMDF;
			SysMasterFile fileLdf = MasterFileLDF;

			if (fileMdf.Name == strMdfName && fileLdf.Name == strLdfName) return;
			this.SetSingleUserMode();

			fileMdf?.ChangeNameRaw(strMdfName, logger);
			fileLdf?.ChangeNameRaw(strLdfName, logger);

			this.SetMultiUserMode();
		}

		#endregion

		public static void RenameDBFiles(string strSQLServerName, string strDBName, SQLLogger logger)
		{
			SQLUtils.CheckDBName(strDBName);

			SQLConnectionParams cp = new SQLConnectionParams(strSQLServerName, strDBName, logger);

			using (SQLConnection conn = new SQLConnection(cp))
			{
			}
		}
	}
}
