/*
 * Holds a row ID and a column name as readonly fields, both set once by the constructor.
 */
namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public class StrategyNulifyItem
  {
    //---------------
    public readonly int ID;
    public readonly string ColumnName;
    //=====================================================================
    public StrategyNulifyItem(int nID, string strColumnName)
    {
      ID = nID;
      ColumnName = strColumnName;
    }
  }
}
