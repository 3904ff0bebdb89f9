using System;
using System.Collections.Generic;

namespace FentaNex.Sys {

  public static class IHasDuplicate_Extension {

    /// <summary>
    /// Pokud je hodnota za 'src' true a src != null, provede se Duplicate a duplikovaný objekt je vrácen.
    ///     a duplicate a ten duplikát je vrácen.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="src"></param>
    /// <param name="bDuplicate"></param>
    /// <returns></returns>
    public static T KeepOrDuplicate<T>(this T src, Boolean bDuplicate) where T : class, IHasDuplicate<T> {
      // A null source is passed through unchanged, even when a duplicate was requested.
      if (!bDuplicate || src == null)
        return src;
      return src.Duplicate();
    } //----------------------------------------------------

    /// <summary>
    /// Pokud je hodnota za 'src' true a src != null, provede se Duplicate a duplikovaný objekt je vrácen.
    ///     a duplicate a ten duplikát je vrácen.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="src"></param>
    /// <param name="bDuplicate"></param>
    /// <returns></returns>
    public static IEnumerable<T> KeepOrDuplicateElements<T> (this IEnumerable<T> arrInput, Boolean bDuplicate) where T : IHasDuplicate<T> {
      // Deferred execution: Duplicate runs again each time the result is enumerated, giving new
      // copies on every pass. Null elements are not skipped.
      foreach (T elem in arrInput) {
        if (bDuplicate) {
          T elemOut = elem.Duplicate();
          yield return elemOut;
        }
        else
          yield return elem;
      }
    } //------------------------------------------------
  } //=================================
}
