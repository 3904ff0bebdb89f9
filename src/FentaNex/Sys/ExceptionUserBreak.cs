using System;

namespace FentaNex.Sys {

  /// <summary>
  /// Exception informující že uživatel přerušil nějakou akci.
  /// </summary>
  public class ExceptionUserBreak : Exception {
    /// <summary>
    /// The message is always the same, "User break".
    /// </summary>
    public ExceptionUserBreak() : base("User break")
    {
    } //--------------------------------------
  } //========================================================
}
