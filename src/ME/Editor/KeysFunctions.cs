/*
 * Maps keyboard shortcuts to editor commands, and each method is named after its key combination.
 * Every handler except CtrlShiftN and ProcessBack runs its work through the engine's application
 * form. CtrlShiftE and CtrlShiftF use TryFun, and all the others use the TryUndoFunWait wrapper.
 * The bool handlers (hard space, Tab, ProcessBack) report whether the key was consumed.
 * ProcessBack edits the markup around the caret directly instead of delegating to another class.
 */
using System;
using System.Windows.Forms;
using FentaNex.FileFormat.Html;

namespace ME.Editor
{
    public class KeysFunctions
    {
        /// <summary>
        /// This is getter-only and initialized to Transparent, so CtrlShiftV always applies a
        /// Transparent background. It is a separate store from the colour field in ActionsHtml.
        /// </summary>
        private System.Drawing.Color ColBackgroundClipboard { get; } = System.Drawing.Color.Transparent;
        public WebEngine engine;

        public KeysFunctions(WebEngine engine)
        {
            this.engine = engine;
        }
        void TryFun(Action action)
            => engine.AppForm.TryFun(action);

        void TryUndoFun(Action action)
            => engine.AppForm.TryUndoFunWait(action);

        /// <summary>
        /// Adapts a value-returning action to the void undo wrapper by capturing the result in a
        /// local. If the action is never invoked, or throws before assigning, the caller gets
        /// default(T), which is false for the bool handlers.
        /// </summary>
        T TryUndoFun<T>(Func<T> action)
        {
            T r = default;
            TryUndoFun(() => { r = action(); });
            return r;
        }

        public void CtrlShiftE_EditableHTMLToClipboard()
            => TryFun(() => engine.Clipboard.EditableHTMLToClipboard());

        public void CtrlShiftF_GetForeColor()
            => TryFun(() => engine.ActionsHtml.GetForeColor());

        /// <summary>
        /// The returned bool comes from ActionsHtml and tells whether the keystroke was consumed.
        /// </summary>
        public bool CtrlShiftSpace_InsertHardSpace()
            => this.TryUndoFun(() => engine.ActionsHtml.KeyCtrlShiftSpacePressed());

        public void CtrlShiftC_SetForeColor()
            => TryUndoFun(() => engine.ActionsHtml.SetForeColor());

        public void CtrlShiftV_SetBackgroundColor()
            => TryUndoFun(() => Dialog.Font.MenuSetBackgroundColor(ColBackgroundClipboard, engine));

        public void CtrlShiftH_MenuInsertHypertext()
            => TryUndoFun(() => EShop.FormEdit.Anchor.MenuInsertHypertext(engine));

        /// <summary>
        /// Flips engine.MojeRutinyOff and shows an info message matching the new state. This runs
        /// outside both wrappers.
        /// </summary>
        public void CtrlShiftN_VypniMeRutiny()
        {
            if (engine.MojeRutinyOff)
            {
                engine.MojeRutinyOff = false;
                Ut.Message.Info("Speciální rutiny zapnuty.");
            }
            else
            {
                engine.MojeRutinyOff = true;
                Ut.Message.Info("Speciální rutiny vypnuty.");
            }
        }

        public void CtrlShiftT_VlozitProstyText()
            => TryUndoFun(() => engine.Clipboard.PastePureText());

        public void CtrlShiftR_URLToClipboard()
            => TryUndoFun(() => engine.Clipboard.URLToClipboard());

        public void CtrlShiftX_HtmlToClipboard()
            => TryUndoFun(() => engine.Clipboard.HtmlToClipboard());

        public void CtrlShiftInsert_PastePureText()
            => TryUndoFun(() => engine.Clipboard.PastePureText());

        public void AltBack_Undo()
            => TryUndoFun(() => engine.IUndo.Undo());

        public void ShiftInsert_Paste()
            => TryUndoFun(() => engine.Clipboard.Paste());

        public bool Tab()
            => this.TryUndoFun(() => engine.ActionsHtml.KeyTabPressed());

        public void CtrlZ_Undo()
            => TryUndoFun(() => engine.IUndo.Undo());

        public void CtrlY_Redo()
            => TryUndoFun(() => engine.IUndo.Redo());

        public void CtrlX_Cut()
            => TryUndoFun(() => engine.Clipboard.Cut());

        public void CtrlV_Paste()
            => TryUndoFun(() => engine.Clipboard.Paste());

        public void CtrlD0_NormalText()
            => TryUndoFun(() => Dialog.TextStyle.SetStyle(ME.Calrora.ETextStyleType.Normal, null, engine));

        public void CtrlD1_Header1()
            => TryUndoFun(() => Dialog.TextStyle.SetStyle(ME.Calrora.ETextStyleType.Header_1, null, engine));

        public void CtrlD2_Header2()
            => TryUndoFun(() => Dialog.TextStyle.SetStyle(ME.Calrora.ETextStyleType.Header_2, null, engine));

        public void CtrlD3_Header3()
            => TryUndoFun(() => Dialog.TextStyle.SetStyle(ME.Calrora.ETextStyleType.Header_3, null, engine));

        public void CtrlD4_Header4()
            => TryUndoFun(() => Dialog.TextStyle.SetStyle(ME.Calrora.ETextStyleType.Header_4, null, engine));

        public void CtrlAdd_IncFontSize()
            => TryUndoFun(() => engine.ActionsHtml.IncrementFontSize());

        public void CtrlSubtract_DecFontSize()
            => TryUndoFun(() => engine.ActionsHtml.DecrementFontSize());

        public void CtrlA_SelectAll()
            => TryUndoFun(() => engine.Clipboard.SelectAll());

        /// <summary>
        /// Bold is set to the opposite of the toolbar button's checked state, so the toolbar
        /// decides the direction of the toggle.
        /// </summary>
        public void CtrlB_InvertBoldStatus()
            => TryUndoFun(() => engine.IEdit.SetBoldStatus(!engine.AppForm.IsToolbarBoldChecked));

        public void CtrlInsert_Copy()
            => TryUndoFun(() => engine.Clipboard.Copy());

        public void CtrlC_Copy()
            => TryUndoFun(() => engine.Clipboard.Copy());

        public void CtrlE_TextCenter()
            => TryUndoFun(() => engine.IEdit.SetParagraphAlignment("center"));

        public void CtrlH_HypertextFormat()
            => TryUndoFun(() => EShop.FormEdit.Anchor.MenuHypertextFormatEx(engine));

        public void CtrlI_InvertItalicStatus()
            => TryUndoFun(() => engine.IEdit.InvertItalicStatus());

        public void CtrlK_PismoFormat()
            => TryUndoFun(() => engine.IEdit.PismoFormat());

        public void CtrlL_TextLeft()
            => TryUndoFun(() => engine.IEdit.SetParagraphAlignment("left"));

        public void CtrlO_ImageFormat()
            => TryUndoFun(() => Dialog.ImageForm.MenuFormat(engine));

        public void CtrlP_ParagraphFormat()
            => TryUndoFun(() => Dialog.Paragraph.MenuFormat(engine));

        public void CtrlR_TextRight()
            => TryUndoFun(() => engine.IEdit.SetParagraphAlignment("right"));

        public void CtrlS_Save()
            => TryUndoFun(() => engine.Save());

        public void CtrlShift_()
            => TryUndoFun(() => 
        {
            }
        );

        /// <summary>
        /// Two pointers start at the caret. The method proceeds only when both exist, sit at the
        /// same position, and that position is above zero; otherwise it returns false.
        /// </summary>
        public bool ProcessBack()
        {
            var start = engine.Browser.AxDoc.CaretMarkupPointer();
            var left = engine.Browser.AxDoc.CaretMarkupPointer();

            if (start == null || left == null || left.Position() <= 0 || left.Position() != start.Position())
                return false;

            // With start at right gravity and left at left gravity, the range between them stays
            // bounded while left walks leftwards.
            start.SetGravityRight();
            left.SetGravityLeft();
            while (true)
            {
                // Only one step is inspected. If it crossed exactly one HTML whitespace character,
                // left skips further whitespace, everything from there to start is removed, and
                // the caret is put at that point. Any other context or text returns false, so the
                // normal Backspace runs.
                var mv = left.LeftMove();
                switch (mv.ContextType)
                {
                    case mshtml._MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                        {
                            if (mv.Text.Length == 1 && mv.Text[0].IsWhiteSpaceHtml())
                            {
                                left.SkipWhiteSpacesLeft();
                                left.RemoveAllTo(start);
                                left.MoveCaretToMe(true);
                                return true;
                            }

                            return false;
                        }
                }
                return false;
            }
        }
    }
}
