/*
 * Builds SQL Server DDL statements and catalog queries as text and runs them over either a plain
 * SqlConnection or the library's SQLConnection wrapper. Table creation flows from CreateTable
 * through GenerateColumnDefinitions into ExecuteSqlCommand, while AlterTable adds columns one at a
 * time through AddColumnIfNotExists. Each "IfNotExists" helper first queries a sys catalog view
 * with bound parameters, then issues the DDL only when no matching row came back. Names are
 * checked through SQLUtils or bracket-escaped before they are put into statement text. No state is
 * shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.Data.Sql
{
	/// <summary>
	/// Holds no fields, so every call is independent. The only ordering that matters is inside each
	/// helper: check first, then change.
	/// </summary>
	public static class QueryDatabase
	{
		/// <summary>
		/// Doubles every "]" so a name stays one bracketed identifier. For example, "a]b" becomes
		/// "a]]b" and is emitted as [a]]b]. A null name stays null, and interpolation renders it as
		/// empty brackets.
		/// </summary>
		private static string EscapeIdentifier(string name) => name?.Replace("]", "]]");

		/// <summary>
		/// Builds the column list for CREATE TABLE, with items separated by ",\n" and no trailing
		/// comma; with isAlter, one ALTER TABLE statement per column on tableSchema.tableName, each
		/// ended by ";\n". DataType is appended verbatim, unchecked and unescaped. An empty array
		/// yields an empty string.
		/// </summary>
		public static string GenerateColumnDefinitions(ColumnDef[] columns, bool isAlter = false, string tableSchema = null, string tableName = null)
		{
			// Use loop-based string concatenation for columns
			var sb = new System.Text.StringBuilder();

			// Example with two columns, Id int with IdentityWithAutoIncrement and NotNull, and
			// Name nvarchar(50). The loop yields "[Id] int IDENTITY(1,1)  NOT NULL," and a line
			// break, then "[Name] nvarchar(50)" with nothing after it. The double space comes from
			// the trailing space after IDENTITY(1,1).
			for (int i = 0; i < columns.Length; i++)
			{
				var item = columns[i];
				// In alter mode each column gets its own ALTER prefix on the given table.
				if (isAlter)
				{
					sb.Append($"ALTER TABLE [{EscapeIdentifier(tableSchema)}].[{EscapeIdentifier(tableName)}] ADD ");
				}

				// Append column name and data type
				sb.Append($"[{EscapeIdentifier(item.ColumnName)}] {item.DataType}");

				// Append the Identity and auto-increment modifiers
				if (item.PrimaryKeySpecs == PrimaryKeySpecs.IdentityWithAutoIncrement)
					sb.Append($" IDENTITY(1,1) ");

				// Append the NOT NULL constraint if specified
				if (item.Mandatory == Mandatory.NotNull)
					sb.Append(" NOT NULL");

				// Separators are only added between columns (i < Length - 1), because CreateTable
				// appends its own comma before the primary key clause. Alter statements each end
				// with ";".
				if (isAlter)
					sb.AppendLine(";");
				else if (i < columns.Length - 1)
					sb.AppendLine(",");
			}

			// An empty array never enters the loop, so an empty string is returned.
			return sb.ToString();
		}

		/// <summary>
		/// Vytvoří tabulku v databázi pokud neexistuje
		/// </summary>
		/// <param name="sqlConnection">Připojení k databázi</param>
		/// <param name="tableName">Název kreované tabulky</param>
		/// <param name="tableSchema">Schéma pro tabulku</param>
		/// <param name="columns">Sloupce které mají být v tabulce nakonfigurované</param>
		public static void CreateTable(SqlConnection sqlConnection, string tableSchema, string tableName, ColumnDef[] columns)
		{
			// Use StringBuilder for dynamic SQL creation
			var sb = new System.Text.StringBuilder();

			// Both the schema and the table name are escaped. The opening parenthesis is closed by
			// the ");" appended at the end.
			sb.AppendLine($"CREATE TABLE [{EscapeIdentifier(tableSchema)}].[{EscapeIdentifier(tableName)}] (");
			// Non-alter mode leaves no separator after the last column. The comma for the PRIMARY
			// KEY clause is therefore added below, and only when that clause exists.
			sb.Append(GenerateColumnDefinitions(columns, false));

			// Add primary key definition
			var primaryKeyColumns = columns.Where(c => c.PrimaryKeySpecs != PrimaryKeySpecs.None).ToList();
			// Every column whose PrimaryKeySpecs is anything other than None joins one composite
			// key, in array order. This includes identity columns. If no column qualifies, the
			// statement simply has no key clause.
			if (primaryKeyColumns.Count > 0)
			{
				// This comma ends the last column definition, which GenerateColumnDefinitions left
				// without a separator.
				sb.AppendLine(",");
				sb.Append($"PRIMARY KEY (");
				sb.Append(string.Join(", ", primaryKeyColumns.Select(c => $"[{EscapeIdentifier(c.ColumnName)}]")));
				sb.AppendLine(")");
			}

			// Closes the column list. With keys Id and Name, the tail reads "PRIMARY KEY ([Id],
			// [Name])" followed by ");".
			sb.AppendLine(");");

			// Execute SQL command
			ExecuteSqlCommand(sb.ToString(), sqlConnection);
		}

		public static void AlterTable(SqlConnection sqlConnection, string tableSchema, string tableName, ColumnDef[] columns)
		{
			// https://docs.microsoft.com/en-us/sql/t-sql/statements/alter-table-transact-sql
			foreach (var item in columns)
			{
				// Columns are added one by one through the SqlConnection overload, each after its
				// own existence check. Only the table name is passed on. The nullable flag is true
				// only when Mandatory equals Mandatory.Null.
				AddColumnIfNotExists(sqlConnection, tableName, item.ColumnName, item.DataType, item.Mandatory == Mandatory.Null);
			}
		}

		/// <summary>
		/// Executes sql command against SqlConnection
		/// </summary>
		/// <param name="sql">sql statement</param>
		/// <param name="sqlConnection">the connection to use for execution of sql statement</param>
		public static void ExecuteSqlCommand(string sql, SqlConnection sqlConnection)
		{
			// Using SqlCommand directly for executing a non-query (CREATE TABLE)
			using (SqlCommand command = new SqlCommand(sql, sqlConnection))
			{
				// SqlCommand.ExecuteNonQuery needs the connection already open. This method
				// neither opens nor closes it, and the command is disposed afterwards.
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// https://docs.microsoft.com/en-us/sql/t-sql/statements/create-index-transact-sql
		/// https://docs.microsoft.com/cs-cz/sql/t-sql/statements/create-index-transact-sql
		/// NONCLUSTERED INDEX[ index_name ]
		/// </summary>
		/// <param name="Connection">Připojení</param>
		/// <param name="Table">Název tabulky</param>
		/// <param name="Index">Název indexu</param>
		/// <param name="bUnique">Unikatní index</param>
		/// <param name="arrColumns">Názvy sloupců s sestupností/vzestupností</param>
		public static void CreateNonclusteredIndex(SQLConnection Connection, string Table, string Index, bool bUnique, params (string, AscDesc)[] arrColumns)
		{
			// Argument guards run before any name checks or SQL, so invalid input throws without
			// touching the database.
			if (Connection == null) throw new ArgumentNullException(nameof(Connection));
			if (string.IsNullOrEmpty(Table)) throw new ArgumentException($"Hodnota {nameof(Table)} nemůže být null nebo prázdná.", nameof(Table));
			if (string.IsNullOrEmpty(Index)) throw new ArgumentException($"Hodnota {nameof(Index)} nemůže být null nebo prázdná.", nameof(Index));
			if (arrColumns == null) throw new ArgumentNullException(nameof(arrColumns));

			// The index name goes through the column-name rule, since there is no separate check
			// for index names here.
			SQLUtils.CheckTableName(Table);
			SQLUtils.CheckColumnName(Index);

			// Each tuple becomes "[column] ASC" or "[column] DESC" via CreateIndexItem, which also
			// checks the column name. An empty column array passes the null guard and produces an
			// empty list.
			string strColumns = arrColumns.Select(a => CreateIndexItem(a)).JoinStrings(",\n");
			// When bUnique is false, the keyword slot is left empty. That leaves an extra space in
			// the statement, which SQL Server ignores.
			string strUnique = bUnique ? "UNIQUE" : "";

			// Index and Table are placed inside brackets as given, after the SQLUtils checks
			// above, rather than through EscapeIdentifier.
			string sql = $@"
				CREATE {strUnique} NONCLUSTERED INDEX [{Index}] ON [{Table}] (
				{strColumns}
				)";

			Connection.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// Any AscDesc value other than ASC renders as DESC. For example, ("Name", AscDesc.ASC)
		/// gives "[Name] ASC".
		/// </summary>
		private static string CreateIndexItem((string, AscDesc) item)
		{
			SQLUtils.CheckColumnName(item.Item1);
			string strOrder = item.Item2 == AscDesc.ASC ? "ASC" : "DESC";

			return $"[{item.Item1}] {strOrder}";
		}

		/// <summary>
		/// This takes two round trips, an existence query and then DROP INDEX. A missing index is
		/// therefore silently skipped instead of raising a server error.
		/// </summary>
		public static void DropIndexIfExists(SQLConnection Connection, string Table, string Index)
		{
			if (IndexExists(Connection, Table, Index)) DropIndex(Connection, Table, Index);
		}

		/// <param name="Connection">Připojení</param>
		/// <param name="Table">Název tabuky</param>
		/// <param name="Index">Název indexu</param>
		public static void DropIndex(SQLConnection Connection, string Table, string Index)
		{
			if (Connection == null) throw new ArgumentNullException(nameof(Connection));
			if (string.IsNullOrEmpty(Table)) throw new ArgumentException($"Hodnota {nameof(Table)} nemůže být null nebo prázdná.", nameof(Table));
			if (string.IsNullOrEmpty(Index)) throw new ArgumentException($"Hodnota {nameof(Index)} nemůže být null nebo prázdná.", nameof(Index));

			SQLUtils.CheckTableName(Table);
			SQLUtils.CheckColumnName(Index);

			// The statement uses the "DROP INDEX name ON table" form, with both names in brackets
			// and no schema prefix.
			string strSql = $"DROP INDEX [{Index}] ON [{Table}]";
			Connection.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// Matching uses sys.tables.name without a schema, so a same-named table in any schema
		/// counts as a match.
		/// </summary>
		public static bool IndexExists(SQLConnection Connection, string Table, string Index)
		{
			if (Connection == null) throw new ArgumentNullException(nameof(Connection));
			if (string.IsNullOrEmpty(Table)) throw new ArgumentException($"Hodnota {nameof(Table)} nemůže být null nebo prázdná.", nameof(Table));
			if (string.IsNullOrEmpty(Index)) throw new ArgumentException($"Hodnota {nameof(Index)} nemůže být null nebo prázdná.", nameof(Index));

			SQLUtils.CheckTableName(Table);
			SQLUtils.CheckColumnName(Index);

			string cmd = @"SELECT * 
								FROM sys.indexes AS IDX
								JOIN sys.tables AS T ON(T.object_id = IDX.object_id) 
								WHERE 
								T.name = @table AND
								IDX.name = @idx";

			// The table and index names travel as bound parameters, not as statement text.
			var list = Connection.Select(cmd, new("table", Table), new("idx", Index));
			bool bRes = false;

			// The loop only detects whether the query returned any row. One or more matching rows
			// give true, and none gives false.
			foreach (var item in list)
			{
				bRes = true;
			}

			return bRes;
		}

		public static void AddForeignKeyIfNotExists(SQLConnection Connection, string Table, string ColumnForeignKey, string ConstraintName, string ReferencedTable, string ReferencedColumn)
		{
			// The lookup uses Table and ConstraintName only. If a constraint with that name
			// already exists on the table, nothing is added, whatever its columns are.
			if (ForeignKeyExists(Connection, Table, ConstraintName)) return;
			AddForeignKey(Connection, Table, ColumnForeignKey, ConstraintName, ReferencedTable, ReferencedColumn);
		}

		public static bool ForeignKeyExists(SQLConnection Connection, string TableName, string ForeignKeyName)
		{
			if (Connection == null) throw new ArgumentNullException(nameof(Connection));
			if (string.IsNullOrEmpty(TableName)) throw new ArgumentException($"Hodnota {nameof(TableName)} nemůže být null nebo prázdná.", nameof(TableName));
			if (string.IsNullOrEmpty(ForeignKeyName)) throw new ArgumentException($"Hodnota {nameof(ForeignKeyName)} nemůže být null nebo prázdná.", nameof(ForeignKeyName));
			// Both the table name and the constraint name go through the table-name rule.
			SQLUtils.CheckTableNames(new string[] { TableName, ForeignKeyName });

			string cmd = @"SELECT * 
							FROM sys.objects AS OBJ
							JOIN sys.tables AS T ON(T.object_id = OBJ.parent_object_id) 
							WHERE OBJ.type=@type AND
							T.name = @table AND
							OBJ.name = @fk";

			// Type 'F' in sys.objects marks foreign key constraints, so other objects with the
			// same name are not matched. The constraint's parent table must have the given name.
			var list = Connection.Select(cmd, new("type", "F"), new("table", TableName), new("fk", ForeignKeyName));
			bool bRes = false;

			foreach (var item in list)
			{
				bRes = true;
			}

			return bRes;
		}

		public static void AddForeignKey(SQLConnection Connection, string Table, string ColumnForeignKey, string ConstraintName, string ReferencedTable, string ReferencedColumn)
		{
			if (Connection == null) throw new ArgumentNullException(nameof(Connection));
			if (string.IsNullOrEmpty(Table)) throw new ArgumentException($"Hodnota {nameof(Table)} nemůže být null nebo prázdná.", nameof(Table));
			if (string.IsNullOrEmpty(ColumnForeignKey)) throw new ArgumentException($"Hodnota {nameof(ColumnForeignKey)} nemůže být null nebo prázdná.", nameof(ColumnForeignKey));
			if (string.IsNullOrEmpty(ConstraintName)) throw new ArgumentException($"Hodnota {nameof(ConstraintName)} nemůže být null nebo prázdná.", nameof(ConstraintName));
			if (string.IsNullOrEmpty(ReferencedTable)) throw new ArgumentException($"Hodnota {nameof(ReferencedTable)} nemůže být null nebo prázdná.", nameof(ReferencedTable));
			if (string.IsNullOrEmpty(ReferencedColumn)) throw new ArgumentException($"Hodnota {nameof(ReferencedColumn)} nemůže být null nebo prázdná.", nameof(ReferencedColumn));
			// The constraint name is checked with the table-name rule, and both column names with
			// the column-name rule. This happens before either statement is built.
			SQLUtils.CheckTableNames(new string[] { Table, ConstraintName, ReferencedTable });
			SQLUtils.CheckColumnNames(new string[] { ColumnForeignKey, ReferencedColumn });

			// WITH CHECK makes the server validate existing rows against the new key as it is
			// added. The statement fails if any row violates it.
			string strSql = $@"ALTER TABLE [{Table}]  WITH CHECK ADD CONSTRAINT [{ConstraintName}] FOREIGN KEY([{ColumnForeignKey}]) REFERENCES [{ReferencedTable}] ([{ReferencedColumn}])";
			Connection.ExecuteNonQuery(strSql);

			// CHECK CONSTRAINT then enables the constraint for later inserts and updates. This
			// runs as a separate statement after the add succeeds.
			strSql = $@"ALTER TABLE [{Table}] CHECK CONSTRAINT [{ConstraintName}]";
			Connection.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// This overload checks and adds through the raw SqlConnection path. The next overload does
		/// the same through SQLConnection.
		/// </summary>
		public static void AddColumnIfNotExists(SqlConnection connection, string strTableName, string strColumnName, string strColumnType, bool bNull)
		{
			if (ColumnExists(connection, strTableName, strColumnName)) return;
			AddColumn(connection, strTableName, strColumnName, strColumnType, bNull);
		}

		public static void AddColumnIfNotExists(SQLConnection connection, string strTableName, string strColumnName, string strColumnType, bool bNull)
		{
			if (ColumnExists(connection, strTableName, strColumnName)) return;
			AddColumn(connection, strTableName, strColumnName, strColumnType, bNull);
		}

		/// <summary>
		/// Example: ("Orders", "Note", "nvarchar(100)", true) builds "ALTER TABLE [Orders] ADD
		/// [Note] nvarchar(100)  NULL". The column type is inserted as given, after
		/// CheckColumnType.
		/// </summary>
		public static void AddColumn(SqlConnection connection, string strTableName, string strColumnName, string strColumnType, bool bNull)
		{
			if (connection == null) throw new ArgumentNullException(nameof(connection));
			if (string.IsNullOrEmpty(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null nebo prázdná.", nameof(strTableName));
			if (string.IsNullOrEmpty(strColumnName)) throw new ArgumentException($"Hodnota {nameof(strColumnName)} nemůže být null nebo prázdná.", nameof(strColumnName));
			if (string.IsNullOrEmpty(strColumnType)) throw new ArgumentException($"Hodnota {nameof(strColumnType)} nemůže být null nebo prázdná.", nameof(strColumnType));
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);
			SQLUtils.CheckColumnType(strColumnType);

			// When bNull is false, no nullability clause is emitted, so the server's default
			// nullability applies.
			string strNull = bNull ? " NULL" : "";
			string strSql = "ALTER TABLE [" + strTableName + "] ADD [" + strColumnName + "] " + strColumnType + " " + strNull;
			// Runs through ExecuteSqlCommand, so the raw connection must be open.
			ExecuteSqlCommand(strSql, connection);
		}

		public static void AddColumn(SQLConnection connection, string strTableName, string strColumnName, string strColumnType, bool bNull)
		{
			if (connection == null) throw new ArgumentNullException(nameof(connection));
			if (string.IsNullOrEmpty(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null nebo prázdná.", nameof(strTableName));
			if (string.IsNullOrEmpty(strColumnName)) throw new ArgumentException($"Hodnota {nameof(strColumnName)} nemůže být null nebo prázdná.", nameof(strColumnName));
			if (string.IsNullOrEmpty(strColumnType)) throw new ArgumentException($"Hodnota {nameof(strColumnType)} nemůže být null nebo prázdná.", nameof(strColumnType));
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);
			SQLUtils.CheckColumnType(strColumnType);

			string strNull = bNull ? " NULL" : "";
			string strSql = "ALTER TABLE [" + strTableName + "] ADD [" + strColumnName + "] " + strColumnType + " " + strNull;
			// Same statement as the SqlConnection overload, but executed by the wrapper's own
			// ExecuteNonQuery.
			connection.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// Existence tabulky
		/// </summary>
		public static bool TableExists(SQLConnection sqlConnection, string strTableName)
		{
			if (sqlConnection == null) throw new ArgumentNullException(nameof(sqlConnection));
			if (string.IsNullOrEmpty(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null nebo prázdná.", nameof(strTableName));
			SQLUtils.CheckTableName(strTableName);

			string cmd = "SELECT object_id FROM sys.tables WHERE name = @table";

			// The parameter is passed as a tuple rather than through new(...). The table name is
			// still bound, not concatenated.
			var list = sqlConnection.Select(cmd, ("table", strTableName));
			bool bRes = false;

			foreach (var item in list)
			{
				bRes = true;
			}

			return bRes;
		}

		/// <summary>
		/// Zjistit zda tabulka má sloupec
		/// </summary>
		/// <param name="connection">Připojení</param>
		/// <param name="strTableName">Název tabulky</param>
		/// <param name="strColumnName">Název sloupce ke kontrole</param>
		/// <returns>Pokud existuje vrátí true</returns>
		public static bool ColumnExists(SqlConnection connection, string strTableName, string strColumnName)
		{
			// Both overloads run the same catalog query, so the results match for the same
			// database. A table in any schema with this name counts.
			if (connection == null) throw new ArgumentNullException(nameof(connection));
			if (string.IsNullOrEmpty(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null nebo prázdná.", nameof(strTableName));
			if (string.IsNullOrEmpty(strColumnName)) throw new ArgumentException($"Hodnota {nameof(strColumnName)} nemůže být null nebo prázdná.", nameof(strColumnName));
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);

			string cmd = @"SELECT C.* 
				FROM sys.columns AS C
				JOIN sys.tables AS T ON(T.object_id = C.object_id)
				WHERE 
				T.name = @tabname AND
				C.name = @colname";

			// Returns true as soon as the join yields at least one column row.
			var list = connection.Select(cmd, new("tabname", strTableName), new("colname", strColumnName));
			bool bRes = false;

			foreach (var item in list)
			{
				bRes = true;
			}

			return bRes;
		}

		/// <summary>
		/// Zjistit zda tabulka má sloupec
		/// </summary>
		/// <param name="sqlConnection">Připojení</param>
		/// <param name="strTableName">Název tabulky</param>
		/// <param name="strColumnName">Název sloupce ke kontrole</param>
		/// <returns>Pokud existuje vrátí true</returns>
		public static bool ColumnExists(SQLConnection sqlConnection, string strTableName, string strColumnName)
		{
			// Identical logic to the SqlConnection overload, using the wrapper's Select.
			if (sqlConnection == null) throw new ArgumentNullException(nameof(sqlConnection));
			if (string.IsNullOrEmpty(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null nebo prázdná.", nameof(strTableName));
			if (string.IsNullOrEmpty(strColumnName)) throw new ArgumentException($"Hodnota {nameof(strColumnName)} nemůže být null nebo prázdná.", nameof(strColumnName));
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);

			string cmd = @"SELECT C.* 
				FROM sys.columns AS C
				JOIN sys.tables AS T ON(T.object_id = C.object_id)
				WHERE 
				T.name = @tabname AND
				C.name = @colname";

			var list = sqlConnection.Select(cmd, new("tabname", strTableName), new("colname", strColumnName));
			bool bRes = false;

			foreach (var item in list)
			{
				bRes = true;
			}

			return bRes;
		}

		/// <summary>
		/// Tabulky ze systému
		/// </summary>
		public static IEnumerable<SqlDataReader> Tables(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.tables WHERE name != @p1 ORDER BY name", new Dictionary<string, dynamic?> { ["p1"] = "sysdiagrams" });

		/// <summary>
		/// Lists every column of every object that has columns in sys.columns, not only user
		/// tables, sorted by column name.
		/// </summary>
		public static IEnumerable<SqlDataReader> Columns(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.columns ORDER BY name");

		public static IEnumerable<SqlDataReader> Indexes(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.indexes ORDER BY name");

		/// <summary>
		/// No ORDER BY is given, so row order is whatever the server returns.
		/// </summary>
		public static IEnumerable<SqlDataReader> IndexColumns(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.index_columns");

		public static IEnumerable<SqlDataReader> ForeignKeys(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.foreign_keys ORDER BY name");

		public static IEnumerable<SqlDataReader> ForeignKeyColumns(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.foreign_key_columns");

		public static IEnumerable<SqlDataReader> UserTypes(SQLConnection sqlConnection) => sqlConnection.Select("SELECT * FROM sys.types ORDER BY name");

		/// <summary>
		/// Built on Tables, so "sysdiagrams" is excluded. A name that is not a string reads as
		/// null.
		/// </summary>
		public static string[] TableNames(SQLConnection sqlConnection) => Tables(sqlConnection).Select(a => a["name"] as string).ToArray();

		public static IEnumerable<SqlDataReader> TableColumns(SQLConnection sqlConnection, string strTableName)
		{
			// Only the name check runs here, with no separate null guard.
			SQLUtils.CheckTableName(strTableName);
			// Tables with this name in different schemas are grouped by object_id.
			string strShema = @"SELECT Columns.* FROM sys.columns as Columns JOIN sys.tables Tables ON (Tables.object_id = Columns.object_id ) WHERE Tables.name = @p1 ORDER BY Tables.object_id";
			var param = new Dictionary<string, dynamic?> { ["p1"] = strTableName };

			return sqlConnection.Select(strShema, param);
		}

		public static Dictionary<string, dynamic?>? TableColumnType(SQLConnection sqlConnection, string strTableName, string strColumnName)
		{
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);

			// Joining on user_type_id returns the column's own type row, so alias types show their
			// alias, not the base type.
			string strShema = @"SELECT COL.name AS ColumnName, TYP.* FROM sys.columns COL INNER JOIN sys.tables TAB ON COL.object_id = TAB.object_id INNER JOIN sys.types TYP ON TYP.user_type_id = COL.user_type_id WHERE TAB.name = @tab AND COL.name = @col ";
			var param = new Dictionary<string, dynamic?> { ["tab"] = strTableName, ["col"] = strColumnName };

			// Only the first row is used. When the column is not found, the result is null.
			return sqlConnection.Select(strShema, param).FirstOrDefault()?.ToDictionary();
		}

		public static IEnumerable<SqlDataReader> ExtendedProperties(SQLConnection sqlConnection)
		{
			// Filters by property name, so only MS_Description entries across all objects are
			// returned.
			string strShema = "SELECT * FROM sys.extended_properties WHERE name = @p1";
			var param = new Dictionary<string, dynamic?> { ["p1"] = "MS_Description" };

			return sqlConnection.Select(strShema, param);
		}

		public static Dictionary<string, dynamic?>? TableColumnExtendedProperties(SQLConnection sqlConnection, string strTableName, string strColumnName)
		{
			SQLUtils.CheckTableName(strTableName);
			SQLUtils.CheckColumnName(strColumnName);

			// minor_id is matched to column_id, so only properties attached to that specific
			// column are returned. No filter on property name is applied here.
			string strShema = @"SELECT EXT.* FROM sys.extended_properties as EXT JOIN sys.tables as TAB ON TAB.object_id = EXT.major_id JOIN sys.columns as COL ON COL.object_id = EXT.major_id AND COL.column_id = EXT.minor_id WHERE TAB.name = @tab AND COL.name = @col";
			var param = new Dictionary<string, dynamic?> { ["tab"] = strTableName, ["col"] = strColumnName };

			foreach (var item in sqlConnection.Select(strShema, param))
			{
				// Returns the first row found. Other properties on the same column are not read.
				return item.ToDictionary();
			}

			return null;
		}

		public static string? TableColumnDescription(SQLConnection sqlConnection, string strTableName, string strColumnName)
		{
			var dict = TableColumnExtendedProperties(sqlConnection, strTableName, strColumnName);
			// Reads the "value" entry. A non-string value, or no property at all, gives null.
			return dict != null ? dict["value"] as string : null;
		}

		public static object? GetProperty(SQLConnection sqlConnection, string strDatabaseName, EDatabasePropertyEx eDbProp, bool bThrowExceptionOnNullResult = true)
		{
			SQLUtils.CheckDBName(strDatabaseName);

			// The enum member name is used as the property name. For example,
			// EDatabasePropertyEx.Collation queries the property "Collation".
			var param = new FentaNex.Collections.Generic.SafeDictionary<string, dynamic?> { ["DatabaseName"] = strDatabaseName, ["Query"] = eDbProp.ToString() };
			string strSQL = $"SELECT DATABASEPROPERTYEX ( @DatabaseName, @Query )";

			// Only the first row is examined, since the loop returns on its first pass.
			foreach (object? Value in sqlConnection.Select(strSQL, param, rd => rd[0]))
			{
				// A database NULL arrives as DBNull.Value and is turned into a plain null before
				// the null check.
				object? Value2 = Value != System.DBNull.Value ? Value : null;

				if (bThrowExceptionOnNullResult && Value2 == null) throw new Exception($"Hodnota {eDbProp} je null");
				else return Value2;
			}

			// Reached only when the query returned no row at all.
			throw new Exception("IsAutoUpdateStatistics failed");
		}

		public static bool IsAutoUpdateStatistics(SQLConnection sqlConnection, string strDatabaseName)
		{
			SQLUtils.CheckDBName(strDatabaseName);

			var param = new FentaNex.Collections.Generic.SafeDictionary<string, dynamic?> { ["DBName"] = strDatabaseName };
			string cmd = $"SELECT is_auto_update_stats_on FROM sys.databases WHERE name=@DBName";

			// Each flag column is converted to an int, and any nonzero value counts as true.
			var ret = sqlConnection.Select(cmd, param, rd => rd[0].ToInt() != 0);
			// First throws InvalidOperationException when no database has this name.
			return ret.First();
		}

		public static bool IsAutoUpdateStatisticsAsync(SQLConnection sqlConnection, string strDatabaseName)
		{
			SQLUtils.CheckDBName(strDatabaseName);

			var param = new FentaNex.Collections.Generic.SafeDictionary<string, dynamic?> { ["DBName"] = strDatabaseName };
			string cmd = $"SELECT is_auto_update_stats_async_on FROM sys.databases WHERE name=@DBName";

			var ret = sqlConnection.Select(cmd, param, rd => rd[0].ToInt() != 0);
			return ret.First();
		}

		/// <summary>
		/// The null-forgiving operator rests on GetProperty throwing for null when its flag is
		/// true.
		/// </summary>
		public static string? Collation(SQLConnection sqlConnection, string strDatabaseName) => GetProperty(sqlConnection, strDatabaseName, EDatabasePropertyEx.Collation, true)!.ToString();

		/// <summary>
		/// Název vlastníka db pro název serveru a uživatelskou db
		/// </summary>
		/// <param name="strSQLServerName">název serveru</param>
		/// <param name="strDBName">uživatelská db</param>
		/// <param name="logger">logger</param>
		public static string? GetDatabaseOwnerName(string strSQLServerName, string strDBName, SQLLogger logger)
		{
			// Opens its own connection to the named server and database, then disposes it on
			// return.
			var sqlConnectionParams = new SQLConnectionParams(strSQLServerName, strDBName, logger);
			using (SQLConnection sqlConnection = new SQLConnection(sqlConnectionParams))
			{
				return OwnerName(sqlConnection, strDBName);
			}
		}

		/// <summary>
		/// Pouze DBname
		/// </summary>
		public static string? OwnerName(SQLConnection sqlConnection, string strDBName)
		{
			SQLUtils.CheckDBName(strDBName);

			var param = new FentaNex.Collections.Generic.SafeDictionary<string, dynamic?> { ["DBName"] = strDBName };
			// suser_sname translates the owner's security identifier into a login name.
			string cmd = $"SELECT suser_sname( owner_sid ) as 'Owner' FROM sys.databases WHERE name = @DBName";

			// Returns null when no database has this name.
			return sqlConnection.Select(cmd, param, rd => rd["Owner"].ToStr()).FirstOrDefault();
		}

		/// <summary>
		/// Values are numbered from 0 in declaration order. Queries send the member names, not the
		/// numbers, so renaming a member changes the property that is asked for.
		/// </summary>
		public enum EDatabasePropertyEx : int { Collation = 0, ComparisonStyle, Edition, IsAnsiNullDefault, IsAnsiNullsEnabled, IsAnsiPaddingEnabled, IsAnsiWarningsEnabled, IsArithmeticAbortEnabled, IsAutoClose, IsAutoCreateStatistics, IsAutoCreateStatisticsIncremental, IsAutoShrink, IsAutoUpdateStatistics, IsClone, IsCloseCursorsOnCommitEnabled, IsInStandBy, IsLocalCursorsDefault, IsMemoryOptimizedElevateToSnapshotEnabled, IsMergePublished, IsNullConcat, IsNumericRoundAbortEnabled, IsParameterizationForced, IsQuotedIdentifiersEnabled, IsPublished, IsRecursiveTriggersEnabled, IsSubscribed, IsSyncWithBackup, IsTornPageDetectionEnabled, IsVerifiedClone, IsXTPSupported, LastGoodCheckDbTime, LCID, MaxSizeInBytes, Recovery, ServiceObjective, ServiceObjectiveId, SQLSortOrder, Status, Updateability, UserAccess }
	}
}
