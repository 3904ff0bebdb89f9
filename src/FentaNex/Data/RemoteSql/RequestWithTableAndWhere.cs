/*
 * Adds a required WHERE condition to a table request. It turns the condition into a parameterized
 * WHERE clause that subclasses append to their SQL, and saves and loads it under the Where key.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;

namespace FentaNex.Data.RemoteSql
{
    public abstract class RequestWithTableAndWhere : RequestWithTable
    {
        private const string WHERE = "Where";

        public Condition WhereCondition { get; private set; }

        public RequestWithTableAndWhere(TransactionRequest transactionRequest, string strTableName, Condition whereCondition)
            : base(transactionRequest, strTableName)
        {
            SQLUtils.CheckTableNameSys(strTableName);

            WhereCondition = whereCondition ?? throw new ArgumentNullException(nameof(whereCondition));
        }

        public RequestWithTableAndWhere(JSDict dict) : base(dict)
        {
        }

        /// <summary>
        /// Returns " WHERE &lt;sql&gt;" with a leading space so it can follow the table name
        /// directly. It returns an empty string when there is no condition or the condition yields
        /// no SQL, which leaves the query unfiltered.
        /// </summary>
        protected string CreateWhereSectionAndAddParams(SafeDictionary<string, object> arrSQLParams)
        {
            if (WhereCondition != null)
            {
                string strWhere;
                WhereCondition.GetWhereSQLAndAddParams(out strWhere, arrSQLParams);

                if (strWhere.IsNotEmpty())
                    return " WHERE " + strWhere;
            }

            return "";
        }

        protected override void AppendToJSDict(JSDict dict)
        {
            base.AppendToJSDict(dict);
            // Writes null when there is no condition.
            dict[WHERE] = WhereCondition?.SaveToJSDict();
        }

        protected override void LoadFrom(JSDict dict)
        {
            base.LoadFrom(dict);

            // Rebuilds the condition from the nested dict stored under Where.
            WhereCondition = Condition.CreateFromJSDict(dict.GetDictChecked(WHERE));
        }
    }
}
