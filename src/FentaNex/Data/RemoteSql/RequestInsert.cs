/*
 * Queues rows for one table, runs them as a single batched insert that reports generated
 * identities, and saves and loads itself as a JSDict. AddRow gives each row that lacks the
 * identity column a RowMemoryIdent. Run creates a ResponseInsert, adds it to the transaction
 * response and passes SetAutoIdentity as the per-row callback. SetAutoIdentity fills the
 * response's changed values and identity list, and maps each RowMemoryIdent to its new identity in
 * TransactionResponse.AutoIdentities. Run works once per instance, and SetAutoIdentity needs Run
 * to have set TransactionResponse.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace FentaNex.Data.RemoteSql
{
    public class RequestInsert : RequestWithTable
    {
        /// <summary>
        /// JSDict keys shared by AppendToJSDict and LoadFrom, so writing and reading must use the
        /// same names.
        /// </summary>
        private const string ROWS = "Rows";
        private const string IDENTITY_COLUMN_NAME = "IdentityColumnName";

        
        public override ERequestType RequestType => ERequestType.Insert;

        public List<DataRowInsertRequest> Rows { get; } = new List<DataRowInsertRequest>();

        public string IdentityColumnName { get; private set; }

        public ResponseInsert Response { get; set; }

        /// <summary>
        /// The base constructor runs first: it checks the table name and adds this request to the
        /// transaction. The identity column defaults to "ID".
        /// </summary>
        public RequestInsert(TransactionRequest transactionRequest, string strTableName, string strIdentityColumnName = "ID")
            : base(transactionRequest, strTableName) 
        {
            if (string.IsNullOrWhiteSpace(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null ani prázdný znak.", nameof(strTableName));
            if (string.IsNullOrWhiteSpace(strIdentityColumnName)) throw new ArgumentException($"Hodnota {nameof(strIdentityColumnName)} nemůže být null ani prázdný znak.", nameof(strIdentityColumnName));

            IdentityColumnName = strIdentityColumnName;
        }

        public RequestInsert(JSDict dict) : base(dict)
        {

        }

        public RowMemoryIdent AddRow(DataRecord dataRecord, Action<DataRecord> funUpdateBefore = null, IEnumerable<RowReference> arrReferences = null)
        {
            // Null is returned when the record already holds the identity column, since no
            // generated identity needs tracking. Otherwise the returned ident is the key under
            // which SetAutoIdentity later stores the new identity. For example, a record {Name}
            // gets an ident and a record {ID, Name} gets null.
            RowMemoryIdent rowMemoryIdent = null;
            if (!dataRecord.ContainsKey(IdentityColumnName))
            {
                rowMemoryIdent = new RowMemoryIdent(TransactionRequest);
            }

            var newRow = new DataRowInsertRequest(rowMemoryIdent, dataRecord, funUpdateBefore, arrReferences);
            Rows.Add(newRow);

            return rowMemoryIdent;
        }

        public override void Run(SQLConnection sqlConnection, TransactionResponse transactionResponse)
        {
            SQLUtils.CheckTableName(TableName);
            // A non-null TransactionResponse means Run has already happened, so a second call
            // throws instead of inserting the rows again.
            if (TransactionResponse != null) throw new Exception("TransactionResponse");

            TransactionResponse = transactionResponse;
            Response = new ResponseInsert(this);
            // Sized to Rows.Count so SetAutoIdentity can write by row index. Entries stay null for
            // rows that get no identity.
            Response.ChangedValues = new DataRecord[Rows.Count];
            transactionResponse.Responses.Add(Response);
            // Keeps the order of Rows, so the row index given to SetAutoIdentity points back into
            // Rows.
            DataRecord[] arrDataRecord = Rows.Select(a => a.Data).ToArray();
            sqlConnection.InsertRange_WithSelectIdentity(TableName, arrDataRecord, IdentityColumnName, SetAutoIdentity);
        }


        /// <summary>
        /// Throws ArgumentException if the index falls outside the changed-values array or Run has
        /// not set TransactionResponse. A null identity leaves everything unchanged.
        /// </summary>
        void SetAutoIdentity(int nRowIndex, int? nxAutoIdentity)
        {
            if (!(nRowIndex >= 0 && nRowIndex < Response.ChangedValues.Length) || TransactionResponse == null)
            {
                throw new ArgumentException();
            }

            if (nxAutoIdentity != null)
            {
                var record = Response.ChangedValues;
                if (record[nRowIndex] == null) record[nRowIndex] = new DataRecord();
                Response.ChangedValues[nRowIndex][IdentityColumnName] = nxAutoIdentity.Value;
                if (Response.Identitites == null) Response.Identitites = new List<int>();
                while (Response.Identitites.Count <= nRowIndex) Response.Identitites.Add(default(int));
                Response.Identitites[nRowIndex] = nxAutoIdentity.Value;

                RowMemoryIdent rowMemoryIndent = Rows[nRowIndex].RowMemoryIdent;

                if (rowMemoryIndent != null)
                {
                    // Each ident may receive only one identity, so a second assignment throws.
                    if (TransactionResponse.AutoIdentities.ContainsKey(rowMemoryIndent))
                    {
                        throw new Exception();
                    }

                    TransactionResponse.AutoIdentities[rowMemoryIndent] = nxAutoIdentity.Value;
                }
            }
        }

        /// <summary>
        /// Accepts only a ResponseInsert, and any other type throws ArgumentException. An existing
        /// Response is overwritten.
        /// </summary>
        public override void SetResponse(Response response)
        {
            if (response is ResponseInsert responseInsert)
            {
                Response = responseInsert;
            }
            else throw new ArgumentException();
        }

        protected TransactionResponse TransactionResponse { get; set; }

        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);
            // Rows and the identity column are written after the base fields; LoadFrom reads the
            // same keys back.
            dict[ROWS] = Rows.Select(a=>a.SaveToJSDict()).ToJSArray();
            dict[IDENTITY_COLUMN_NAME] = IdentityColumnName;
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            // Clearing first makes loading replace the rows instead of appending to them. Each
            // array element must be a JSDict for the cast to succeed.
            Rows.Clear();
            var rows = dict.GetArrayChecked(ROWS).Cast<JSDict>().Select(a=>new DataRowInsertRequest(a));
            Rows.AddRange(rows);
            IdentityColumnName = dict.GetStringChecked(IDENTITY_COLUMN_NAME);
        }
    }
}
