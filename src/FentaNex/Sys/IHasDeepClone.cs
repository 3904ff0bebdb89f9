namespace FentaNex.Sys {
  /// <summary>
  /// HasClone uchovává v sobě instrukci 'Clone' specifickou pro konkréní objekt.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface IHasDeepClone<T> : IHasCopyTo<T> {
    /// <summary>
    /// Any type that deep-clones must also support CopyTo.
    /// </summary>
    T DeepClone ();
  }

}
