/*
 * Accumulates a delete plan across tables and writes it into a TransactionRequest in one pass.
 * Callers register three kinds of entry: nullify entries, which set one column to null on a row
 * found by ID; deletes by ID; and deletes where a column equals a value. Each kind is kept per
 * table name in its own dictionary. FillRequest first adds the nullify updates, then the
 * strategies of both delete kinds, ordered by GetSortDesc on their Priority.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Data.RemoteSql.Strategy
{
  public class StrategyForDelete
  {
    //---------------
    readonly SafeDictionary<string, StrategyNullifyInTable> DictNullifyInTables = new SafeDictionary<string, StrategyNullifyInTable>();
    //---------------
    readonly SafeDictionary<string, StrategyDeleteByIDInTable> DictDeleteByIDInTables = new SafeDictionary<string, StrategyDeleteByIDInTable>();
    //---------------
    readonly SafeDictionary<string, StrategyDeleteWhereColumnEQInTable> DictDeleteWhereEQInTables = new SafeDictionary<string, StrategyDeleteWhereColumnEQInTable>();

    //=====================================================================
    public StrategyForDelete()
    {
    }
    //---------------
    public void AddDeleteObjectID(string strTableName, int nID, long nPriority)
    {
      // Repeated calls for the same table share one strategy, and its Priority becomes the highest
      // priority passed for that table.
      var strategyByIDInTable = FindOrCreate_StrategyDeleteByIDInTable(strTableName);
      strategyByIDInTable.Add(nID);
      strategyByIDInTable.SetMaxPriority(nPriority);
    }

    //--------------------
    public void AddNullifyByID(string strTableName, string strColumnName,
      int nID)
    {
      // An ID of 0 is skipped here, while AddNullify_ itself has no such check.
      if (nID != 0)
        AddNullify_(strTableName, strColumnName, nID);
    }

    //---------------------------------------------
    public void AddNullify_(string strTableName, string strColumnName,
      int nID)
    {
      //----------
      var recordWhereIDInField = FindOrCreate_StrategyNullifyInTable(
        strTableName);
      //----------
      recordWhereIDInField.Add(strColumnName, nID);
    }

    //====================================================
    // Naplnm requestem
    public void FillRequest(TransactionRequest request)
    {
      // Pro start tady dvm updatum 
      FillNullify(request);

      // Both delete kinds go into one list so their priorities are compared across kinds. For
      // example, a where-column table with priority 2 is ordered against an ID table with priority
      // 1.
      List<StrategyDelete> arr = new List<StrategyDelete>();
      arr.AddRange(DictDeleteByIDInTables.Values);
      arr.AddRange(DictDeleteWhereEQInTables.Values);
      //--------------
      var arrDescSorted = arr.GetSortDesc(a => a.Priority).ToArray();

      foreach (var item in arrDescSorted)
        item.CreateRequestsToTransaction(request);
    }
    //---------------
    private void FillNullify(TransactionRequest request)
    {
      // Each nullify table holds at most one group, keyed on ID. Each group becomes one Update
      // request whose identity column is the group's where column, and it carries all the group's
      // records as rows.
      foreach (var nullifyInTable in DictNullifyInTables.Values)
      {
        foreach (var field in nullifyInTable.WhereColumns)
        {
          var req = request.Update(field.TableName,
            field.WhereColumnName);
          req.AddRowRange(field.ListRecords);
        }
      }
    }

    //================================================
    public void AddDeleteObjectWhereID(string strTableName, string strColumnName,
      int nID, long nPriority)
    {
      // As in AddNullifyByID, a zero value is not registered.
      if (nID != 0)
        AddDeleteObjectWhereEQ_(strTableName, strColumnName, nID, nPriority);
    }
    //---------------
    public void AddDeleteObjectWhereEQ_(string strTableName,
      string strColumnName, int nValue, long nPriority)
    {
      var where = FindOrCreate_StrategyDeleteWhereColumnEQInTable(strTableName);
      where.Add(strColumnName, nValue);
      where.SetMaxPriority(nPriority);
    }

    //---------------
    StrategyNullifyInTable FindOrCreate_StrategyNullifyInTable(string strTable) =>
      DictNullifyInTables.FindOrCreate(strTable,
      () => new StrategyNullifyInTable(strTable));

    //---------------
    StrategyDeleteWhereColumnEQInTable FindOrCreate_StrategyDeleteWhereColumnEQInTable(string strTable) =>
      DictDeleteWhereEQInTables.FindOrCreate(strTable,
      () => new StrategyDeleteWhereColumnEQInTable(strTable));

    //---------------
    StrategyDeleteByIDInTable FindOrCreate_StrategyDeleteByIDInTable(string strTable) =>
      DictDeleteByIDInTables.FindOrCreate(strTable,
      () => new StrategyDeleteByIDInTable(strTable));
  }
}
