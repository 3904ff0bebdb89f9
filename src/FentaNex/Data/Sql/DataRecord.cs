/*
 * Holds one table row keyed by column name. It can be filled from a SqlDataReader's current row or
 * from a JSDict, and it is written back out as a JSDict.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.JavaScript;
using System;
using System.Data.SqlClient;

namespace FentaNex.Data.Sql
{
    /// <summary>
    /// Jeden řádek tabulky: název sloupce -> hodnota (DBNull se drží jako null).
    /// </summary>
    public class DataRecord : SafeDictionary<string, object>
    {
        public DataRecord()
        {
        }

        public DataRecord(SqlDataReader rd)
        {
            for (int n = 0; n < rd.FieldCount; n++)
            {
                object value = rd.GetValue(n);
                // DBNull becomes null so that the record serializes as JSON null and callers test
                // for null only.
                this[rd.GetName(n)] = value == DBNull.Value ? null : value;
            }
        }

        public DataRecord(JSDict dict)
        {
            foreach (var pair in dict)
                this[(string)pair.Key] = pair.Value;
        }

        public JSDict SaveToJSDict()
        {
            JSDict dict = new JSDict(Count);
            foreach (var pair in this)
                dict[pair.Key] = pair.Value;
            return dict;
        }
    }
}
