/*
 * Saves the current selection of an MSHTML document when constructed and puts it back when
 * disposed. Code that would change the selection can therefore run inside a using block.
 */
using System;
using FentaNex.FileFormat.Html;
using mshtml;

namespace ME.EShop
{
    public class Selector: IDisposable
    {
        IMarkupPointer2 Begin { get; }

        IMarkupPointer2 End { get; }

        IHTMLControlRange ControlRange { get; }







        /// <summary>
        /// Captures the control range and, for a text selection, a pair of markup pointers around
        /// it. Left gravity at the start and right gravity at the end keep content inserted at
        /// either edge inside the restored range.
        /// </summary>
        public Selector(IHTMLDocument2 axDoc, bool bExpandToWord)
        {
            try
            {
                IHTMLTxtRange rangeText = axDoc.SelectedTxtRange(bExpandToWord);
                ControlRange = axDoc.selection.CreateControlRange();
                if (rangeText != null)
                {
                    Begin = axDoc.CreateMarkupPointer_GravityLeft();
                    End = axDoc.CreateMarkupPointer_GravityRight();
                    rangeText.MovePointersToRange(Begin, End);
                }
            }
            catch
            {
                // Any failure while capturing leaves the text pointers null, so only a control
                // range, if one was obtained, can be restored.
                Begin = null;
                End = null;
            }
        }

        public void Dispose()
        {
            SetBack();
        }

        /// <summary>
        /// A control range takes priority over the text pointers. Errors during restore are
        /// ignored, so disposing never throws from here.
        /// </summary>
        private void SetBack()
        {
            if (ControlRange != null)
            {
                try
                {
                    ControlRange.select();
                }
                catch (Exception)
                {
                }
            }
            else if (Begin != null)
            {
                try
                {
                    IHTMLTxtRange range = Begin.CreateTxtRangeTo(End);
                    if (range != null)
                        range.select();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
