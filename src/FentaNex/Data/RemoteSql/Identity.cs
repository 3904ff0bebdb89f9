namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Identita (hodnota auto identity) řádku v databázi.
    /// </summary>
    public class Identity
    {
        public int Value { get; }

        public Identity(int nValue)
        {
            Value = nValue;
        }
    }
}
