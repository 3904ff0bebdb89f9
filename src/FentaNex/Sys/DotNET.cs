using Microsoft.Win32;

namespace FentaNex.Sys {
  /// <summary>
  /// Reads the .NET Framework 4.x release number from the 32-bit registry view and maps it to a
  /// decimal version.
  /// </summary>
  public class DotNET {
    /// <summary>
    /// Výsledkem je dekadické číslo rozšíření zjištěné z registru.
    /// Pokud .NET Framework 4.5 není nainstalováno, či je výsledek neurčen, je zde nula.
    /// </summary>
    /// <returns></returns>
    public static decimal InstalledVersion() {
      using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\")) {
        // A missing key or a missing "Release" value both yield zero rather than an exception.
        if ((null != ndpKey) && (ndpKey.GetValue("Release") != null)) {
          return DecodeVersion((int) ndpKey.GetValue("Release"));
        }
        return 0;
      }
    }

    // no framework 4.5
    // http://msdn.microsoft.com/en-us/library/ee942965.aspx

    private static decimal DecodeVersion(int releaseKey) {
      // The thresholds are checked from highest to lowest, so the first match gives the newest
      // version the release number reaches. Anything below the last threshold returns zero.
      if (releaseKey >= 461308)
        return 4.71m;
      else if (releaseKey >= 460798)
        return 4.7m;
      else if (releaseKey >= 394802)
        return 4.62m;
      else if (releaseKey >= 394254)
        return 4.61m;
      else if (releaseKey >= 393295)
        return 4.6m;
      else if (releaseKey >= 379893)
        return 4.52m;
      else if (releaseKey >= 378675)
        return 4.51m;
      else if (releaseKey >= 378389)
        return 4.5m;
      else
        return 0;
    }
  }
}
