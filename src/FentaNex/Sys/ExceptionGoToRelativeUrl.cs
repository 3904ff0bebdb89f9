/*
 * Exception that carries a relative URL, checked when it is built so RelativeURL is never null,
 * blank or missing a leading '/'.
 */
using System;
using FentaNex.Collections.Generic;

namespace FentaNex.Sys {
  public class ExceptionGoToRelativeUrl : Exception {
    public readonly String RelativeURL;

    public ExceptionGoToRelativeUrl(String strRelativeURL) : base("Přesměrování") {
      if (String.IsNullOrWhiteSpace(strRelativeURL))
        throw new ArgumentException("Hodnota strRelativeURL nemůže být null ani prázdný znak.", nameof(strRelativeURL));
      // Unlike the blank check above, this failure throws a plain Exception, not an
      // ArgumentException.
      if (!strRelativeURL.StartsWith("/"))
        throw new Exception("Relativní adresa musí začínat znakem '/': " + strRelativeURL);

      RelativeURL = strRelativeURL; 
    } //---------------------------------------------------
  }
}
