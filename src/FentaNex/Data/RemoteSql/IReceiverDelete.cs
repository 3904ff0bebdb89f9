/*
 * Callback contract that receives the number of rows a delete removed.
 */
namespace FentaNex.Data.RemoteSql
{
  public interface IReceiverDelete
  {
    //=====================================================================
    void DeleteResult(int nDeletedCount);
  }
}
