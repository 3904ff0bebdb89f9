using System;

namespace FentaNex.Sys {
  public static class DoubleX_Extensions {

    /// <summary>
    /// Vrací decimal nebo default hodnotu v případě že hodnota na NULL.
    /// </summary>
    /// <param name="valX"></param>
    /// <param name="decDefault"></param>
    /// <returns></returns>
    public static Decimal ToDecimalOrDefault(this Double? valX, Decimal decDefault = 0m) {
      // Null maps to the default, which is 0 unless a caller passes another value.
      if (!valX.HasValue)
        return decDefault;
      // The explicit cast throws OverflowException for NaN, infinity, or values beyond the decimal
      // range.
      return (Decimal) valX.Value;
    }
  }
}
