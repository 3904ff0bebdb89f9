using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Data.RemoteSql
{
  /// <summary>
  /// Receives selected rows one at a time, each with its number in the result.
  /// </summary>
  public interface IReceiverSelect
  {
    //-----------------------
    /// <param name="nTotalCount">Nekdy nemusi byt znama</param>
    /// <returns>True - dlam overcallu. False - pokrauj</returns>
    bool SelectResult(FentaNex.Data.Sql.DataRecord rec,
      int nRecNo, int nTotalCount);
  }
}
