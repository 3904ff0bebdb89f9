/*
 * Wraps one opened SqlConnection and builds parameterized INSERT, UPDATE, DELETE and SELECT
 * statements from table names, column names and value rows, after validating the names through
 * SQLUtils. Every command is made by CreateCommand, which attaches the current transaction and the
 * timeout and turns each name into an @-parameter; writes then go through ExecuteNonQuery, which
 * logs them and wraps failures. Batch methods build one command and reuse it for every row.
 * Transactions nest: the outermost level is a real SqlTransaction, inner levels are savepoints in
 * it, and a name stack that Commit, Rollback and Dispose unwind keeps track of them. Static
 * overloads open a connection for a single call and dispose it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.Data.Sql
{
    /// <summary>
    /// The connection is opened in the constructor, so an instance is usable at once; disposing it
    /// rolls back any open transaction and closes the connection.
    /// </summary>
    public class SQLConnection : IDisposable
    {
        /// <summary>
        /// Opens its own connection for this one delete and disposes it afterwards, so no
        /// transaction held by another instance is attached.
        /// </summary>
        public static int Delete(SQLConnectionParams ConnectionParams, string TableName, int ID)
        {
            using (var conn = new SQLConnection(ConnectionParams))
            {
                return conn.Delete(TableName, ID);
            }
        }
        public int Delete(string TableName, int ID) => DeleteRange(TableName, new int[] { ID });
        /// <summary>
        /// Returns the sum of the affected-row counts; an empty array returns 0 without sending
        /// anything. Example: IDs {5, 7}, each matching one row, give 1 + 1 = 2.
        /// </summary>
        public int DeleteRange(string strTableName, int[] arrIDsToDelete)
        {

            if (String.IsNullOrEmpty(strTableName)) throw new ArgumentException("Hodnota strTableName nemůže být null nebo prázdná.", nameof(strTableName));
            else if (arrIDsToDelete == null) throw new ArgumentNullException(nameof(arrIDsToDelete));

            int result = 0;
            if (arrIDsToDelete.Length > 0)
            {
                string strSQL = PrepareSQLForDelete(strTableName);
                string[] paramNames = new string[] { "ID" };

                // The command is built once, and the first ID serves only to give @ID a starting
                // value; the loop overwrites it for every ID, the first included.
                using (var command = CreateCommand(strSQL, false, paramNames, new object[] { arrIDsToDelete[0] }))
                {
                    foreach (int nID in arrIDsToDelete)
                    {
                        command.SetParameters(paramNames, new object[] { nID });
                        result += ExecuteNonQuery(command);
                    }
                }
            }

            return result;
        }
        static string PrepareSQLForDelete(string strTableName)
        {
            SQLUtils.CheckTableName(strTableName);
            // The table name is concatenated into the text, which is why it is validated first,
            // while the ID goes in as @ID; the key column is always named ID. For table T: DELETE
            // FROM T WHERE ID = @ID.
            return "DELETE FROM " + strTableName + " WHERE ID = @ID";
        }

        public static int Update(SQLConnectionParams ConnParams, string TableName, int ID, string IdentityColumnName, IDictionary<string, object> Params)
        {
            using (var conn = new SQLConnection(ConnParams))
            {
                return conn.Update(TableName, ID, IdentityColumnName, Params);
            }
        }
        public int Update(string strTableName, int nID, string strIdentityColumnName, IDictionary<string, object> arrParams)
        {
            // Works on a SafeDictionary built from arrParams and sets the identity column to nID
            // there, which replaces any value the caller gave for that column.
            SafeDictionary<string, object> dict = new SafeDictionary<string, object>(arrParams);
            dict[strIdentityColumnName] = nID;

            SQLUtils.SplitToNamesAndValues(dict, out var names, out var values);

            return UpdateRange(strTableName, strIdentityColumnName, names, new List<object[]>() { values });
        }

        public int UpdateRange(string strTableName, string strIdentityColumnName, IDictionary<string, object>[] arrDataRows)
        {
            // Every row needs at least two entries, one for SET and one for the WHERE key, and all
            // rows are checked before any statement is sent.
            foreach (var dicRow in arrDataRows) if (dicRow.Count < 2) throw new Exception("Update musí mít aspoň jeden sloupec do sekce SET a jeden do sekce WHERE");
            IDictionary_Extensions.ToColNamesAndRowValues(arrDataRows, out var colNames, out var rows);


            return UpdateRange(strTableName, strIdentityColumnName, colNames, rows);
        }

        /// <summary>
        /// Each row must have as many values as arrColumnNames, in the same order; the value in the
        /// identity column picks the row to update. Returns the summed affected counts, or 0 for an
        /// empty list.
        /// </summary>
        public int UpdateRange(string strTableName, string strIdentityColumnName, string[] arrColumnNames, List<object[]> arrRows)
        {
            SQLUtils.CheckTableName(strTableName);
            SQLUtils.CheckColumnName(strIdentityColumnName);

            int result = 0;
            if (arrRows.Count > 0)
            {
                arrRows.CheckRowsLength(arrColumnNames.Length);
                string strSQL = PrepareSQLForUpdate(strTableName, strIdentityColumnName, arrColumnNames);

                using (var command = CreateCommand(strSQL, false, arrColumnNames, arrRows[0]))
                {
                    foreach (var arrValues in arrRows)
                    {
                        command.SetParameters(arrColumnNames, arrValues);
                        result += ExecuteNonQuery(command);
                    }
                }
            }
            return result;
        }
        static string PrepareSQLForUpdate(string strTableName, string strIdentityColumn, string[] arrColumnNames)
        {
            SQLUtils.CheckTableName(strTableName);
            SQLUtils.CheckColumnName(strIdentityColumn);

            arrColumnNames.ForEach(a => SQLUtils.CheckColumnName(a));
            // The comparison is exact and case-sensitive, so an identity name that differs from
            // the listed column only in case is rejected.
            if (!arrColumnNames.Any(a => a == strIdentityColumn)) throw new Exception("Updatovaný objekt musí definovat " + strIdentityColumn);

            var strSets = arrColumnNames.Where(a => a != strIdentityColumn).Select(a => a + " = @" + a).JoinStrings(",\n");


            return "UPDATE " + strTableName + "\nSET\n" + strSets + "\nWHERE " + strIdentityColumn + " = @" + strIdentityColumn;
        }

        
        public static (int nRecCount, int ID) InsertWithIdentity(SQLConnectionParams ConnectionParams, string TableName, IDictionary<string, object> Params)
        {
            using (var conn = new SQLConnection(ConnectionParams))
            {
                return conn.InsertWithIdentity(TableName, Params);
            }
        }

        public static int Insert(SQLConnectionParams ConnectionParams, string TableName, IDictionary<string, object> Params)
        {
            using (var conn = new SQLConnection(ConnectionParams))
            {
                return conn.Insert(TableName, Params);
            }
        }

        /// <summary>
        /// SQL Server accepts explicit values for an identity column only while IDENTITY_INSERT is
        /// ON for that table; the setting applies to this connection's session.
        /// </summary>
        public void SetIdentityInsert(string strTableName, bool bAllow)
        {
            SQLUtils.CheckTableName(strTableName);

            string strVal = bAllow ? "ON" : "OFF";
            var strSQL = "SET IDENTITY_INSERT " + strTableName + " " + strVal;
            ExecuteNonQuery(strSQL, null);
        }
        /// <summary>
        /// Inserts a single row and returns its affected count, with no identity value;
        /// InsertWithIdentity adds that.
        /// </summary>
        public int Insert(string strTableName, IDictionary<string, object> arrParams)
        {
            SQLUtils.SplitToNamesAndValues(arrParams, out var names, out var values);
            return InsertRange(strTableName, names, new List<object[]>() { values });
        }
        /// <summary>
        /// All rows share one command built from arrColumnNames; each row's values replace the
        /// parameters and the counts are summed. Table and column names are validated only inside
        /// PrepareSQLForInsert, after the row-length check.
        /// </summary>
        public int InsertRange(string strTableName, string[] arrColumnNames, List<object[]> listRows)
        {
            int nAffected = 0;
            if (listRows.Count > 0)
            {
                listRows.CheckRowsLength(arrColumnNames.Length);

                string strSQL = PrepareSQLForInsert(strTableName, arrColumnNames);

                using (var command = CreateCommand(strSQL, false, arrColumnNames, listRows[0]))
                {
                    foreach (var arrValue in listRows)
                    {
                        command.SetParameters(arrColumnNames, arrValue);
                        nAffected += ExecuteNonQuery(command);
                    }
                }
            }
            return nAffected;
        }

        /// <summary>
        /// Turns the dictionaries into one column list plus value rows, then inserts them,
        /// reporting each row's index and identity to actionAutoIdentity.
        /// </summary>
        public void InsertRange_WithSelectIdentity(string strTableName, IDictionary<string, object>[] arrDicts, string strIdentityColumnName, Action<int, int?> actionAutoIdentity)
        {
            IDictionary_Extensions.ToColNamesAndRowValues(arrDicts, out var colNames, out var rows);

            InsertRange_AutoSelectIdentity(strTableName, colNames, rows, strIdentityColumnName, actionAutoIdentity);
        }

        public void InsertRange_AutoSelectIdentity(string strTableName, string[] arrColumnNames, List<object[]> arrRows, string strIdentityColumnName, Action<int, int?> actionAutoIdentity)
        {
            if (arrRows.Count == 0) return;
            arrRows.CheckRowsLength(arrColumnNames.Length);

            // A negative index means the identity column is not among the inserted columns. When
            // it is present, the rows carry their own identity values, so IDENTITY_INSERT is
            // switched ON for the batch and back OFF after the loop.
            int nIndexOfIDColumn = arrColumnNames.FirstIndexOrDefault(strIdentityColumnName);

            bool bIsIdentityInArr = nIndexOfIDColumn >= 0;
            if (bIsIdentityInArr) SetIdentityInsert(strTableName, true);

            string strSQL = PrepareSQLForInsert(strTableName, arrColumnNames);

            using (var commandInsert = CreateCommand(strSQL, false, arrColumnNames, arrRows[0]))
            {
                // The identity query is prepared once, next to the insert command; both are
                // created on this connection, and each takes the transaction that is current at
                // that moment.
                using (var commandSelectIdentity = CreateCommand_SelectIdentity())
                {
                    int nRowIndex = 0;
                    foreach (var arrValues in arrRows)
                    {
                        commandInsert.SetParameters(arrColumnNames, arrValues);
                        int nAffected = ExecuteNonQuery(commandInsert);

                        int? nidentity = null;
                        // @@IDENTITY comes back boxed as a decimal, so it is unboxed as decimal
                        // before narrowing to int; unboxing it straight to int would throw
                        // InvalidCastException.
                        if (!bIsIdentityInArr && actionAutoIdentity != null) nidentity = (int)(decimal)commandSelectIdentity.ExecuteScalar();

                        // When a callback is set, the index advances on every row, whether or not
                        // an identity was read, so it matches the row's position in arrRows.
                        actionAutoIdentity?.Invoke(nRowIndex++, nidentity);
                    }
                }
            }

            if (bIsIdentityInArr) SetIdentityInsert(strTableName, false);
        }

        public (int nRecCait, int nID) InsertWithIdentity(string strTableName, IDictionary<string, object> arrData)
        {
            int n = Insert(strTableName, arrData);
            int nID = SelectIdentity();
            return (n, nID);
        }

        static string PrepareSQLForInsert(string strTableName, string[] arrColumnNames)
        {
            SQLUtils.CheckTableName(strTableName);
            arrColumnNames.ForEach(a => SQLUtils.CheckColumnName(a));

            var names = arrColumnNames.JoinStrings(", ");
            var vars = arrColumnNames.Select(a => "@" + a).JoinStrings(", ");
            // Columns {Name, Age} on table T give INSERT INTO T (Name, Age) VALUES (@Name, @Age).
            // CreateCommand must receive the same names, because they become the parameter names.
            return $"INSERT INTO {strTableName} ({names}) VALUES ({vars})";
        }

        public IEnumerable<T> LoadTable<T>(string strTableName, Func<SqlDataReader, T> funCreate)
        {
            // Validates with CheckTableNameSys rather than CheckTableName; the rows are read
            // lazily through Select.
            SQLUtils.CheckTableNameSys(strTableName);
            return Select("SELECT * FROM " + strTableName, funCreate);
        }

        /// <summary>
        /// ToList reads every row while the reader is open, so each dictionary is built from its
        /// own row before the reader moves on.
        /// </summary>
        public List<SafeDictionary<string, object>> SelectToDictList(string strSQL, IDictionary<string, object> arrSQLParams)
            => Select(strSQL, arrSQLParams, rd => rd.NamesValuesToSafeDictionary()).ToList();
        public IEnumerable<T> Select<T>(string strSQL, IDictionary<string, object> arrSQLParams, Func<SqlDataReader, T> funCreateObject, bool noSecurityCheck = false)
        {
            using (var command = CreateCommand(strSQL, noSecurityCheck, arrSQLParams))
            {
                var loggerItem = Logger?.SQLCommandStart(command);
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    while (sqlReader.Read())
                        yield return funCreateObject(sqlReader);
                }
                Logger?.SQLCommandFinish(loggerItem);
            }
        }

        /// <summary>
        /// Returns column 0 of the first row, and leaving the loop disposes the enumerator and with
        /// it the reader and the command; when there are no rows it throws. GetInt32 needs a
        /// non-null int in that column.
        /// </summary>
        public int SelectFirstInt32(string strSQL, params (string, object)[] arrVariables)
        {
            foreach (SqlDataReader rd in Select(strSQL, arrVariables))
                return rd.GetInt32(0);
            throw new Exception("Nenačtena žádná hodnota pro: " + strSQL);
        }
        public int? SelectFirstInt32X(string strSQL, params (string, object)[] arrVariables)
        {
            // A NULL in the first column gives null, as no row does.
            foreach (SqlDataReader rd in Select(strSQL, arrVariables))
                return rd.IsDBNull(0) ? null : rd.GetInt32(0);
            return default;
        }
        /// <summary>
        /// Lazy: the query runs only once the result is enumerated, and it yields column 0 of each
        /// row.
        /// </summary>
        public IEnumerable<int> SelectInt32Array(string strSQL, params (string, object)[] arrVariables)
        {
            foreach (SqlDataReader rd in Select(strSQL, arrVariables))
                yield return rd.GetInt32(0);
        }
        /// <summary>
        /// Yields the live reader itself, the same object for every row, so values must be read
        /// before the next MoveNext.
        /// </summary>
        public IEnumerable<SqlDataReader> Select(string strSQL, params (string, object)[] arrVariables) => Select(strSQL, rd => rd, arrVariables);
        /// <summary>
        /// Parameter names come from the tuples and are checked with CheckColumnNames; the
        /// apostrophe check always applies in this overload.
        /// </summary>
        public IEnumerable<T> Select<T>(string strSQL, Func<SqlDataReader, T> funCreateObject, params (string, object)[] arrVariables)
        {
            using (var command = CreateCommand(strSQL, false, arrVariables))
            {
                var loggerItem = Logger?.SQLCommandStart(command);
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    while (sqlReader.Read())
                        yield return funCreateObject(sqlReader);
                }
                Logger?.SQLCommandFinish(loggerItem);
            }
        }

        /// <summary>
        /// strWhereName is concatenated into the text, and the values are written in as literals
        /// rather than parameters, so each group gives a different statement text. The arrSQLParams
        /// are sent again with every group.
        /// </summary>
        public IEnumerable<T> SelectWhereInChunked<T>(string strBasicSQL, IDictionary<string, object> arrSQLParams, string strWhereName, int[] arrWhereValues, Func<SqlDataReader, T> funCreateObject)
        {
            // Dots are removed only for this check, so a qualified name such as t.ID passes while
            // the dotted text still goes into the SQL.
            SQLUtils.CheckColumnName(strWhereName.Replace(".", ""));

            // Values are grouped by SplitToSegments(1000), and the results come back group by
            // group, in group order.
            List<int[]> arrChunks = arrWhereValues.SplitToSegments(1000);
            foreach (int[] arrChunk in arrChunks)
            {
                var strValues = arrChunk.Select(a => a.ToString()).JoinStrings(",");
                // Each group runs as its own SELECT, made of strBasicSQL, a space, then the name
                // and the IN list, so strBasicSQL must end where a condition can follow, for
                // example after WHERE or AND. Values {3, 8} with name t.ID append t.ID IN (3,8).
                var strSQL = strBasicSQL + " " + strWhereName + " IN (" + strValues + ")";
                foreach (T o in Select(strSQL, arrSQLParams, funCreateObject))
                    yield return o;
            }
        }

        public IEnumerable<SqlDataReader> Select(string strSQL, IDictionary<string, object> arrSQLParams) => Select(strSQL, arrSQLParams, rd => rd, false);
        public IEnumerable<T> Select<T>(string strSQL, Func<SqlDataReader, T> funCreateObject) => Select(strSQL, arrSQLParams: null, funCreateObject);
        public IEnumerable<SqlDataReader> Select(string strSQL) => Select(strSQL, arrSQLParams: null, rd => rd);

        public IEnumerable<T> SelectWhere<T>(string strTableName, Func<SqlDataReader, T> funCreateObject, string strCol1Name, object objCol1Value)
        {
            SQLUtils.CheckTableName(strTableName);
            SQLUtils.CheckColumnName(strCol1Name);

            string strSQL = "SELECT * FROM " + strTableName + " WHERE " + strCol1Name + " = @p1";
            SafeDictionary<string, object> dic = new SafeDictionary<string, object>() {
                    { "p1", objCol1Value }
                };

            return Select(strSQL, dic, funCreateObject);
        }

        public int SelectIdentity()
        {
            using (var command = CreateCommand_SelectIdentity())
            {
                return (int)(decimal)ExecuteScalar(command);
            }
        }
        /// <summary>
        /// The cast picks the dictionary overload among the CreateCommand overloads.
        /// </summary>
        SqlCommand CreateCommand_SelectIdentity() => CreateCommand("SELECT @@IDENTITY", false, (IDictionary<string, object>)null);

        /// <summary>
        /// Returns null for a table with no rows, because the DataTable is created from the first
        /// row's reader metadata. Columns are added by name only, so they take DataColumn's default
        /// type, string.
        /// </summary>
        public DataTable SelectAll(string strTableName)
        {
            SQLUtils.CheckTableName(strTableName);

            DataTable dt = null;
            string strSQL = "SELECT * FROM " + strTableName;

            int columnsCount = 0;
            string[] columnNames = null;
            foreach (System.Data.Common.DbDataReader rd in Select(strSQL, rd => rd))
            {
                if (dt == null)
                {
                    columnsCount = rd.FieldCount;

                    columnNames = new string[columnsCount];
                    for (int i = 0; i < columnsCount; i++) columnNames[i] = rd.GetName(i);
                    dt = new DataTable();
                    foreach (string strColumnName in columnNames) dt.Columns.Add(strColumnName);
                }
                object[] row = new object[columnsCount];
                for (int i = 0; i < columnsCount; i++) row[i] = rd[i];

                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// The one SqlTransaction that every new command joins; it stays the same object while
        /// savepoints are nested inside it.
        /// </summary>
        SqlTransaction CurrentTransaction { get; set; }
        /// <summary>
        /// Maps each open level's name to its SqlTransaction; savepoint levels map to the outer
        /// transaction object.
        /// </summary>
        SafeDictionary<string, SqlTransaction> DictTransactionsByName { get; } = new SafeDictionary<string, SqlTransaction>();
        /// <summary>
        /// Open level names in the order they began: index 0 is the real transaction and higher
        /// indexes are savepoints.
        /// </summary>
        List<string> ListTransactionStack { get; } = new List<string>();

        #region Transaction
        /// <summary>
        /// The connection is disposed only after the transaction has been committed or rolled back.
        /// </summary>
        public static void TryTransaction(SQLConnectionParams connParams, Action<SQLConnection> action, IsolationLevel level, bool bRollbackTestMode)
        {
            using (SQLConnection conn = new SQLConnection(connParams))
            {
                conn.TryTransaction(action, level, bRollbackTestMode);
            }
        }
        /// <summary>
        /// Runs action inside a new level named by a fresh unique ID; a call made inside action on
        /// the same connection nests as a savepoint. bRollbackTestMode rolls back even on success,
        /// so the action's effects are not kept. An exception rolls back this level and is rethrown
        /// unchanged.
        /// </summary>
        public void TryTransaction(Action<SQLConnection> action, IsolationLevel level = IsolationLevel.Unspecified, bool bRollbackTestMode = false)
        {
            var strName = Sys.Random.GenerateUniqueID();
            try
            {
                BeginTransaction(strName, level);
                action(this);

                if (bRollbackTestMode)
                    RollbackTransaction(strName);
                else
                    CommitTransaction(strName);
            }
            catch (Exception)
            {
                RollbackTransaction(strName);
                throw;
            }
        }
        /// <summary>
        /// Same flow for an action that has no connection argument.
        /// </summary>
        public void TryTransaction(Action action, IsolationLevel level = IsolationLevel.Unspecified, bool bRollbackTestMode = false)
        {
            var strName = Sys.Random.GenerateUniqueID();
            try
            {
                BeginTransaction(strName, level);
                action();

                if (bRollbackTestMode)
                    RollbackTransaction(strName);
                else
                    CommitTransaction(strName);
            }
            catch (Exception)
            {
                RollbackTransaction(strName);
                throw;
            }
        }
        /// <summary>
        /// Returns funAction's result after the commit; this overload has no rollback test mode.
        /// </summary>
        public RETURN_TYPE TryTransaction<RETURN_TYPE>(Func<RETURN_TYPE> funAction, IsolationLevel level = IsolationLevel.Unspecified)
        {
            var strName = Sys.Random.GenerateUniqueID();
            try
            {
                BeginTransaction(strName, level);
                RETURN_TYPE result = funAction();
                CommitTransaction(strName);

                return result;
            }
            catch (Exception)
            {
                RollbackTransaction(strName);
                throw;
            }
        }
        /// <summary>
        /// A blank name is replaced with a generated one, and the name is returned so it can be
        /// passed to Commit or Rollback.
        /// </summary>
        string BeginTransaction(string strTransactionName = null, IsolationLevel isolationLevel = IsolationLevel.Unspecified)
        {
            if (strTransactionName.IsEmptyTrim()) strTransactionName = Sys.Random.GenerateUniqueID();

            // The overload without isolation level is used for Unspecified so the server default
            // applies.
            // A nested level becomes a savepoint inside the open transaction, which stays current.
            if (CurrentTransaction != null) CurrentTransaction.Save(strTransactionName);
            else if (isolationLevel == IsolationLevel.Unspecified) CurrentTransaction = Connection.BeginTransaction(strTransactionName);
            else CurrentTransaction = Connection.BeginTransaction(isolationLevel, strTransactionName);

            // In the savepoint case the outer transaction is stored under the new name, which is
            // how Rollback later finds the object that owns the savepoint.
            DictTransactionsByName.Add(strTransactionName, CurrentTransaction);
            ListTransactionStack.Add(strTransactionName);

            return strTransactionName;
        }
        /// <summary>
        /// Only the outermost level really commits: IndexOf gives 0 for it, while savepoint levels
        /// (index above 0) commit nothing on the server and are only removed from the stack. A null
        /// name resolves to the current transaction, and since IndexOf(null) is -1 that also
        /// commits. Example: with stack [A, B], committing B pops B and leaves A open; committing A
        /// then commits all the work.
        /// </summary>
        void CommitTransaction(string strTransactionName = null)
        {
            var trans = FindTransaction(strTransactionName);
            if (trans == null) throw new Exception("Nenalezena transakce pro CommitTransaction: " + strTransactionName);

            // SqlTransaction.Connection is null once the transaction has completed, so no Commit
            // is attempted on an ended transaction, though the stack is still unwound.
            if (trans.Connection != null && ListTransactionStack.IndexOf(strTransactionName) <= 0) trans.Commit();
            OdmazTransakceVcetne(strTransactionName);
        }
        /// <summary>
        /// A savepoint level rolls back to its savepoint by name, which undoes only the work done
        /// since it began and leaves the outer transaction open; the outermost level rolls back the
        /// whole transaction. Example: with stack [A, B], rolling back B undoes B's work and A
        /// carries on.
        /// </summary>
        void RollbackTransaction(string strTransactionName = null)
        {
            var trans = FindTransaction(strTransactionName);
            if (trans == null) throw new Exception("Nenalezena transakce pro CommitTransaction: " + strTransactionName);

            if (trans.Connection != null)
            {
                if (ListTransactionStack.IndexOf(strTransactionName) > 0) trans.Rollback(strTransactionName);
                else trans.Rollback();
            }
            OdmazTransakceVcetne(strTransactionName);
        }
        /// <summary>
        /// Pops levels from the top down to and including strTransactionName, so deeper levels that
        /// are still open are dropped with it; a name that is not on the stack empties the whole
        /// stack.
        /// </summary>
        void OdmazTransakceVcetne(string strTransactionName)
        {
            while (ListTransactionStack.Count > 0)
            {
                string strLast = ListTransactionStack.Last();
                RemoveLastTransaction();
                if (strLast == strTransactionName) return;
            }
        }
        /// <summary>
        /// After the pop, the new top's transaction becomes current; with savepoints that is the
        /// same outer object. After the last level it becomes null, so new commands run without a
        /// transaction.
        /// </summary>
        void RemoveLastTransaction()
        {
            string strKeyToRemove = ListTransactionStack.Last();
            ListTransactionStack.RemoveLast();
            DictTransactionsByName.Remove(strKeyToRemove);

            if (ListTransactionStack.Count > 0)
            {
                strKeyToRemove = ListTransactionStack.Last();
                CurrentTransaction = DictTransactionsByName[strKeyToRemove];
                if (CurrentTransaction == null) throw new Exception("Transakce nenalezena");
            }
            else
            {
                CurrentTransaction = null;
            }
        }
        /// <summary>
        /// An empty name means the innermost open level; any other name is looked up in
        /// DictTransactionsByName.
        /// </summary>
        SqlTransaction FindTransaction(string strTransactionName)
        {
            if (strTransactionName.IsNotEmpty()) return DictTransactionsByName[strTransactionName];
            else return CurrentTransaction;
        }

        #endregion
        public readonly string SQLServerName;
        public readonly string DBName;
        /// <summary>
        /// When null, SqlCommand keeps its default timeout; otherwise CreateCommand sets this value
        /// on every command.
        /// </summary>
        readonly int? TimeoutSeconds;
        /// <summary>
        /// May be null; every call on it goes through ?.
        /// </summary>
        readonly SQLLogger Logger;
        /// <summary>
        /// Dispose sets it to null.
        /// </summary>
        public SqlConnection Connection { get; set; }
        bool disposedValue = false;
        /// <summary>
        /// Rolling back index 0 ends the whole transaction and empties the stack before the
        /// connection is closed. disposedValue makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (ListTransactionStack.Count > 0) RollbackTransaction(ListTransactionStack[0]);

                    Connection?.Dispose();
                    Connection = null;
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The connection is opened here, so a failure to connect throws from the constructor; the
        /// timeout, names and logger are taken from connParams.
        /// </summary>
        public SQLConnection(SQLConnectionParams connParams)
        {
            if (connParams == null) throw new ArgumentNullException(nameof(connParams));

            Connection = new SqlConnection(connParams.ConnectionString);
            Connection.Open();
            TimeoutSeconds = connParams.TimeoutSeconds;
            SQLServerName = connParams.SQLServerName;
            DBName = connParams.DBName;
            Logger = connParams.SQLLogger;
        }

        /// <summary>
        /// Skips only the apostrophe check, which is needed for SQL text that contains string
        /// literals.
        /// </summary>
        public int ExecuteNonQueryWithoutCheck(string strSQL, IDictionary<string, object> arrParams = null)
        {
            using (var command = CreateCommand(strSQL, true, arrParams))
            {
                return ExecuteNonQuery(command);
            }
        }
        public int ExecuteNonQuery(string strSQL, IDictionary<string, object> arrParams = null)
        {
            using (var command = CreateCommand(strSQL, false, arrParams))
            {
                return ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Dictionary keys become the parameter names and the values their values; the array
        /// overload does the rest.
        /// </summary>
        SqlCommand CreateCommand(string strSQL, bool bNoSecurityCheck, IDictionary<string, object> arrSQLParams = null)
        {
            SQLUtils.SplitToNamesAndValues(arrSQLParams, out string[] paramNames, out object[] paramValues);

            return CreateCommand(strSQL, bNoSecurityCheck, paramNames, paramValues);

        }
        SqlCommand CreateCommand(string strSQL, bool bNoSecurityCheck, string[] paramNames, object[] paramValues)
        {
            if (String.IsNullOrEmpty(strSQL)) throw new ArgumentException("Hodnota strSQL nemůže být null nebo prázdná.", nameof(strSQL));
            else if (paramNames == null) throw new ArgumentNullException(nameof(paramNames));
            else if (paramValues == null) throw new ArgumentNullException(nameof(paramValues));

            SQLUtils.CheckParamNames(paramNames);

            if (paramNames.Length != paramValues.Length) throw new ArgumentException("Parametry paramNames a paramValues nemají shodnou délku pole");

            // The names are lowercased before going into the Mnozina through AddRangeNoOverwrite,
            // so @Id and @ID are the same entry there; the set itself is then discarded.
            CheckNamesCase(paramNames);

            SqlCommand command = new SqlCommand(strSQL, Connection);

            if (!bNoSecurityCheck)
            {
                // Any single quote in the text is rejected, which keeps string values out of the
                // SQL text and in parameters.
                if (strSQL.Contains("'")) throw new ArgumentException("SQL contains '");
            }

            // SqlClient requires a command on a connection with an open local transaction to carry
            // that transaction, so every new command joins the current one.
            if (CurrentTransaction != null) command.Transaction = CurrentTransaction;
            if (TimeoutSeconds.HasValue) command.CommandTimeout = TimeoutSeconds.Value;

            for (int i = 0; i < paramNames.Length; i++)
                command.Parameters.AddWithValue("@" + paramNames[i], SQLUtils.GetObjectForDB(paramValues[i]));

            return command;
        }

        /// <summary>
        /// Variant for (name, value) tuples: names are checked with CheckColumnNames rather than
        /// CheckParamNames, and no case check is made.
        /// </summary>
        SqlCommand CreateCommand(string strSQL, bool bNoSecurityCheck, (string, object)[] arrVariables)
        {
            if (String.IsNullOrEmpty(strSQL)) throw new ArgumentException("Hodnota strSQL nemůže být null nebo prázdná.", nameof(strSQL));
            else if (arrVariables == null) throw new ArgumentNullException(nameof(arrVariables));

            SQLUtils.CheckColumnNames(arrVariables);

            SqlCommand command = new SqlCommand(strSQL, Connection);

            if (!bNoSecurityCheck && strSQL.Contains("'")) throw new ArgumentException("SQL contains '");
            if (CurrentTransaction != null) command.Transaction = CurrentTransaction;
            if (TimeoutSeconds.HasValue) command.CommandTimeout = TimeoutSeconds.Value;

            for (int i = 0; i < arrVariables.Length; i++)
            {
                var (strName, objValue) = arrVariables[i];
                command.Parameters.AddWithValue("@" + strName, SQLUtils.GetObjectForDB(objValue));
            }
            return command;
        }

        void CheckNamesCase(string[] arrNames)
        {
            Mnozina<string> mnozData = new Mnozina<string>(arrNames.Length);
            mnozData.AddRangeNoOverwrite(arrNames.Select(a => a.ToLower()));
        }
        /// <summary>
        /// Logs the start and finish around the call; any failure is logged and rethrown as
        /// SQLException carrying the command's SQL text, so callers catch SQLException rather than
        /// SqlException.
        /// </summary>
        int ExecuteNonQuery(SqlCommand command)
        {
            try
            {
                var loggerItem = Logger?.SQLCommandStart(command);
                int result = command.ExecuteNonQuery();
                Logger?.SQLCommandFinish(loggerItem);

                return result;
            }
            catch (Exception ex)
            {
                Logger?.SQLCommandException(ex, command);
                throw new SQLException(ex, command);
            }
        }
        /// <summary>
        /// Unlike ExecuteNonQuery, it rethrows the original exception unchanged after logging.
        /// </summary>
        object ExecuteScalar(SqlCommand command)
        {
            try
            {
                var loggerItem = Logger?.SQLCommandStart(command);
                object result = command.ExecuteScalar();
                Logger?.SQLCommandFinish(loggerItem);

                return result;
            }
            catch (Exception ex)
            {
                Logger?.SQLCommandException(ex, command);
                throw;
            }
        }
    }
}
