/*
 * Switches a control to the wait cursor and puts back the saved cursor on Dispose; nested scopes
 * must be disposed in reverse order so the outermost one restores the original cursor.
 */
using System;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public class CursorWait : IDisposable
    {
    private Cursor CurOrig { get; }
    private Control Ctrl { get; }

    public CursorWait(Control ctrl)
      {
      Ctrl = ctrl;
      CurOrig = ctrl.Cursor; 
      ctrl.Cursor = Cursors.WaitCursor;
      }
    public void Dispose()
     {
     Ctrl.Cursor = CurOrig;
     }
    }
  }
