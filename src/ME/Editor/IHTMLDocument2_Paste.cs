using mshtml;

namespace ME.Editor
{
    /// <summary>
    /// Pasting HTML into the edited page.
    /// </summary>
    public static class IHTMLDocument2_Paste
    {
        /// <summary>
        /// Pastes the markup at the caret, replacing the selected text if there is any.
        /// </summary>
        public static void PasteHTMLAtCaretPosition(this IHTMLDocument2 doc, string strHTML)
        {
            (doc.selection.createRange() as IHTMLTxtRange)?.pasteHTML(strHTML);
        }
    }
}
