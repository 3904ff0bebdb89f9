/*
 * Lists the names of the databases on a SQL Server, read from master.dbo.sysdatabases where sid is
 * not 1. Each overload feeds the next, down to one opened connection that runs the query.
 */
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.Data.Sql
{
    public static class QueryServer
    {
        public static string[] AllDatabaseNamesOnServer(string strSQLServerName, SQLLogger logger)
        {
            var connParams = new SQLConnectionParams(strSQLServerName, "master", logger);
            return AllDatabaseNamesOnServer(connParams);
        }
        public static string[] AllDatabaseNamesOnServer(SQLConnectionParams connParams)
        {
            // The array is complete before this connection is disposed, because the third overload
            // reads every row with ToArray.
            using (SQLConnection conn = new SQLConnection(connParams))
            {
                return AllDatabaseNamesOnServer(conn);
            }
        }
        public static string[] AllDatabaseNamesOnServer(SQLConnection sqlConnection)
            => sqlConnection.Select("SELECT * FROM master.dbo.sysdatabases where sid != 1", rd => rd["name"].ToStr()).ToArray();

    }
}
