/*
 * Shows the wait cursor on a form while the object lives: the constructor saves and replaces the
 * cursor and Dispose restores it, so wrap it in a using block.
 */
using System;
using System.Windows.Forms;

namespace ME.WinForm
{
	public class CursorWait : IDisposable
    {
        #region ShowWaitCursor
        private Cursor CurOrig { get; }

        private Form Form { get; }
        
        #endregion

        #region Constructor
        public CursorWait(Form form)
        {
            Form = form;
            CurOrig = form.Cursor;
            form.Cursor = Cursors.WaitCursor;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Form.Cursor = CurOrig;
        }
        #endregion
    }
}
