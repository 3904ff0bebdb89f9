/*
 * Carries one row to insert. The server gets its data and optional RowMemoryIdent through
 * SaveToJSDict and the JSDict constructor. The update callback and the row references exist only
 * in the client-side instance.
 */
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Jeden vkládaný řádek <see cref="RequestInsert"/>.
    /// </summary>
    public class DataRowInsertRequest
    {
        private const string DATA = "Data";
        private const string ROW_MEMORY_IDENT = "RowMemoryIdent";

        public RowMemoryIdent RowMemoryIdent { get; }
        public DataRecord Data { get; }

        // Jen na klientu; do JSDict se neukládají.
        private readonly Action<DataRecord> FunUpdateBefore;
        /// <summary>
        /// This is a copy taken at construction, so later changes to the caller's sequence do not
        /// affect it. A null argument stays null.
        /// </summary>
        private readonly RowReference[] References;

        public DataRowInsertRequest(RowMemoryIdent rowMemoryIdent, DataRecord dataRecord, Action<DataRecord> funUpdateBefore, IEnumerable<RowReference> arrReferences)
        {
            RowMemoryIdent = rowMemoryIdent;
            Data = dataRecord ?? throw new ArgumentNullException(nameof(dataRecord));
            FunUpdateBefore = funUpdateBefore;
            References = arrReferences?.ToArray();
        }

        public DataRowInsertRequest(JSDict dict)
        {
            // GetDictChecked throws if "Data" is missing or null, so every loaded request has a
            // record.
            Data = new DataRecord(dict.GetDictChecked(DATA));
            // A missing or null "RowMemoryIdent" leaves the property null. This matches
            // SaveToJSDict, which writes null when there is no ident.
            int? nxRowMemoryIdent = dict.GetIntX(ROW_MEMORY_IDENT);
            if (nxRowMemoryIdent != null) RowMemoryIdent = new RowMemoryIdent(nxRowMemoryIdent.Value);
        }

        public JSDict SaveToJSDict()
        {
            return new JSDict
            {
                [DATA] = Data.SaveToJSDict(),
                [ROW_MEMORY_IDENT] = RowMemoryIdent?.ID
            };
        }
    }
}
