/*
 * Holds the result of inserting or updating one row: its in-memory row ident, an identity and the
 * values the server changed. The two empty subclasses tell an insert from an update.
 */
using FentaNex.Data.Sql;

namespace FentaNex.Data.RemoteSql
{
    public class DataRowInsertResponse : DataRowInsUpdResponse
    {

    }


    public class DataRowInsUpdResponse
    {
        public RowMemoryIdent RowIdent { get; set; }

        public Identity Identity { get; set; }

        /// <summary>
        /// změny hodnot - například doplnění auto identity
        /// </summary>
        public DataRecord ChangedReferences { get; set; }
    }


    public class DataRowUpdateResponse : DataRowInsUpdResponse
    {

    }
}
