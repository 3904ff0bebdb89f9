/*
 * Extension methods for WinForms controls: toggling visibility, walking up the parent chain, and
 * running actions under a wait cursor while turning exceptions into error dialogs through Msg. The
 * TryFun variants here differ from Utils.TryFun in letting ExceptionGoToRelativeUrl escape to the
 * caller.
 */
using FentaNex.Sys;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public static class Control_Extension
    {
    public static void ShowIf(this Control control, bool bCondition)
      {
      if (bCondition)
        control.Show();
      else
        control.Hide();
      }
    public static void WaitCursorActionSafe(this Control control, Action action)
      {
      // The cursor is restored when the using block ends; Utils.TryFun has already shown and
      // swallowed any exception by then.
      using (control.CursorWait())
        Utils.TryFun(action);

      }
    public static void SelectOwningTabPage(this Control control)
      {
      var parent = control.Parent;
      if( parent != null) 
        {
        switch (parent)
          {
          // Selects the tab only when the TabPage really sits in a TabControl; the recursion
          // repeats this at each ancestor, so nested tab controls are all switched, innermost
          // first.
          case TabPage p when parent.Parent is TabControl pc : pc.SelectedTab = p; break;
          }
        SelectOwningTabPage(parent);
        }
      }

    public static Control GetTopParent(this Control control)
      {
      // Climbs until a control with no parent is found, which is returned; a null control throws.
      for (; control.Parent != null; control = control.Parent) ;
      return control;
      }
    //-------------------------------------------------
    public static CursorWait CursorWait(this Control control) => new(control);
    //-------------------------------------------------
    public static void TryFun(this Control control, Action func)
      {
      try
        {
        func.Invoke();
        }
      catch (UnauthorizedAccessException e)
        {
        Msg.Error("Nemáte oprávnění provést tuto operaci\n" + e.DeepMessage());
        }
      catch (ExceptionGoToRelativeUrl)
        {
        // Rethrown so this exception type reaches the caller; without this clause the general
        // handler below would catch it and show a dialog.
        throw;
        }
      catch (Exception ex)
        {
        Msg.Error(ex);
        }
      }
    //-------------------------------------------------
    public static void TryFunWait(this Control control, Action funTry, Action funFinally = null)
      {
      using (control.CursorWait())
        {
        try
          {
          funTry.Invoke();
          }
        catch (UnauthorizedAccessException e)
          {
          Msg.Error("Nemáte oprávnění provést tuto operaci\n" + e.DeepMessage());
          }
        catch (ExceptionGoToRelativeUrl)
          {
          throw;
          }
        catch (Exception ex)
          {
          Msg.Error(ex);
          }
        finally
          {
          // Runs before the using block restores the cursor, and also when
          // ExceptionGoToRelativeUrl is rethrown.
          funFinally?.Invoke();
          }
        }
      }
    //-------------------------------------------------
    public static async Task TryFunWaitAsync(this Control control, Func<Task> funTry, Action funFinally = null)
      {
      using (control.CursorWait())
        {
        try
          {
          // Awaiting inside the try means faults of the returned task are caught too, and the wait
          // cursor stays until the task completes.
          await funTry.Invoke();
          }
        catch (UnauthorizedAccessException e)
          {
          Msg.Error("Nemáte oprávnění provést tuto operaci\n" + e.DeepMessage());
          }
        catch (ExceptionGoToRelativeUrl)
          {
          throw;
          }
        catch (Exception ex)
          {
          Msg.Error(ex);
          }
        finally
          {
          funFinally?.Invoke();
          }
        }
      }

    }
  }
