using FentaNex.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Sys {

  /// <summary>
  /// Třída pomáhající při porovnávání objektů IHasID.
  /// </summary>
  public static class IHasID_Extensions {

    /// <summary>
    /// A null object maps to ID 0, the same as an object not yet stored.
    /// </summary>
    public static int GetIDOrDefault(this IHasID obj) => obj != null ? obj.ID : 0;

    /// <summary>
    /// An empty sequence gives true.
    /// </summary>
    public static bool EqualsIDAll<T>(this T objA, IEnumerable<T> arrObjB) where T : IHasID {
      foreach (T item in arrObjB) {
        if (!EqualsID(objA, item)) { return false; }
      }
      return true;
    } //--------------------------

    /// <summary>
    /// Porovná zda objekt obj1 a obj2 mají shodné ID hodnoty.
    /// 
    /// Hodnota NULL má ID= 0
    /// </summary>
    /// <param name="element1"></param>
    /// <param name="element2"></param>
    /// <returns></returns>
    public static bool EqualsID<T>(this T objA, T objB) where T : IHasID {

      // Null and ID 0 compare as equal, so two unstored objects are always "equal".
      int nIDA = objA != null ? objA.ID : 0;
      int nIDB = objB != null ? objB.ID : 0;

      if (nIDA == nIDB)
        return true;

      return false;
    } // ---------------------------------


    /// <summary>
    /// The result is computed once when this is called. Later changes to either list are not
    /// reflected.
    /// </summary>
    public static DifferenceResultsIHasID<T> AnalyzeDifferences<T>(this IEnumerable<T> arrA, IEnumerable<T> arrB) where T : IHasID {
      return new DifferenceResultsIHasID<T>(arrA, arrB);
    }
  } //------------------------------------------------------------------



  /// <summary>
  /// Umožňuje uchování stavu analýzy příjmu dat (z UI) a dat stávajících.
  /// </summary>
  public class DifferenceResultsIHasID<T> where T : IHasID {

    #region DATA
    /// <summary>
    /// Dosud uložené a běžně nezměněné.
    /// </summary>
    public Mnozina<T> InBothUnchanged { get; }

    /// <summary>
    /// Dosud uložené a změněné - prvky právě a pouze z listing
    /// </summary>
    public List<T> InAOnly { get; }

    /// <summary>
    /// Dosud uložené a zrušené - prvky pouze z DB
    /// </summary>
    public List<T> InBOnly { get; }

    /// <summary>
    /// Dosud uložené a změněné - prvky z listing  (ukazuje hodnoty listing)
    /// </summary>
    public Mnozina<T> InAChanged { get; }

    /// <summary>
    /// Dosud uložené a změněné - prvky z DB      (původní hodnoty DB)
    /// </summary>
    public Mnozina<T> InBChanged { get; }

    /// <summary>
    /// TRUE když jsou vstupní řady A a B rozdílné.
    /// </summary>
    public Boolean AreDifferent { get; }
    #endregion


    /// <summary>
    /// Prvky v, nebo načtené z DB  ... co bylo předáno jako první argument
    /// 
    /// DB ... B?
    /// </summary>
    /// <param name="arrA">Prvky v listingu</param>
    /// <param name="arrB">Prvky v databázi - přiřazení zprostředkováno</param>
    public DifferenceResultsIHasID(IEnumerable<T> arrA, IEnumerable<T> arrB) {

      InBothUnchanged = new Mnozina<T>((a) => a.ID);
      InAOnly = new List<T>();
      InBOnly = new List<T>();
      InAChanged = new Mnozina<T>((a) => a.ID);
      InBChanged = new Mnozina<T>((a) => a.ID);


      // The result collections are created before the null check, but an exception still stops the
      // object from being returned.
      if (arrA == null || arrB == null)
        throw new ArgumentNullException();

      // Slovníky pro vyhledávání hodnoty podle ID (vyřadit přípona z ID==0)
      SafeDictionary<int, T> dictSrcA = arrA.Where((a) => a.ID != 0).ToSafeDictionary((a) => a.ID);
      SafeDictionary<int, T> dictSrcB = arrB.Where((a) => a.ID != 0).ToSafeDictionary((a) => a.ID);

      // PŘIDANÉ DO A: Prvky bez ID, popř. s ID = 0
      InAOnly.AddRange(arrA.Where((a) => a.ID == 0));
      InBOnly.AddRange(arrB.Where((a) => a.ID == 0));


      Mnozina<T> setNewInA = new Mnozina<T>((a) => a.ID);
      Mnozina<T> setOmitedInB = new Mnozina<T>((a) => a.ID);

      AreDifferent = false;

      // The values are copied into an array because dictSrcA is changed inside the loop.
      foreach (T resA in dictSrcA.Values.ToArray()) {  // KOPIE! Týká se to tam kódu 'dictSrcA.Remove(..)'
        // This depends on SafeDictionary returning null for a missing key, which marks a record
        // that exists only in A.
        T resB = dictSrcB[resA.ID];

        // ověříme jestli není nový v A  (jde tedy nepochybně do A)
        if (resB == null) {
          setNewInA.Add(resA);
        }
        else {
          // Equality uses the type's Equals override. Without one, two different instances with
          // the same ID always count as changed.
          if (resA.Equals(resB)) {
            InBothUnchanged.Add(resA);
          }
          else {
            InAChanged.Add(resA);
            InBChanged.Add(resB);
          }
          // Removing matched B entries leaves only the records absent from A after the loop.
          dictSrcB.Remove(resB.ID); // NEMUSÍ být kopie toho co je v A a B (ale musí mít stejné ID, jinak by to nespadlo do sekce 'resB == null')
        }

        dictSrcA.Remove(resA.ID);
      }

      // Nyní nemám nulové objekty a ani SAFE s objekty se stejným ID.
      // Vše dostalo svoje kategorie.
      // Co zbývá je čistě slovník hodnot Set A, které jsou jen v B.

      setOmitedInB = dictSrcB.Values.ToMnozina((a) => a.ID);
      InAOnly.AddRange(setNewInA);
      InBOnly.AddRange(setOmitedInB);

      // Unchanged records alone never count as a difference.
      AreDifferent =
          InAOnly.Count > 0 ||
          InBOnly.Count > 0 ||
          InAChanged.Count > 0 ||
          InBChanged.Count > 0;
    } //---------------------------------------------------

  } // ---------------------------------
}
