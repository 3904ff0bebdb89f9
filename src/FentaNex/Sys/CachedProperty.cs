using System;

//--------------------------------------------------

namespace FentaNex.Sys {
  /// <summary>
  /// Struktura pro zapouzdření cachování veřejných properties.
  /// 
  /// Použití v dataobjektech.
  /// </summary>
  public struct CachedProperty<T> {

    // cache hodnota
    T Value;

    /// <summary>
    /// Zela chytre přístupová property "Initialized".
    /// </summary>
    public bool Initialized { get; private set; }

    /// <summary>
    /// Globální příznak změny stavu v systému pro objekty.
    /// </summary>
    public static bool NoCache = false;

    /// <summary>
    /// Nothing in this struct ever sets this property.
    /// </summary>
    public int Test { get; private set; }
      
    /// <summary>
    /// Pokud je hodnota cache inicializována, je vrácena, jinak je požádána hodnota funkcí.
    /// </summary>
    /// <param name="funGetValue"></param>
    /// <returns></returns>
    public T GetValue(Func<T> funGetValue) {
      // When the static NoCache flag is set, every instance calls the getter again on each read.
      if (Initialized && !NoCache) {
        return Value;
      }

      // The getter runs before Initialized is set, so if it throws, the cache stays uninitialized.
      Value = funGetValue();
      Initialized = true;
      return Value;
    } //-----------------------------------------------------------

    /// <summary>
    /// Nastaví hodnotu a data cache obě společně.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="funSetValue"></param>
    public void SetValue(T obj, Action<T> funSetValue) {
      // The setter runs first. If it throws, the cached value and the Initialized flag keep their
      // old state.
      funSetValue(obj);
      Value = obj;
      Initialized = true;

    } //------------------------------------------------------------

    /// <summary>
    /// Updates only the cache, without calling any setter.
    /// </summary>
    public void SetValueNow(T obj) {
      Value = obj;
      Initialized = true;
    } //------------------------------------------------------------

    public void Clear() {
      Initialized = false;
      Value = default(T);
    } //------------------------------------------------------------
  }
}
