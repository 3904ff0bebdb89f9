/*
 * Caret helpers that wrap COM out parameters and move the caret via a display pointer. The pointer
 * comes from the target's document display services, is positioned on the markup or element, and
 * the caret is then moved to it and shown.
 */
using mshtml;
using System;

namespace FentaNex.FileFormat.Html
{
	public static class IHTMLCaretExtensions
	{
		public static Boolean IsVisible(this IHTMLCaret caret)
		{
			int pfVisible;
			caret.IsVisible(out pfVisible);
			// The COM call reports visibility as an integer, so any nonzero value means visible.
			return pfVisible != 0;
		}
        public static void MoveToMarkup(this IHTMLCaret caret, IMarkupPointer2 markup)
        {
            try
            {
                // Display pointers are created from the display services of the document that owns
                // the markup pointer.
                IDisplayPointer displayPointer = markup.Document().AsDisplayServices().CreateDisplayPointer();
                displayPointer.MoveToMarkupPointer(markup, null);
                // A value of 1 asks MSHTML to scroll the caret into view. Errors from any step are
                // rethrown unchanged.
                caret.MoveCaretToPointer(displayPointer, 1, _CARET_DIRECTION.CARET_DIRECTION_FORWARD);
                caret.Show(1);
            }
            catch (Exception)
           {
                throw;
           }
		}

        public static void MoveCaretToElement(this IHTMLCaret caret, IHTMLElement elem)
        {
            try
            {
                IDisplayPointer displayPointer = elem.Document().AsDisplayServices().CreateDisplayPointer();
                tagPOINT point = new tagPOINT() { x = 0, y = 0 };
                UInt32 nIdx;
                // Point (0,0) in content coordinates relative to elem places the pointer at the
                // element's top-left content position.
                displayPointer.moveToPoint(point, _COORD_SYSTEM.COORD_SYSTEM_CONTENT, elem, 0, out nIdx);
                caret.MoveCaretToPointer(displayPointer, 1, _CARET_DIRECTION.CARET_DIRECTION_SAME);
                // Any exception in this method is swallowed, so a failed move leaves the caret
                // where it was with no error reported.
                caret.Show(1);
            }
            catch
            {
            }
        }
    }
}
