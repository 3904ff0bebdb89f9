/*
 * Collects row IDs to delete from one table and turns each ID into its own delete request,
 * matching on the column "ID". Priority starts at zero and can only rise, through SetMaxPriority.
 */
using System.Collections.Generic;

namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public class StrategyDeleteByIDInTable : StrategyDelete
  {
    //---------------
    readonly List<int> ListIDsToDelete = new List<int>();

    //=====================================================================
    public StrategyDeleteByIDInTable(string strTableName) : base(strTableName)
    {
    }

    //---------------
    public void SetMaxPriority(long nPriority)
    {
      // Keeps the largest value seen: priorities 5 then 3 leave 5, and negative values never take
      // it below the starting 0.
      if (Priority < nPriority)
        Priority = nPriority;
    }

    //-----------------------
    public void Add(int nID) => ListIDsToDelete.Add(nID);
    //-----------------------
    public void AddRange(IEnumerable<int> arrID) => ListIDsToDelete.AddRange(arrID);
    //-----------------------
    public override void CreateRequestsToTransaction(TransactionRequest transRequest)
    {
      // Duplicate IDs give duplicate delete requests, and an empty list gives none.
      foreach (int itemID in ListIDsToDelete)
      {
        ConditionColnameEQValue condition = new ConditionColnameEQValue("ID", itemID);
        RequestDelete del = new RequestDelete(transRequest, TableName, condition);
      }
    }
  }
}
