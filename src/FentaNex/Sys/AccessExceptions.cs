using System;

namespace FentaNex.Sys {


  /// <summary>
  /// Exception signalizující chybu, že objekt má jiný Security klíč než klient.
  /// 
  /// Přístup byl odmítnut.
  /// </summary>
  public class ExceptionAccessDenied : Exception {
    /// <summary>
    /// Thrown when access is refused because the object's security key differs from the client's.
    /// </summary>
    public ExceptionAccessDenied() : base() { }
    public ExceptionAccessDenied(string strMessage) : base(strMessage) { }
  }

  /// <summary>
  /// Exception signalizující že zdroj je nedostupný.
  /// Nelze jej najít (fyzicky kvůli smazání, ani virtuálně).
  /// </summary>
  public class ExceptionNotFound : Exception {

    /// <summary>
    /// Obsahuje cestu která nemohla být nalezena.
    /// </summary>
    public readonly string PathNotFound;

    /// <summary>
    /// The private constructor forces callers to supply the missing path.
    /// </summary>
    private ExceptionNotFound() : base() { }

    public ExceptionNotFound(string strMessage, string strPathNotFound) : base(strMessage) {
      PathNotFound = strPathNotFound;
    }
  }


}
