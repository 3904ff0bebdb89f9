/*
 * Collects rows to update in one table, each located by its identity column, and runs them as one
 * UpdateRange call. It also saves and loads itself as a JSDict. AddRow checks each record before
 * queuing it, and Run adds a ResponseUpdate to the transaction response before updating.
 * SetResponse attaches a response only while none is set.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Data.RemoteSql
{
    public class RequestUpdate : RequestWithTable
    {
        private const string IDENTITY_COLUMN_NAME = "IdentityColumnName";
        private const string ROWS = "Rows";

        public override ERequestType RequestType => ERequestType.Update;

        public string IdentityColumnName { get; private set; }
        private List<DataRowUpdateRequest> Rows { get; set; } = new List<DataRowUpdateRequest>();

        public ResponseUpdate Response { get; private set; }

        public RequestUpdate(TransactionRequest transactionRequest, string strTableName, string strIdentityColumnName = "ID")
            : base(transactionRequest, strTableName)
        {
            if (string.IsNullOrWhiteSpace(strTableName)) throw new ArgumentException($"Hodnota {nameof(strTableName)} nemůže být null ani prázdný znak.", nameof(strTableName));
            if (string.IsNullOrWhiteSpace(strIdentityColumnName)) throw new ArgumentException($"Hodnota {nameof(strIdentityColumnName)} nemůže být null ani prázdný znak.", nameof(strIdentityColumnName));

            IdentityColumnName = strIdentityColumnName;
        }

        public RequestUpdate(JSDict dict) : base(dict)
        {

        }

        /// <summary>
        /// Adds the records one by one through AddRow. An invalid record throws, and the records
        /// before it stay queued.
        /// </summary>
        public void AddRowRange(IEnumerable<DataRecord> arrDataRecord)
        {
            foreach (var record in arrDataRecord)
            {
                AddRow(record);
            }
        }

        /// <summary>
        /// The record needs the identity column plus at least one more column. {ID, Name} is
        /// accepted, while {ID} alone or {Name} alone throws. The check messages assign the
        /// identity to the WHERE part and the other columns to SET.
        /// </summary>
        public void AddRow(DataRecord dataRecord)
        {
            if (!dataRecord.ContainsKey(IdentityColumnName))
            {
                throw new ArgumentException($"Data record musí obsahovat sloupec identity '{IdentityColumnName}'");
            }

            if (dataRecord.Count < 2)
            {
                throw new ArgumentException($"DataRecord musí mít aspoň jeden sloupec do sekce SET a jeden do sekce WHERE");
            }

            var newRow = new DataRowUpdateRequest(dataRecord);
            Rows.Add(newRow);
        }

        public override void Run(SQLConnection sqlConnection, TransactionResponse transactionResponse)
        {
            SQLUtils.CheckTableName(TableName);

            // A non-null TransactionResponse means Run has already executed, so a second call
            // throws instead of updating again.
            if (TransactionResponse != null) throw new Exception("TransactionResponse");

            TransactionResponse = transactionResponse;
            Response = new ResponseUpdate(this);
            transactionResponse.Responses.Add(Response);
            // Keeps the order of Rows, and each record still carries its identity column for
            // UpdateRange.
            DataRecord[] arrDataRecord = Rows.Select(a => a.Data).ToArray();
            sqlConnection.UpdateRange(TableName, IdentityColumnName, arrDataRecord);
        }

        public override void SetResponse(Response response)
        {
            // Throws InvalidOperationException once any response is set. That includes after Run,
            // which assigns Response itself.
            if (Response != null) throw new InvalidOperationException();

            if (response is ResponseUpdate responseUpdate)
            {
                Response = responseUpdate; ;
            }
            else throw new ArgumentException();
        }

        protected TransactionResponse TransactionResponse { get; set; }

        /// <summary>
        /// Writes the same keys that LoadFrom reads, after the base fields.
        /// </summary>
        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);
            dict[IDENTITY_COLUMN_NAME] = IdentityColumnName;
            dict[ROWS] = Rows.Select(a => a.SaveToJSDict()).ToJSArray();
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            // Loading replaces the queued rows, and the identity column comes from the dict
            // instead of the "ID" default.
            Rows.Clear();
            var rows = dict.GetArrayChecked(ROWS).Cast<JSDict>().Select(a => new DataRowUpdateRequest(a));
            Rows.AddRange(rows);
            IdentityColumnName = dict.GetStringChecked(IDENTITY_COLUMN_NAME);
        }
    }
}
