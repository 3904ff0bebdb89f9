/*
 * Reads all columns of one table, filtered by the inherited WHERE condition, and collects each row
 * as a DataRecord in a ResponseSelect that is added to the transaction response.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;
using System.Linq;

namespace FentaNex.Data.RemoteSql
{
    public class RequestSelect : RequestWithTableAndWhere
    {
        public override ERequestType RequestType => ERequestType.Select;

        public ResponseSelect Response { get; private set; }

        public RequestSelect(TransactionRequest transactionRequest, string strTableName, Condition whereCondition)
            : base (transactionRequest, strTableName, whereCondition)
        {
        }

        public RequestSelect(JSDict dict) : base(dict)
        {

        }

        public override void Run(SQLConnection sqlConnection, TransactionResponse transactionResponse)
        {
            var dictParams = new Collections.Generic.SafeDictionary<string, object>();
            // The condition puts its parameter values into dictParams, which is passed to Select
            // together with the SQL text.
            string strWhere = CreateWhereSectionAndAddParams(dictParams);
            // TableName went through SQLUtils.CheckTableNameSys when the request was built or
            // loaded. strWhere either starts with a space or is empty, and when it is empty every
            // row is read.
            string strSql = "SELECT * FROM " + TableName + strWhere;
           

            var res = new ResponseSelect(this);
            foreach (var sqlDataReader in sqlConnection.Select(strSql, dictParams))
            {
                var record = new DataRecord(sqlDataReader);
                res.DataRecords.Add(record);
            }
            
            transactionResponse.Responses.Add(res);
        }

        /// <summary>
        /// Accepts only a ResponseSelect; any other type throws ArgumentException.
        /// </summary>
        public override void SetResponse(Response response)
        {
            if (response is ResponseSelect responseSelect)
            {
                Response = responseSelect; ;
            }
            else throw new ArgumentException();
        }
    }
}
