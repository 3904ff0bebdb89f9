/*
 * Carries out editing commands on the engine's HTML document, mostly by passing the engine or its
 * selected elements to dialog and helper classes. GetBackColor and GetForeColor store a colour in
 * one shared field, and SetForeColor applies whatever was stored last, so a colour must be fetched
 * before it can be applied. Until then the field holds black. The two key handlers return true
 * when they consumed the keystroke, so the caller can skip the browser's default handling.
 */
using FentaNex.FileFormat.Html;
using mshtml;
using System.Windows.Forms;

namespace ME.Editor
{
    public class ActionsHtml
    {
        public WebEngine Engine;
        private System.Drawing.Color colClipboard = System.Drawing.Color.Black;
        public ActionsHtml(WebEngine engine)
        {
            Engine = engine;
        }

        public void EditHtmlCode()
        {
            // Works on the editable container of the element last context-clicked, and does
            // nothing when there is none.
            var elem = Engine.Selection.ElemLastContextClick.GetEditableContainer();
            if (elem == null)
                return;

            // The dialog is seeded with the container's inner HTML after RemoveTrash. The result
            // is written back only when the dialog succeeds, so cancelling leaves the document
            // untouched.
            var frmHtmlEditor = new ME.Editor.Dialog.HTMLEditor
            {
                HTMLData = EShop.DataEx.EditableContent.RemoveTrash(elem.innerHTML),
                WordWrap = false
            };
            if (ME.Ut.WinForm.Succeeded(frmHtmlEditor.ShowDialog()))
                elem.innerHTML = frmHtmlEditor.HTMLData;
        }

        public void VlozitAnchor()
        {
            EShop.FormEdit.Anchor.MenuInsertHypertext(Engine);
        }


        public void VlozitTabulku()
        {
            var idCaret = Engine.Browser.AxDoc.AsDisplayServices().GetCaret();
            tagPOINT p;
            idCaret.GetLocation(out p, 0);
            ME.Editor.Dialog.Table.MenuInsertTable(Engine);
        }

        public void VlozitObrazek()
        {
            VlozitImgElem.MenuInsertImage(Engine);
        }

        public void GetBackColor()
        {
            colClipboard = Dialog.Font.MenuGetBackgroundColor(Engine);
        }

        public void GetForeColor()
        {
            var elements = Engine.Selection.SelectedElements();
            Dialog.Font.MenuGetForeColor(ref colClipboard, elements);
        }

        public void SetForeColor()
        {
            Dialog.Font.MenuSetForeColor(colClipboard, Engine);
        }

        public bool KeyTabPressed()
        {
            // With no element at the caret this returns true, so the Tab is swallowed rather than
            // passed to the browser.
            var elemCursor = Engine.Browser.AxDoc.GetElementAtCaret();
            if (elemCursor == null)
                return true;

            var elemTable = elemCursor.AncestorOrSelfOfType("TABLE");
            // Inside an editable table the table helper processes the Tab. Anywhere else, false
            // lets the default Tab behaviour run.
            if (elemTable.IsEditable())
            {
                Dialog.Table.ProcessTabKeydownInTable(elemCursor, Engine);
                return true; // We've supplied the Tab keypress, so tell IE we've handled it
            }

            return false;
        }

        public void IncrementFontSize()
        {
            var elements = Engine.Selection.SelectedElements();
            Dialog.Font.IncFontSize(elements);
        }

        public void DecrementFontSize()
        {
            var elements = Engine.Selection.SelectedElements();
            Dialog.Font.DecFontSize(elements);
        }

        public bool KeyCtrlShiftSpacePressed()
        {
            var pMarkCaret = Engine.Browser.AxDoc.CaretMarkupPointer();
            if (pMarkCaret == null)
                return false;

            // Right gravity keeps the pointer after the text inserted at it, so moving the caret
            // to the pointer places the caret behind the new non-breaking space.
            pMarkCaret.SetGravityRight();
            pMarkCaret.InsertText("\xA0");
            pMarkCaret.MoveCaretToMe(true);

            return true; // We've supplied the keypress, so tell IE we've handled it
        }

        class Status
        {
            public bool WhitesRemoved { get; set; }
            public bool StopProcess { get; set; }
        }
    }
}
