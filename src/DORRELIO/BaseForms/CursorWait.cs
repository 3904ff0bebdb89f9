/*
 * Shows the wait cursor on a control while a using block runs, then puts back the cursor the
 * control had before.
 */
using System;
using System.Windows.Forms;

namespace DORRELIO.BaseForms
{
    public class CursorWait : IDisposable
    {
        private Cursor CurOrig { get; }
        private Control Form { get; }

        public CursorWait(
            Control form)
        {
            Form = form;
            CurOrig = form.Cursor;
            form.Cursor = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Form.Cursor = CurOrig;
        }
    }
}
