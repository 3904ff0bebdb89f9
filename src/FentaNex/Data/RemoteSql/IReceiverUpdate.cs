/*
 * Callback contract that receives the number of rows an update changed.
 */
namespace FentaNex.Data.RemoteSql
{
  public interface IReceiverUpdate
  {
    //=====================================================================
    void UpdateResult(int nUpdatedCount);
  }
}
