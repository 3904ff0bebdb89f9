/*
 * Collects, for one table, rows whose named column should be set to null. These are kept as
 * DataRecords in a WhereColumnEQ group keyed on ID. WhereColumns returns a fresh array of the
 * groups, which StrategyForDelete turns into update requests.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using System.Linq;

namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public class StrategyNullifyInTable
  {
    SafeDictionary<string, WhereColumnEQ> DictByColumnName = new SafeDictionary<string, WhereColumnEQ>();

    //=====================================================================
    public readonly string TableName;
    //=====================================================================
    public WhereColumnEQ[] WhereColumns => DictByColumnName.Values.ToArray();

    //=====================================================================
    public StrategyNullifyInTable(string strTableName)
    {
      TableName = strTableName;
    }
    //--------------
    public void Add(string strColumnName, int nID)
    {
      // The group is always keyed on "ID", not on strColumnName. So ID 7 with column A, then ID 7
      // with column B, gives two separate records in one group.
      WhereColumnEQ where = FindOrCreateListColumns("ID");
      DataRecord dataRecord = new DataRecord
      {
        ["ID"] = nID,
        [strColumnName] = null
      };

      // To tam dme
      where.Add(dataRecord);
    }

    //-------------------
    WhereColumnEQ FindOrCreateListColumns(string strColumnName) =>
      DictByColumnName.FindOrCreate(strColumnName,
      () => new WhereColumnEQ(TableName, strColumnName));
  }
}
