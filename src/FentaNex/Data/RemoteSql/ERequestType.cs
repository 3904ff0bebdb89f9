/*
 * Enumerates the four request kinds: select, insert, update and delete.
 */
namespace FentaNex.Data.RemoteSql
{
  public enum ERequestType
  { 
    Select, Insert, Update, Delete
  }
}
