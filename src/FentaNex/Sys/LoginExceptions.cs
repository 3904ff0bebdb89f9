using System;
using FentaNex.Collections.Generic;

namespace FentaNex.Sys {

  /// <summary>
  /// Exception informující ve svých vlastnostech 
  /// o okolnostech selhaného přihlášení. 
  /// 
  /// Vlastnosti zobrazovat jen na servru pro kontrolu a hacker attack prevention.
  /// </summary>
  public class ExceptionLoginFailed : Exception {

    /// <summary>
    /// Holds the failed login details, including the supplied password and the hash data.
    /// </summary>
    public readonly string Username;

    public readonly string Password;

    public readonly string HiddenReason;
    
    public readonly string ExpectedHash;

    public readonly string Salt;

    public readonly string ActualHash;

   
    public ExceptionLoginFailed() : base() { }
    /// <summary>
    /// Every detail is optional. Nothing here checks the values, they are only stored as given.
    /// </summary>
    public ExceptionLoginFailed(String Message, string Username, string Password, string HiddenReason, string ExpectedHash, string Salt, string ActualHash)
      : base(Message) {

      this.Username = Username;
      this.Password = Password;

      this.HiddenReason = HiddenReason;

      this.ExpectedHash = ExpectedHash;
      this.Salt = Salt;
      this.ActualHash = ActualHash;
    }

  }

  /// <summary>
  /// Exception informující, že se nepodařilo přihlásit.
  /// Exception pro běžné použití.
  /// </summary>
  public class ExceptionBadLogin : Exception {
    /// <summary>
    /// The general failed-login exception, which carries only a message.
    /// </summary>
    public ExceptionBadLogin(string strMessage) : base(strMessage) { } 
  }

}
