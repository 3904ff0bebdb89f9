using System;

namespace FentaNex.Sys {
  /// <summary>
  /// Helpers that convert booleans to empty checks, nullable values, numbers and text.
  /// </summary>
  public static class BooleanExtensions {

    /// <summary>
    /// Považuje hodnotu za prázdnou pokud je false
    /// </summary>
    /// <param name="bValue"></param>
    /// <returns></returns>
    public static Boolean IsEmpty(this Boolean bValue) {
      // False counts as empty, for use alongside other IsEmpty checks.
      return bValue == false;
    } //-------------------------------------------

    /// <summary>
    /// Vultuje null pokud value = default
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static Boolean? ToBoolXOrNullWhenDefault(this Boolean val, Boolean bDefault = false) {
      // Returns null when the value equals bDefault, so only values that differ from it are kept.
      if (val == bDefault)
        return null;
      return val;
    }


    /// <summary>
    /// Přetypuje hodnotu na 1 nebo 0
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static Int32 ToInt(this Boolean val) {

      // true maps to 1 and false to 0.
      return val ? 1 : 0;
    } //-------------------------------

    public static String ToLowerCase(this Boolean val) {
      // Fixed lowercase text that does not depend on culture, unlike Boolean.ToString.
      return val ? "true" : "false";
    } //-------------------------------

    /// <summary>
    /// The non-nullable form of AnoNeNull, which never returns null.
    /// </summary>
    public static String AnoNe(this bool bVal) => bVal ? "Ano" : "Ne";

  }
}
