/*
 * Enumerates the condition kinds: five column-against-value comparisons, plus All.
 */
namespace FentaNex.Data.RemoteSql
{
  public enum EConditionType
  { 
    ColnameEQValue, ColnameGTValue, ColnameGEValue,
    ColnameLTValue, ColnameLEValue, All
  }
}
