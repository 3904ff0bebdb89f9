using System;

namespace FentaNex.Sys {
  /// <summary>
  /// HasCopyTo uchovává v sobě instrukci 'CopyTo' specifickou pro konkréní objekt
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface IHasCopyTo<T> {
    /// <summary>
    /// Ponechá v sobě zdrojové instrukce CopyTo jen je nastaví vhodným dodaný aruiktý bRemove (true, false)
    /// </summary>
    /// <param name="objDst"></param>
    /// <param name="bRemove"></param>
    void SetCopyToTarget(T objDst, bool bRemove);


    /// <summary>
    /// Carries out the copy set up by SetCopyToTarget.
    /// </summary>
    void Apply(); 
  }

  // přípony pro interface IHasCopyTo
  public static class IHasCopyTo_Extensions {
    /// <summary>
    /// Returns the object cast to its copy interface, or throws if it is null or does not implement
    /// it.
    /// </summary>
    public static IHasCopyTo<T> To_IHasCopyTo<T>(this T obj) {
      if (obj == null)
        throw new ArgumentNullException();

      // Checks only the interface with the same T. An implementation for a base type does not
      // match.
      IHasCopyTo<T> retVal = obj as IHasCopyTo<T>;
      if (retVal == null)
        throw new Exception("Objekt " + obj.GetType().FullName + " neimplementuje povinný interface IHasCopyTo<T>");
      return retVal;
    }
  }

}
