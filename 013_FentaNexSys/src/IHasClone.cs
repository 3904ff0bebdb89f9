using System;

namespace FentaNex.Sys {
  /// <summary>
  /// HasDeepClone uchovává v sobě instrukci 'Clone' specifickou pro konkréní objekt
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface IHasClone<T> : IHasDuplicate<T> {
    /// <summary>
    /// Cloning comes together with Duplicate through the inherited interface.
    /// </summary>
    T Clone ();
  }

  // přípony pro interface HasClone
  public static class IHasClone_Extensions {
    /// <summary>
    /// Like To_IHasCopyTo, this throws instead of returning null.
    /// </summary>
    public static IHasClone<T> To_IHasClone<T>(this T obj) {
      if (obj == null)
        throw new ArgumentNullException();

      IHasClone<T> retVal = obj as IHasClone<T>;
      if (retVal == null)
        throw new Exception("Objekt " + obj.GetType().FullName + " neimplementuje povinný interface IHasClone<T>");
      return retVal;
    }
  } 

} 
