using System;

namespace FentaNex.Sys {
  public static class BooleanXExtensions {
    /// <summary>
    /// Vrací 'true' pokud bxVal je 'true'. Vrací 'false if bxVal je 'false' nebo Null.
    /// </summary>
    /// <param name="bxVal"></param>
    /// <returns></returns>
    public static bool IsTrue(this bool? bxVal) {
      // A null value counts as false.
      if (!bxVal.HasValue)
        return false;
      return bxVal.Value;
    } //---------------------------------------------------

    /// <summary>
    /// Returns null for a null value, so a caller can tell "unknown" apart from "Ne".
    /// </summary>
    public static String AnoNeNull(this bool? bxVal) {
      if (!bxVal.HasValue)
        return null;
      return bxVal.Value ? "Ano" : "Ne";
    } //---------------------------------------------------

  }
}
