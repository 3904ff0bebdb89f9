/*
 * Casts an object to IHasCopyTo<T>, throwing rather than returning null.
 */
using System;

namespace FentaNex.Sys {

  // přípony pro interface IHasCopyTo
  public static class IHasCopyTo_Extensions {
    public static IHasCopyTo<T> To_IHasCopyTo<T>(this T obj) {
      // Null input is rejected before the cast, so the message below never calls GetType on null.
      if (obj == null)
        throw new ArgumentNullException();

      IHasCopyTo<T> retVal = obj as IHasCopyTo<T>;
      if (retVal == null)
        throw new Exception("Objekt " + obj.GetType().FullName + " neimplementuje povinný interface IHasCopyTo<T>");
      return retVal;
    }
  }

}
