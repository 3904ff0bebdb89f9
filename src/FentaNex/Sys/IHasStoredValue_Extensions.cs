using System;

namespace FentaNex.Sys {

  /// <summary>
  /// Returns the stored value through IHasStoredValue, throwing if the object lacks the interface.
  /// </summary>
  public static class IHasStoredValue_Extensions {
    /// <summary>
    /// Funguje nad objektem, který NEMUSÍ IMPLEMEOVAT interface IHasStoreValue<>
    /// 
    /// Pro NULL vrací NULL. Pokud objekt interface neimplementuje, vyhodí exception.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="objVal"></param>
    /// <returns></returns>
    public static T Get_StoredValue_Safe<T>(this T obj) {
      // hodnota je NULL ... ad handicapum, chceme pokračovat
      if (obj == null)
        return obj;

      // IF interface existuje
      IHasStoredValue<T> xobjStored = obj as IHasStoredValue<T>;
      // pokud máme interface, tak bereme jeho Stored value
      if (xobjStored != null)
        return xobjStored.StoredValue();

      // interface neexistuje, vyhodíme exception
      throw new Exception("Objekt " + obj.GetType().FullName + " neimplementuje interface 'IHasStoredValue<T>'");
    } // --------------------------------------------
  }
}
