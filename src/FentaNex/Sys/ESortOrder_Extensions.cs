using System;
using System.Collections.Generic;

namespace FentaNex.Sys {
  /// <summary>
  /// Výsledkem rozkladu může být:
  /// * [] ==> Chyba obsahuje neplatný název položky
  /// * ["FirstName","LastName"]
  /// * ["FirstName ASC","LastName DESC"]
  /// * ["FirstName DESC"]
  /// </summary>

  public static class ESortOrder_Extensions {

    /// <summary>
    /// Převede řetězec na pole vykládací instrukce
    /// Název sloupce a výraz 'ASC','DESC' je uloženo společně.
    /// 
    /// * Při prázdném nebo NULL stringu je ořezáno a vrácena prázdná množina
    /// * Vrací NULL pokud řetězec neplatný. Chybně specifikaovný název sloupce.
    /// </summary>
    /// <param name="strOrderBy"></param>
    /// <returns></returns>
    public static List<(string sName, ESortOrder? xenSortOrder)> TryParseOrderBy(string strOrderBy) {
      // Null or whitespace input gives an empty list, not null. Null is kept for invalid input
      // only.
      if (String.IsNullOrWhiteSpace(strOrderBy))
        return new List<(string, ESortOrder?)>();
      // Items are separated by commas only. An empty item, as in "A,,B", splits to no words and
      // makes the whole result null.
      string[] arrParsed = strOrderBy.Split(',');
      List<(string sName, ESortOrder? xenSortOrder)> retVal = new List<(string, ESortOrder?)>();
      foreach (string strItem in arrParsed) {
        var xParsedItem = TryParseNameAndOrder(strItem);
        // One invalid item rejects the whole string, so a caller never gets a partial list.
        if (xParsedItem.sName == null)
          return null;
        retVal.Add(xParsedItem);
      }
      return retVal;
    } //--------------------------------------------

    /// <summary>
    /// Vrací NULL pokud string nepodařilo rozpoznat.
    /// </summary>
    /// <param name="strText"></param>
    /// <returns></returns>
    static ESortOrder? TryParseOrder(string strText) {
      // Matching ignores case, so "asc" and "Desc" are both accepted.
      switch (strText.ToUpperSafe()) {
        case "ASC": return ESortOrder.Asc;
        case "DESC": return ESortOrder.Desc;
        default: return null;
      }
    } //------------------------------------------

     /// <summary>
     /// Parsuje string na Název položky + ASC|DESC hodnota [option]
     /// Položka může být pouze "FirstName" nebo "FirstName ASC" nebo "FirstName DESC".
     /// Není dovoleno "FirstName QQQ", ani "X FirstName QQQ"
     /// 
     /// Při neplatném formátu vrací null.
     /// </summary>
     /// <param name="strText"></param>
     /// <returns></returns>
    static (string sName, ESortOrder? xenSortOrder) TryParseNameAndOrder(string strText) {

      // Words are split on whitespace, so padding around an item does not matter.
      string[] arrSplited = strText.SplitByWhiteSpaces();
      switch (arrSplited.Length) {
        // With only a name, the order is left null, not defaulted to Asc. The name itself is not
        // checked against any list of valid columns.
        case 1: return (arrSplited[0], null); // string nemá platnou část 'ASC|DESC'
        case 2: {
          ESortOrder? xenOrder = TryParseOrder(arrSplited[1]);
          if (xenOrder == null)
            return (null, null);           
          return (arrSplited[0], xenOrder.Value); }
        // Three or more words are rejected the same way as an unknown order word.
        default: return (null, null);
      }
    } //-------------------------------------

  } //===============================================
}
