using System;
using System.Diagnostics;

namespace FentaNex.Sys {
  /// <summary>
  /// Exception určená pro útok.
  /// </summary>
  public class HackerAttackException : Exception {
    /// <summary>
    /// Only a message is carried. Telling this type apart is up to the catching code.
    /// </summary>
    public HackerAttackException(string strMessage) : base(strMessage) { }
  }


  /// <summary>
  /// Umožňuje provést zalogování stav aola uživateli uživatelskou zprávi o chybě.
  ///   
  /// Při obdržení exception této třídy již web nezjišťuje stav aola.
  /// </summary>
  public class JustWriteLogException : Exception {

    /// <summary>
    /// Reuses the inner exception's message. Passing null throws at construction.
    /// </summary>
    public JustWriteLogException(Exception exOriginalException) : base(exOriginalException.Message, exOriginalException )
    { }

    /// <summary>
    /// The message always comes from the wrapped exception.
    /// </summary>
    public override string Message { get { return InnerException.Message; } }
  }

  /// <summary>
  /// Umožňuje zajistit výpis stavu aola uživateli a zálohu do logu.
  /// </summary>
  public class StackException : Exception {

    /// <summary>
    /// Carries only the message meant for the user.
    /// </summary>
    public StackException(String strUserMessage)  : base(strUserMessage) {}
  }



  /// <summary>
  /// Vyjímka s kompletními informacemi pro vývojáře/admina
  /// </summary>
  public class SmartException : Exception {
    
    /// <summary>
    /// Keeps the text for the user separate from the text for the log.
    /// </summary>
    public String UserMessage { get; set; }

    public String LogMessage { get; set; }

    /// <summary>
    /// Both stack flags default to false, so stack output must be switched on explicitly.
    /// </summary>
    public Boolean ShowStackToUser { get; set; } = false;

    public Boolean WriteStackToLog { get; set; } = false;

    /// <summary>
    /// Process ID běhu v apku. Text obsahující datum UTC a RandomID long.
    /// Pokud nastavím property, musí se sem vepsat celé náhodné číslo.
    /// 
    /// Příklad: 
    /// 
    /// 2021-01-09-12-48-26-38-3159063230775153169
    /// 
    /// </summary>
    public string UniqueID { get; set; } = Random.GenerateUniqueID();

    /// <summary>
    /// Při vytvoření nastaví ID na základě dat + posledních 8 číslic v sekunách.
    /// </summary>
    /// <param name="strUserMessage"></param>
    public SmartException(string strUserMessage) : base(strUserMessage) { }
  }

  /// <summary>
  /// Exception apliakce ovlivňující HTTP status code servru.
  /// </summary>
  public abstract class StatusCodeException : Exception {

    /// <summary>
    /// Rozsh kódů 500-599 je určen pro servrové chyby.
    /// </summary>
    public abstract int HttpStatusCode { get; }

    public Boolean WriteLog { get; }

    /// <summary>
    /// Subclasses supply the HTTP code. Whether to write a log is fixed at construction.
    /// </summary>
    public StatusCodeException(string strMessage,  Boolean bWriteLog) : base(strMessage) {
      WriteLog = bWriteLog;
    } //----------------------------------

  } //=====================================================


  

}
