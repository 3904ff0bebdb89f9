/*
 * General WinForms helpers: a success test for dialog results, wrappers that run code and report
 * any exception in an error dialog, and a user app-data path with a fixed version folder.
 */
using FentaNex.IO;
using FentaNex.Sys;
using System;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public static class Utils
    {
    public static bool Succeeded(DialogResult res) => DialogResult.OK == res || DialogResult.Yes == res;
    //-------------------------------------------------
    public static T TryFun<T>(Func<T> fun)
      {
      try
        {
        return fun.Invoke();
        }
      catch (UnauthorizedAccessException e)
        {
        Msg.Error("Nemáte oprávnění provést tuto operaci:\n" + e.DeepMessage());
        }
      catch (Exception e)
        {
        Msg.Error(e);
        }
      // Reached only after a caught exception, so callers get null or zero and cannot tell it from
      // a genuine default result.
      return default;
      }
    //-------------------------------------------------
    public static void TryFun(Action action)
      {
      try
        {
        action.Invoke();
        }
      catch (UnauthorizedAccessException e)
        {
        Msg.Error("Nemáte oprávnění provést tuto operaci:\n" + e.DeepMessage());
        }
      catch (Exception e)
        {
        Msg.Error(e);
        }
      }
    public static string GetUserAppDataPath() => Path.GetDirectoryName(Application.UserAppDataPath) + Path.DirectorySeparatorChar + "1.0.0.0";
    }
  }
