/*
 * Wraps one record sent for update and converts it to and from a JSDict under the single key
 * "Data".
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Jeden aktualizovaný řádek <see cref="RequestUpdate"/> (včetně sloupce identity).
    /// </summary>
    public class DataRowUpdateRequest
    {
        private const string DATA = "Data";

        public DataRecord Data { get; }

        public DataRowUpdateRequest(DataRecord dataRecord)
        {
            Data = dataRecord ?? throw new ArgumentNullException(nameof(dataRecord));
        }

        public DataRowUpdateRequest(JSDict dict)
        {
            // GetDictChecked throws when "Data" is missing or null.
            Data = new DataRecord(dict.GetDictChecked(DATA));
        }

        public JSDict SaveToJSDict()
        {
            return new JSDict
            {
                [DATA] = Data.SaveToJSDict()
            };
        }
    }
}
