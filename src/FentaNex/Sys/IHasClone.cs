/*
 * Casts an object to IHasClone<T>, throwing rather than returning null.
 */
using System;

namespace FentaNex.Sys {

  // přípony pro interface HasClone
  public static class IHasClone_Extensions {
    public static IHasClone<T> To_IHasClone<T>(this T obj) {
      if (obj == null)
        throw new ArgumentNullException();

      IHasClone<T> retVal = obj as IHasClone<T>;
      // A failed 'as' cast gives null here, and the message names the object's runtime type.
      if (retVal == null)
        throw new Exception("Objekt " + obj.GetType().FullName + " neimplementuje povinný interface IHasClone<T>");
      return retVal;
    }
  } 

} 
