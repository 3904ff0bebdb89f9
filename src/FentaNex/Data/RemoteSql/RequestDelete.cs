/*
 * Deletes rows of one table that match the request's WHERE condition. On the server, Run builds
 * and executes the DELETE and records the affected row count in a ResponseDelete. On the client,
 * SetResponse accepts only a ResponseDelete.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;

namespace FentaNex.Data.RemoteSql
{
    public class RequestDelete : RequestWithTableAndWhere
    {
        public override ERequestType RequestType => ERequestType.Delete;

        public ResponseDelete Response { get; private set; }

        public RequestDelete(TransactionRequest transactionRequest, string strTableName, Condition whereCondition)
            : base(transactionRequest, strTableName, whereCondition)
        {
        }

        public RequestDelete(JSDict dict) : base(dict)
        {
        }

        public override void Run(SQLConnection sqlConnection, TransactionResponse transactionResponse)
        {
            // The table name is concatenated into the SQL text, so it is checked before use;
            // condition values travel as parameters.
            SQLUtils.CheckTableName(TableName);

            var dictParams = new Collections.Generic.SafeDictionary<string, object>();
            string strSql = "DELETE FROM " + TableName + CreateWhereSectionAndAddParams(dictParams);

            var res = new ResponseDelete(this);
            // The response is added to the transaction's list before the statement runs. RowCount
            // is then set on an object the list already holds.
            transactionResponse.Responses.Add(res);
            res.RowCount = sqlConnection.ExecuteNonQuery(strSql, dictParams);
        }

        public override void SetResponse(Response response)
        {
            if (response is ResponseDelete responseDelete)
            {
                Response = responseDelete;
            }
            else throw new ArgumentException();
        }
    }
}
