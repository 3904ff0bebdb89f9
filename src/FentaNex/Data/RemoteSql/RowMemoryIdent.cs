namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Označení vkládaného řádku v paměti (v rámci jedné transakce), dokud nemá svou identitu
    /// z databáze. Na něm se v TransactionResponse.AutoIdentities najde vzniklá identita.
    /// </summary>
    public class RowMemoryIdent
    {
        public int ID { get; }

        public RowMemoryIdent(TransactionRequest transactionRequest)
        {
            ID = transactionRequest.CreateUniqueID();
        }

        public RowMemoryIdent(int nID)
        {
            ID = nID;
        }
    }
}
