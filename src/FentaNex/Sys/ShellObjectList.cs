using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Collections.Generic;

namespace FentaNex.Sys {

  /// <summary>
  /// Holds the working list of child records and syncs it with storage through the supplied
  /// functions.
  /// </summary>
  public class ShellObjectList<T> where T : class, IHasID, IHasInsert, IHasUpdate, IHasDelete {

    // Pole všech objektů
    public T[] All { get { return ListData.ToArray(); } }

    // Datové pole operaí pro shell objekty.

    Func<IEnumerable<T>> FunGetStoredObjects { get; }
    /// <summary>
    /// Callers provide creation, and linking to the owner. Both run before any insert or update.
    /// </summary>
    Func<T> FunCreateObject { get; }
    Action<T> ActionRelateObject { get; }

    // Shell seznam interních objektů
    List<T> ListData { get; } = new List<T>();

    /// <summary>
    /// All three functions are required. Stored records are loaded at once, so the list starts out
    /// in sync.
    /// </summary>
    public ShellObjectList(Func<IEnumerable<T>> funGetStoredObjects, Func<T> funCreateObject, Action<T> actionRelateObject ) {
      // musí mít všechny podmínky
      if (funGetStoredObjects == null || funCreateObject == null || actionRelateObject == null)
        throw new ArgumentNullException();

      // uloží funkce přístupu k datům
      FunGetStoredObjects = funGetStoredObjects;
      FunCreateObject = funCreateObject;
      ActionRelateObject = actionRelateObject;

      // uloží data z databáze
      ListData = funGetStoredObjects().ToList();
    } // -----------------------------

    /// <summary>
    /// Vytvoří a vrací nový objekt daního daného typu.
    /// </summary>
    /// <returns></returns>
    public T CreateObject() {

      // The new record stays in memory only, with ID 0, until UpdateSmart runs.
      T objData = FunCreateObject();
      ListData.Add(objData);
      return objData;
    } //----------------------------------


    /// <summary>
    /// Porovnání OBJTH s uložnými v DB se provádí pouze na víceprvkových listech.
    /// </summary>
    /// <returns></returns>
    public Boolean HasChanged() {
      // Any record with ID 0 counts as a change right away, without going to storage.
      if (ListData.Any((a) => a.ID == 0))
        return true;

      // Otherwise the records are compared against a fresh read from storage.
      DifferenceResultsIHasID<T> objDifferenceResultNo0 = GetDifferenceResultWithoutNews();
      return objDifferenceResultNo0.AreDifferent;
    } //---------------------------------- 

    /// <summary>
    /// Order: inserts first, then changed records are updated, then removed ones are deleted.
    /// Between these steps storage can be briefly inconsistent.
    /// </summary>
    public void UpdateSmart() {

      // Znovu připisuji prvky, které nemají zatím ID v tabulce ve správném pořadí uložení
      ListData.Where((a) => a.ID == 0).ForEach((a) => InsertToDB(a));

      // Porovnám jestli nedošlo k nějaké nezvyklé modifikaci (pro jistotu).
      DifferenceResultsIHasID<T> xResult = GetDifferenceResultWithoutNews();

      // Aktualizuji nyní zásadní položky s ohledem na cizí klíče.
      // Chvíli to může být v nekonzistentním stavu do doby aktualizace 
      xResult.InAOnly.ForEach((a) => InsertToDB(a));           // Nové
      // Changed records are written from the in-memory copy, so local edits win.
      xResult.InAChanged.ForEach((a) => UpdateToDB(a));        // Změněné
      // Records only in storage are deleted directly, without the relate step.
      xResult.InBOnly.ForEach((b) => b.Delete());              // Zrušené z UI
    } //---------------------------------- 


    DifferenceResultsIHasID<T> GetDifferenceResultWithoutNews() {
      // New records are left out, since they were already inserted above or are counted
      // separately.
      T[] arrListActual = ListData.Where((a) => a.ID != 0).ToArray();
      // Storage is read again on each call, so the comparison sees its current state.
      T[] arrFromDatabase = FunGetStoredObjects().ToArray();
      return arrListActual.AnalyzeDifferences(arrFromDatabase);
    } //---------------------------------

    void InsertToDB(T obj) {
      // The owner link is set before every write, so a record saved through this list always
      // carries it.
      ActionRelateObject(obj);   // přiřadí do obj externí závislost na jednomjiném objektu
      obj.Insert();              // uloží do databáze
    } //--------------------------------

    void UpdateToDB(T obj) {
      ActionRelateObject(obj);   // přiřadí do obj externí závislost na jednomjiném objektu
      obj.Update();              // uloží do databáze
    } //--------------------------------

    /// <summary>
    /// Nastaví hymotnou objOld na hodnotu objNew
    /// </summary>
    /// <param name="objOld"></param>
    /// <param name="objNew"></param>
    public void Replace(T objOld, T objNew) {
      // Matching uses the list's equality, not IDs. The index of the old record is kept.
      if (objOld == null)
        throw new ArgumentNullException(nameof(objOld));
      if (objNew == null)
        throw new ArgumentNullException(nameof(objNew));

      int nIndex = ListData.IndexOf(objOld);
      if (nIndex < 0)
        throw new ArgumentException("Replace(): Prvek v poli nenalezen");
      ListData[nIndex] = objNew;
    } //---------------------------------

    public void Remove(T obj) {
      // provede remove a ověří jestli nějaký v kolekci je vymazán.
      int nBefore = ListData.Count;
      ListData.Remove(obj);
      // Compares counts because a missing object is treated as an error here.
      if (ListData.Count == nBefore)
        throw new ArgumentException("Objekt nenalezen v kolekci");
    } //-----------------------------------

    /// <summary>
    /// Pokud nalezne objekt se stejným ID, nahradí svoje hodnota danými,
    /// jinak přidá nový prvek do kolekce.
    /// </summary>
    /// <param name="obj"></param>
    public void AddSmart(T obj) {
      if (obj == null)
        throw new ArgumentNullException(nameof(obj));

      int nIndex = -1;
      // A stored record is matched by ID. A new one, with ID 0, only by the same instance, so two
      // new records never replace each other.
      if (obj.ID != 0)
        nIndex = ListData.FindIndex((a) => a.ID == obj.ID);
      else
        nIndex = ListData.FindIndex((a) => a == obj);

      if (nIndex >= 0) {
        ListData[nIndex] = obj;
        // nemusím indexy přenumerovat - přece jen jsou již správně
      }
      else
        ListData.Add(obj);
    } //--------------------------------
  } //=======================================================
}
