/*
 * Entry point for one validated server name. Its database and file lists are fetched from master
 * every time either property is read.
 */
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace FentaNex.Data.Sql
{
	[System.Diagnostics.DebuggerDisplay("{" + nameof(ServerName) + "}")]
	public class SysSqlServer
	{
		public readonly string ServerName;
		
		private readonly SQLLogger Logger;

		public SysDatabase[] Databases => SysDatabase.GetAll(this, Logger).ToArray();
		public SysMasterFile[] MasterFiles => SysMasterFile.GetAll(this, Logger).ToArray();

		public SysSqlServer(string strServerName, SQLLogger logger)
		{
			SQLUtils.CheckServerName(strServerName);

			this.ServerName = strServerName;
			this.Logger = logger;
		}

		/// <summary>
		/// Compares names exactly and case-sensitively, returning null when none matches. Each call
		/// runs a fresh query.
		/// </summary>
		public SysDatabase FindDatabaseByName(string strName)
		{
			return this.Databases.FirstOrDefault(a => a.Name == strName);
		}
	}
}
