namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Odkaz sloupce vkládaného řádku na jiný vkládaný řádek (jeho <see cref="RowMemoryIdent"/>),
    /// jehož identita ještě není známa.
    /// </summary>
    public class RowReference
    {
        public string ColumnName { get; }
        public RowMemoryIdent RowMemoryIdent { get; }

        public RowReference(string strColumnName, RowMemoryIdent rowMemoryIdent)
        {
            ColumnName = strColumnName;
            RowMemoryIdent = rowMemoryIdent;
        }
    }
}
