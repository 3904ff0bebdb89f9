using System.Diagnostics;



namespace FentaNex.Sys {
  /// <summary>
  /// Obsahuje globální stopky s vysokou přesností výpočtu času.
  /// 
  /// Použití:
  /// 
  /// - Stopky běží neustále od začátku programu.
  /// - volání 'GlobalStopwatch.Reset()' resetuje hodnotu času
  /// - volání 'GlobalStopwatch.ElapsedMS' vrací uplynulý čas v milisekundách
  /// 
  /// </summary>
  public static class GlobalStopwatch {

    /// <summary>
    /// Nothing in the shown code reads this flag.
    /// </summary>
    public static bool USE_DEBUG_WINDOW_OUTPUT = false;
    
    private static readonly Stopwatch Watch;

    /// <summary>
    /// StartMS is a public field, so any caller can move the zero point. ElapsedMS is measured from
    /// it, not from the start of the program.
    /// </summary>
    public static double StartMS;
    public static double ElapsedMS { get { return Watch.Elapsed.TotalMilliseconds - StartMS; } }
    
    //---------------------------------------------------------------------------
    static GlobalStopwatch() {
      Watch = new Stopwatch();
      Watch.Start();
      // Sets the zero point to the moment the class is first used.
      Reset();
    } //-----------------------------------------------------------------------

    /// <summary>
    /// Nastaví den dobu pro výpočet zpožděni na TĚCHTO DRECÍCH.
    /// </summary>
    public static void Reset() { StartMS = Watch.Elapsed.TotalMilliseconds; }
  } //=====================================================================
}
