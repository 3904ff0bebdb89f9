/*
 * Records undo points for the editor and replays them. Snapshots are taken when keys such as
 * Enter, arrows, Delete and some punctuation are released, while other keys only mark the text as
 * having unsaved changes. UndoBox brackets a programmatic edit in a using block: it opens with
 * UndoStartEx, which records the state before the edit if needed, and closes with UndoEndEx, which
 * records the result and refreshes the UI. Undo and Redo set StopReentrance while the stored state
 * is pushed back into the document.
 */
using FentaNex.FileFormat.Html;
using FentaNex.Sys;
using mshtml;
using System.Windows.Forms;

namespace ME.Editor
{
    public class UndoBox : System.IDisposable
    {
        protected UndoManager manager;

        public UndoBox(UndoManager manager)
        {
            this.manager = manager;
            manager.UndoStartEx();
        }

        public void Dispose()
        {
            manager.UndoEndEx();
        }
    }
    public class UndoManager
    {
        private readonly WebEngine engine;
        private readonly UndoSnapshotPool pool;

        public bool StopReentrance { get; set; }
        public bool IsOpen { get { return engine.Browser.AxDoc != null; } }
        /// <summary>
        /// Unsaved typing counts as undoable even before a snapshot of it exists, so Undo is
        /// enabled after the first keystroke.
        /// </summary>
        public bool CanUndo { get { return IsOpen && (pool.CanUndo || bUnsavedText); } }
        /// <summary>
        /// Redo is turned off while typing has not been saved, because recording that typing
        /// truncates the redo entries in the pool.
        /// </summary>
        public bool CanRedo { get { return IsOpen && pool.CanRedo && !bUnsavedText; } }

        private bool bUnsavedText = false;

        public UndoManager(WebEngine engine)
        {
            this.engine = engine;
            StopReentrance = false;
            pool = new UndoSnapshotPool(engine);
        }
        public void CatchKeyUp(Keys key)
        {
            switch (key)
            {
                case Keys.Back:
                case Keys.Tab:
                case Keys.Return:
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                case Keys.OemSemicolon:
                case Keys.Oemcomma:
                case Keys.OemPeriod:
                    TakeSnapshotEx();
                    break;
                default:
                    // Ordinary keys only compare the document with the current snapshot, and they
                    // do this only until the first change is seen, so repeated typing is not
                    // compared again until a snapshot clears the flag.
                    if (!bUnsavedText) bUnsavedText = pool.HasChanged(); break;
            }
            engine.UpdateUndoButtons();
        }
        public void Reset()
        {
            // A reset requested while an undo or redo is replaying the document is ignored.
            if (StopReentrance) return;
            pool.Reset();
        }
        public void TakeSnapshotEx()
        {
            if (engine.Browser.AxDoc == null) return;
            bUnsavedText = false;
            pool.InsertIfChanged();
        }
        public UndoBox NewBox()
        {
            return new UndoBox(this);
        }
        public void UndoStartEx()
        {
            // Captures the state before the edit when there is pending typing or no snapshot yet,
            // so the boxed edit can be undone back to it.
            if (bUnsavedText || pool.Count == 0) TakeSnapshotEx();
        }
        public void UndoEndEx()
        {
            TakeSnapshotEx();
            engine.UpdateUndoButtons();
            engine.UpdateEditButtons();
            engine.Selection.CheckNewSelection();
        }
        public void Undo()
        {
            if (StopReentrance || !CanUndo) return;
            try
            {
                StopReentrance = true;

                // Pending typing is stored as a snapshot first, so the undo steps back from it and
                // Redo can bring it back.
                if (bUnsavedText)
                {
                    pool.InsertIfChanged();
                    bUnsavedText = false;
                }
                pool.Undo();
            }
            finally { StopReentrance = false; }
        }
        public void Redo()
        {
            if (StopReentrance || !CanRedo) return;
            try
            {
                StopReentrance = true;
                pool.Redo();
            }
            finally { StopReentrance = false; }
        }
    }
}
