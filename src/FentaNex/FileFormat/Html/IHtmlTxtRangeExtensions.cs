using mshtml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html
{
    public static class IHtmlTxtRangeExtensions
    {
        /// <summary>
        /// Vrací element, kliknutím na který je smysluplné používat daný range, protože
        /// vyznačuje prostor, který bude nějak ovlivňován.
        /// Pokud je to prostor přes více elementů, pak vrací jeden z a tomto prostoru
        /// přítomných elementů.
        /// Používá se pro styling, pokud patří komponentě, pak se pro editaci ignoruje.
        /// </summary>
        /// <param name="txtRange"></param>
        /// <returns></returns>
        public static IHTMLElement GetClickedElement(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            // Both pointers come from separate calls that build a fresh pair each time.
            IMarkupPointer2 pStart = txtRange.CreateMarkupAtBegin(axDoc);
            IMarkupPointer2 pEnd = txtRange.CreateMarkupAtEnd(axDoc);
            if (pStart != null && pEnd != null)
            {
                // Gravity is set so the pointers hold their places next to content while they walk
                // inward from the two ends.
                pStart.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Right);
                pEnd.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Left);

                IHTMLElement elemForward;
                do
                {
                    // Skips leading whitespace text; stops at the first element boundary or text
                    // that begins with a non-space character.
                    MovingData data = pStart.RightMove();
                    elemForward = data.Element;
                    if (data.Element != null || (data.Text.IsNotEmpty() && !data.Text[0].IsWhiteSpace()))
                        break;
                }
                while (pStart.IsLeftOf(pEnd));


                IHTMLElement elemBackward;
                do
                {
                    MovingData data = pEnd.LeftMove();
                    elemBackward = data.Element;
                    if (data.Element != null || (data.Text.IsNotEmpty() && !data.Text[0].IsWhiteSpace()))
                        break;
                }
                while (pStart.IsLeftOf(pEnd));

                // When only one end reaches an element, that element is returned; when both do, it
                // is returned only if they are the same element, otherwise null.
                if (elemForward != null && elemBackward == null)
                    return elemForward;

                if (elemForward == null && elemBackward != null)
                    return elemBackward;

                if (elemForward != null && elemBackward != null)
                {
                    if (elemForward.sourceIndex == elemBackward.sourceIndex)
                        return elemForward;
                }
            }
            return null;
        }


        public static void MoveCaretAtBegin(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 ptrStart = txtRange.CreateMarkupAtBegin(axDoc);
            ptrStart.MoveCaretToMe(true);
        }





        public static void Select(this IHTMLTxtRange txtRange)
        {
            if (txtRange != null)
                txtRange.select();
        }



        /// <summary>
        /// Creates a new start and end pointer pair for the range; the start has left gravity and
        /// the end right gravity.
        /// </summary>
        public static IMarkupPointer2[] GetMarkupPointers(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            // každý range ukazuje na nejobsáhlejší jednotlivý element uvnitř. Proto musíme projít všechny elementy,
            // které v rámci ramgu jsou - od prvního k poslednímu.
            IMarkupPointer2 pMarkupStart = axDoc?.CreateMarkupPointer_GravityLeft();
            IMarkupPointer2 pMarkupEnd = axDoc?.CreateMarkupPointer_GravityRight();

            axDoc?.AsMarkupServices()?.MovePointersToRange(
                txtRange,
                pMarkupStart,
                pMarkupEnd);


            return new IMarkupPointer2[] { pMarkupStart, pMarkupEnd };
        }

        public static IMarkupPointer2 CreateMarkupAtBegin(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            // Each call builds a new pointer pair and uses only one of its two pointers.
            return txtRange?.GetMarkupPointers(axDoc)[0];
        }

        public static IMarkupPointer2 CreateMarkupAtEnd(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            return txtRange.GetMarkupPointers(axDoc)[1];
        }




        public static void RemoveContent(this IHTMLTxtRange range, IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 pMarkupStart = range.CreateMarkupAtBegin(axDoc);
            IMarkupPointer2 pMarkupEnd = range.CreateMarkupAtEnd(axDoc);
            pMarkupStart.RemoveAllTo(pMarkupEnd);
        }


        public static IEnumerable<IHTMLElement> GetElementsFromRange(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 pMarkupStart = txtRange?.CreateMarkupAtBegin(axDoc);
            IMarkupPointer2 pMarkupEnd = txtRange?.CreateMarkupAtEnd(axDoc);

            return pMarkupStart?.GetElementsBetween(pMarkupEnd);
        }



        public static IHTMLElement GetCommonParent(this IHTMLTxtRange range)
        {
            IHTMLElement elem = range.parentElement();
            
            IHTMLTxtRange rangeParent = range.duplicate();
            rangeParent.moveToElementText(elem);

            // Climbs ancestors until the parent's text range fully contains the given range.
            while (range.BeginsBeforeBeginOf(rangeParent) || range.EndsAfterEndOf(rangeParent))
            {
                Debug.Assert(elem.parentElement != null);
                Debug.Assert(!elem.tagName.EqualsNoCase("body"));
                elem = elem.parentElement;
                rangeParent.moveToElementText(elem);
            }

            return elem;
        }


        public static bool BeginsBeforeBeginOf(this IHTMLTxtRange rangeA, IHTMLTxtRange rangeB)
        {
            return rangeA.compareEndPoints("StartToStart", rangeB) < 0;
        }


        public static bool EndsAfterEndOf(this IHTMLTxtRange rangeA, IHTMLTxtRange rangeB)
        {
            return rangeA.compareEndPoints("EndToEnd", rangeB) > 0;
        }




        /// <summary>
        /// Metoda na danou pozici caretu vždy nastaví pohled na slovo v kterém je.
        /// Aktuálně nastavené markupPointery ignoruje a používá svůj vlastní caret markup pointer.
        /// Proto lze metodu používat pro nastavení výhradně pro celé slovo.
        /// </summary>
        /// <param name="txtRange"></param>
        /// <param name="axDoc"></param>
        /// <returns></returns>
        public static void ExpandToWord(this IHTMLTxtRange txtRange, IHTMLDocument2 axDoc)
        {
            // The range is first collapsed to the caret, so the range's own start and end are
            // ignored.
            IMarkupPointer2 pCaret = axDoc.CaretMarkupPointer();
            if (txtRange.MoveRangeToPointers(pCaret, pCaret))
            {
                txtRange.expand("word");

                if (txtRange.text.IsNotEmpty())
                {
                    IMarkupPointer2 pStart = axDoc.CreateMarkupPointer_GravityRight();
                    IMarkupPointer2 pEnd = axDoc.CreateMarkupPointer_GravityLeft();
                    txtRange.MovePointersToRange(pStart, pEnd);

                    // Moves the start right past tags until it reaches text, so the word range
                    // does not begin with markup.
                    while (pStart.IsLeftOf(pEnd))
                    {
                        MovingData dataExperimental = pStart.RightNotMove();
                        if (dataExperimental.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
                            break;
                        pStart.RightMove();                           
                    }


                    // Moves the end left past tags and trailing whitespace so the range ends on
                    // the last non-space character of the word.
                    while (pStart.IsLeftOf(pEnd))
                    {
                        MovingData dataExperimental = pEnd.LeftNotMove();
                        if (dataExperimental.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text
                            && (dataExperimental.Text.IsEmpty() || !Char.IsWhiteSpace(dataExperimental.Text[0])))
                            break;
                        pEnd.LeftMove();
                    }


                    txtRange.MoveRangeToPointers(pStart, pEnd);
                }
            }
        }


        /// <summary>
        /// Metoda odpovídá metodě IMarkupServices.MovePointersToRange.
        /// Nastaví markup pointery na začátek a konec daného IHTMLTxtRange.
        /// </summary>
        public static void MovePointersToRange(this IHTMLTxtRange txtRange, IMarkupPointer2 pStart, IMarkupPointer2 pEnd)
        {
            IMarkupServices axM = pStart.Document().AsMarkupServices();
            axM.MovePointersToRange(txtRange, pStart, pEnd);
        }




        /// <summary>
        /// Vrací seznam elementů ve všech celých elementech nebo jen v podsekci selektovanéh textu
        /// v prohlížeči MS.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<IHTMLElement> GetElements(this IHTMLTxtRange txtRange, bool bExpandToWord, IHTMLDocument2 axDoc)
        {
            // při focusu myší vrací někdy null
            if (txtRange == null)
                return new IHTMLElement[0];

            List<IHTMLElement> arrElems = txtRange?.GetElementsFromRange(axDoc)?.ToList() ?? new List<IHTMLElement>();
            
            // pokud je prázdný element a je potřeba jej rozšířit na slovo, pak zkusím caret posunout doprava o jeden znak.
            // Pokud je to text, pak zkusím element najít.
            if (arrElems.Count == 0 & bExpandToWord)
            {
                IMarkupPointer2 ptr = txtRange.CreateMarkupAtEnd(axDoc);
                IMarkupPointer2 caret = ptr.Clone();
                int nLast = -1;
                while (ptr.IsApproxTo(caret))
                {
                    MovingData data = caret.RightMove();
                    int n = caret.Position();
                    // A position that did not change means the pointer reached the document end,
                    // which ends the loop.
                    if (n == nLast)
                        break;
                    nLast = n;

                    if (data.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
                    {
                        // Found text to the right: the range is put on it and widened to the whole
                        // word before the elements are collected.
                        txtRange.MoveRangeToPointers(ptr, caret);
                        txtRange.ExpandToWord(axDoc);
                        return txtRange.GetElementsFromRange(axDoc).UniqueSorted();
                    }
                }
            }

            return arrElems.UniqueSorted().ToList();
        }
    }
}
