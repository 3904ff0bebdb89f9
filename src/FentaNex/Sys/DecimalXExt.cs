using System;

namespace FentaNex.Sys {
  public static class DecimalXExt {
    /// <summary>
    /// Vrací dekadické číslo zaokrouhlené na optimální počet desetinných míst.
    /// </summary>
    /// <param name="decValue"></param>
    /// <returns></returns>
    public static Decimal? RoundOptimal(this Decimal? decValue) {
      // Rounds to the value's own number of decimal places as computed by DecimalPlaces. Null
      // stays null.
      int nDecimalDigits = decValue != null ? DecimalExt.DecimalPlaces(decValue.Value) : 0;
      return decValue == null ? null : Math.Round(decValue.Value, nDecimalDigits);
    }


    /// <summary>
    /// Vypadá že nemá hodnotu - je null, nebo 0
    /// </summary>
    public static Boolean IsEmpty(this Decimal? decxValue) {
      // A null value and zero are both treated as empty.
      return !decxValue.HasValue || decxValue.Value == 0;
    }
    

    /// <summary>
    /// Vrací null byl-li decxValue NULL.  Jinak vrací hodnotu v decxValue jako český řetězec.
    /// </summary>
    /// <param name="decxValue"></param>
    /// <returns></returns>
    public static String ToMenaStringCZ(this Decimal? decxValue) => decxValue.HasValue ? decxValue.Value.ToStringCZ() : null;
  }
}
