/*
 * Exposes editing commands for a WebEngine: bold and italic changes on the selected text run
 * inside the engine's UndoSimple wrapper, and the font dialog runs inside UndoSelection on the
 * selected elements. Paragraph alignment and text style are handed to the Paragraph and TextStyle
 * helpers. AxDoc re-reads the engine's current browser document on every access.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using mshtml;
using ME.Editor.Dialog;
using FentaNex.FileFormat.Html;

namespace ME.Editor
{
    public class IEditImpl
    {
        public WebEngine Engine { get; }

        public Cursor Cursor { get { return Cursors.WaitCursor; } set { } }
        public IHTMLDocument2 AxDoc { get { return Engine.Browser.AxDoc; } }

        // - - -  constructor and main meth - - -
        public IEditImpl(WebEngine engine)
        {
            this.Engine = engine;
        }

        public void SetBoldStatus(bool bBold)
        {
            Engine.UndoSimple(() => AxDoc.SetBoldStatus_OfSelectedText(bBold));
        }
        public void InvertItalicStatus()
        {
            Engine.UndoSimple(() => AxDoc.InvertItalicStatus_OfSelectedText());
        }
        public void SetParagraphAlignment(string strMode)
        {
            Paragraph.SetAlignment(Engine, strMode);
        }
        public static void SetTextStyle(WebEngine engine)
        {
            // Applies the Normal text style with a null second argument, and needs no instance
            // because it takes the engine directly.
            TextStyle.SetStyle(ME.Calrora.ETextStyleType.Normal, null, engine);
        }
        public void PismoFormat()
        {
            Engine.UndoSelection(() =>
            {
                // Passing true lets a bare caret expand to the surrounding word, so the font
                // dialog still gets elements when nothing is highlighted.
                IEnumerable<IHTMLElement> c = Engine.Selection.SelectedElements(true);
                ME.Editor.Dialog.Font.MenuFontFormat(c, Engine);
            });
        }
    }
}
