/*
 * Base for requests that target a single table. It checks and stores the table name, keeps the
 * owning TransactionRequest and saves the name under the TableName key.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;

namespace FentaNex.Data.RemoteSql
{
    public abstract class RequestWithTable : Request
    {
        private const string TABLE_NAME = "TableName";

        public string TableName { get; private set; }
        protected TransactionRequest TransactionRequest { get; }

        public RequestWithTable(TransactionRequest transactionRequest, string strTableName)
        {
            SQLUtils.CheckTableNameSys(strTableName);
            TableName = strTableName;
            this.TransactionRequest = transactionRequest ?? throw new ArgumentNullException(nameof(transactionRequest));

            // Building a request adds it to its transaction, so callers need no separate add step.
            // This runs only after both checks pass.
            transactionRequest.Add(this);
        }

        /// <summary>
        /// This path leaves TransactionRequest unset, and TableName is set only by LoadFrom.
        /// </summary>
        public RequestWithTable(JSDict dict) : base(dict)
        {
        }


        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);
            dict[TABLE_NAME] = TableName;
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            TableName = dict.GetStringChecked(TABLE_NAME);
            // Checked again because here the name comes from serialized data instead of the
            // checking constructor.
            SQLUtils.CheckTableNameSys(TableName);
        }
    }
}
