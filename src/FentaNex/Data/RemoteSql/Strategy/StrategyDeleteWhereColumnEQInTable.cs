/*
 * Gathers column-equals-value deletes for one table, grouped by column name into WhereColumnEQ
 * lists. Add wraps each value in a one-column DataRecord. CreateRequestsToTransaction then asks
 * each group to emit one delete request per stored record.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;

namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public class StrategyDeleteWhereColumnEQInTable : StrategyDelete
  {
    // Na klci nzev sloupce
    SafeDictionary<string, WhereColumnEQ> DictWhereColumnEQToDelete = new SafeDictionary<string, WhereColumnEQ>();

    //=====================================================================
    public StrategyDeleteWhereColumnEQInTable(string strTableName) : base(strTableName)
    {
    }
    //---------------
    public void SetMaxPriority(long nPriority)
    {
      // Only a higher value replaces Priority, so the table keeps the largest priority any caller
      // passed.
      if (Priority < nPriority)
        Priority = nPriority;
    }

    //-------------------------------------------
    public void Add(string strColumnName, int nID)
    {
      // The group is fetched by column name through FindOrCreate, with a factory that builds a new
      // WhereColumnEQ for this table and column.
      WhereColumnEQ where = FindOrCreateWhereColumnEQ(strColumnName);
      DataRecord dataRecord = new DataRecord
      {
        [strColumnName] = nID
      };

      where.Add(dataRecord);
    }

    //-------------------------------------------
    private WhereColumnEQ FindOrCreateWhereColumnEQ(string strColumName) =>
      DictWhereColumnEQToDelete.FindOrCreate(strColumName,
      () => new WhereColumnEQ(TableName, strColumName));

    //-------------------------------------------
    public override void CreateRequestsToTransaction(TransactionRequest transRequest)
    {
      foreach (var item in DictWhereColumnEQToDelete.Values)
      {
        item.CreateDeleteRequests(transRequest);
      }
    }
  }
}
