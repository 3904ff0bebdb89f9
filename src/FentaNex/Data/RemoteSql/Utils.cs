/*
 * Adds a value to a parameter dictionary under a name derived from the column name, and returns
 * the name it used.
 */
using FentaNex.Data.Sql;
using System.Collections.Generic;

namespace FentaNex.Data.RemoteSql
{
  public static class Utils
  {
    //================================================================
    /// <summary>
    /// jem z klienta
    /// </summary>
    public static string CreateUniqueParamNameAndStoreWithValue(
      IDictionary<string, object> arrParams,
      string strColumnName, object objValue)
    {
      // Toto m zabrnit vkldat ptn_id, ptn_id_nfsd apod.
      SQLUtils.CheckColumnName(strColumnName);
      //---------------------
      string strName = strColumnName;
      if (arrParams.ContainsKey(strColumnName))
      {
        // Suffixes start at 2 and count up to the first free name, so with ID and ID_2 taken the
        // value is stored as ID_3.
        for (int i = 2; ; i++)
        {
          strName = $"{strColumnName}_{i}";
          if (!arrParams.ContainsKey(strName))
            break;
        }
      }
      //---------------------
      arrParams.Add(strName, objValue);
      return strName;
    }
  }
}
