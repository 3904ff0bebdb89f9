/*
 * Resolves two user folder paths for a WinForms app: the local app-data path with a trailing
 * all-numeric version folder cut off, and a known folder fetched through the shell32
 * SHGetKnownFolderPath API. The P/Invoke declaration is reached only through the local wrapper
 * inside GetDownloadsPath.
 */
using System;

using System.Linq;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms
  {
  public static class ApplicationEx
    {
    [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    static extern int SHGetKnownFolderPath(
        [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
        uint dwFlags,
        IntPtr hToken,
        out string pszPath);

    public static string LocalUserAppDataPath_NoVersion
    {
      get
      {
        string strUserAppDataPath = Application.LocalUserAppDataPath;
        var uri = new Uri(strUserAppDataPath);
        string last = uri.Segments.Last();
        // Any character other than a digit or a dot means the last folder is not a version, and
        // the path comes back unchanged.
        foreach (char c in last) // odstranime semvers verzi v ceste typu 1.0.0.0
          {
          if (!c.IsDigit() && c != '.') // pokud nejde o číslo (nebo tečku) - jde tedy o adresářx
          return strUserAppDataPath;
          }
        return strUserAppDataPath.TrimEndChars(last.Length + 1);
        }
      }



    public static string GetDownloadsPath()
      {
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        throw new NotSupportedException("Nepodporovaný operační systém");
      return GetPathForWindows();

      static string GetPathForWindows()
        {
        Guid downloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        return SHGetKnownFolderPath(downloads, 0, IntPtr.Zero);

        static string SHGetKnownFolderPath(Guid rfid, uint dwFlags, IntPtr hToken)
          {
          string ret;
          // Qualified with the class name so the call reaches the extern rather than this local
          // function of the same name; any nonzero HRESULT counts as failure.
          if (ApplicationEx.SHGetKnownFolderPath(rfid, dwFlags, hToken, out ret) != 0)
            throw new InvalidOperationException("Nelze získat cestu k složce");
          return ret;
          }
        }
      }


    }
  }
