/*
 * Callback contract that receives the number of rows an insert added.
 */
namespace FentaNex.Data.RemoteSql
{
  public interface IReceiverInsert
  {
    //=====================================================================
    void InsertResult(int nInsertedCount);
  }
}
