/*
 * Base for per-table delete plans. It holds the table name and a Priority that only subclasses can
 * set, and each subclass writes its own requests into a given transaction.
 */
namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public abstract class StrategyDelete
  {
    //---------------
    public readonly string TableName;
    //=====================================================================
    public StrategyDelete(string strTableName)
    {
      TableName = strTableName;
    }
    //---------------
    public long Priority { get; protected set; }
    //---------------
    public abstract void CreateRequestsToTransaction(
      TransactionRequest transRequest);
  }
}
