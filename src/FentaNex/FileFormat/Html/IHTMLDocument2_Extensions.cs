/*
 * Extensions on an MSHTML document for the caret, markup pointers, text ranges and inline
 * bold/italic editing. CaretMarkupPointer underlies most caret helpers and returns null when the
 * caret is hidden or mispositioned. Editing runs SelectedTxtRange, then PrepareForEdit, then
 * PrepareElementForEditInner: the selection becomes begin/end markup pointers and the covered
 * content is split into whole child elements plus new spans around loose text. The bold and italic
 * methods then write CSS onto those elements and normalize the editable containers.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using mshtml;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html
{
    public static class IHTMLDocument2_Extensions
    {
        public static IDisplayPointer CreateDisplayPointer(this IDisplayServices displayServices)
        {
            // Turns the COM out parameter into a return value. GetCaret below follows the same
            // pattern.
            IDisplayPointer poPointer;
            displayServices.CreateDisplayPointer(out poPointer);
            return poPointer;
        }
        public static IHTMLCaret GetCaret(this IDisplayServices displayServices)
        {
            IHTMLCaret ppCaret;
            displayServices.GetCaret(out ppCaret);
            return ppCaret;
        }
        public static String Title(this IHTMLDocument2 doc)
        {
            // Scans document.all in source order and takes the first title element. The result is
            // null if there is none, otherwise its trimmed inner text.
            IHTMLElement title = doc.Elements().FirstOrDefault(a => a.IsTagName("title"));
            if (title == null)
                return null;
            return title.innerText?.TrimSafe();
        }
        public static void InvertItalicStatus_OfSelectedText(this IHTMLDocument2 axDoc)
        {
            var arrEditElems = axDoc.PrepareForEdit();

            if (!arrEditElems.Any()) return;

            IHTMLElement elem = arrEditElems.First();

            // Only the first prepared element's computed font-style decides the toggle. For
            // example, with an italic first element and a normal second one, both end up "normal".
            String strFontStyle = elem.GetCurrentCssProperty(ECssPropertyType.FontStyle);
            switch (strFontStyle.ToLowerSafe())
            {
                case "italic":
                case "oblique":
                    arrEditElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontStyle, "normal");
                    break;
                default:
                    // Any other value, including null or "normal", makes every element and its
                    // children italic.
                    arrEditElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontStyle, "italic");
                    break;
            }
        }
        public static void SetBoldStatus_OfSelectedText(this IHTMLDocument2 axDoc, Boolean bBold)
        {
            IHTMLElement[] arrEditElems = axDoc.PrepareForEdit().ToArray();

            if (!arrEditElems.Any()) return;

            // Bold first rewrites the tags (MakeElemsBold), then also forces font-weight bold on
            // every element and its children.
            if (bBold)
            {
                MakeElemsBold(arrEditElems);
                arrEditElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontWeight, "bold");                
            }
            else
                MakeElemsNotBold(arrEditElems);
        }
        /// <summary>
        /// Returns the first element for which StartsWithText is true, or null when none qualifies.
        /// </summary>
        static IHTMLElement FirstHavingText(IHTMLElement[] arrEditElems)
        {
            foreach (var elem in arrEditElems)
                if (elem.StartsWithText())
                    return elem;
            return null;

        }
        /// <summary>
        /// Child nodes are checked in order. Whitespace-only text is skipped, a non-blank text node
        /// means true, and an element child reached first means false. For example,
        /// "&lt;b&gt;x&lt;/b&gt;y" gives false.
        /// </summary>
        static Boolean StartsWithText(this IHTMLElement elem)
        {
            foreach (var child in elem.ChildNodes())
            {
                var textNode = child as IHTMLDOMTextNode;
                if (textNode != null && textNode.data.IsNotEmptyTrim())
                    return true;
                if (child as IHTMLElement != null)
                    return false;
            }
            return false;
        }
        static void MakeElemsBold(IHTMLElement[] arrEditElems)
        {
            IHTMLElement[] elems = arrEditElems.AllKidsAndSelf();
            // The containers are collected before the loop, while the edited elements are still in
            // the tree. Normalization is skipped when the result is null.
            IHTMLElement[] containers = IHtmlElementListExtensions.GetContentEditableContainers(arrEditElems);
            foreach (var elem in elems)
                MakeElemBold(elem);

            if (containers == null) return;

            IHtmlElementListExtensions.NormalizeKidsAfterEdit(containers);
        }
        /// <summary>
        /// A strong element loses its own inline font-weight. If it is nested in another strong, it
        /// becomes a span when MaStyleAtribut is true, otherwise it is unwrapped. A span inside a
        /// strong or bold parent drops font-weight and is unwrapped if no style remains. Every
        /// other element gets inline font-weight bold.
        /// </summary>
        static void MakeElemBold(IHTMLElement elem)
        {
            IHTMLElement parent = elem.parentElement;
            if (elem.IsTagName("strong"))
            {
                elem.RemoveExactCssProperty(ECssPropertyType.FontWeight);
                if (parent != null && parent.IsTagName("strong") )
                {
                    if (elem.MaStyleAtribut())
                        elem.ChangeElementType("span");
                    else
                        elem.RemoveJustMe();
                }
            }
            else
            {
                if (elem.IsTagName("span"))
                {
                    if (parent != null && (parent.IsTagName("strong") || parent.IsBold()))
                    {
                        elem.RemoveExactCssProperty(ECssPropertyType.FontWeight);
                        if (!elem.MaStyleAtribut())
                            elem.RemoveJustMe();
                        return;
                    }
                }
                elem.SetCssProperty(ECssPropertyType.FontWeight, "bold");
            }
        }
        static void MakeElemsNotBold(IHTMLElement[] arrEditElems)
        {
            IHTMLElement[] elems = arrEditElems.AllKidsAndSelf();
            var containers = arrEditElems.GetContentEditableContainers();
            foreach (var elem in elems)
                MakeElemNotBold(elem);

            // Unlike MakeElemsBold, the containers are normalized with no null check.
            IHtmlElementListExtensions.NormalizeKidsAfterEdit(containers);

        }
        static void MakeElemNotBold(IHTMLElement elem)
        {
            if (elem.IsTagName("strong"))
            {
                // A strong tag would still render bold, so it is first replaced by a span. The
                // returned replacement is what receives font-weight normal.
                elem = elem.ChangeElementType("span");
                elem.SetCssProperty(ECssPropertyType.FontWeight, "normal");
            }
            else
                elem.SetCssProperty(ECssPropertyType.FontWeight,"normal");
        }
        public static String OuterHTML(this IHTMLDocument2 axDoc)
        {
            IHTMLElement elem = axDoc.DocumentElement();
            // The result is null when the document exposes no IHTMLDocument3 documentElement.
            return elem != null ? elem.outerHTML : null;
        }
        public static IDisplayServices AsDisplayServices(this IHTMLDocument2 axDoc)
        {
            return axDoc as IDisplayServices;
        }

        public static IHTMLAnchorElement CreateAnchor(this IHTMLDocument2 axDoc)
        {
            return axDoc.createElement("a") as IHTMLAnchorElement;
        }

        public static Boolean IsCaretInEditableElement(this IHTMLDocument2 axDoc)
        {
            // The result is false when the document is null, or when no caret markup pointer is
            // available.
            return axDoc?.CaretMarkupPointer()?.IsEditable() ?? false;
        }
        public static IHTMLElement GetElementUnderCaret(this IHTMLDocument2 axDoc)
        {
            // Uses the element that contains the caret's markup position, whereas
            // GetElementAtCaret hit-tests the caret's screen point.
            IMarkupPointer2 markup = axDoc.CaretMarkupPointer();

            return markup.ParentElement();
        }
        public static IHTMLElement GetElementAtCaret(this IHTMLDocument2 axDoc)
        {
            IHTMLCaret caret = axDoc.AsDisplayServices().GetCaret();
            Int32 nVis;
            caret.IsVisible(out nVis);

            if (nVis != 0)
            {
                tagPOINT pointCaret;
                // Flag 1 asks for translated coordinates, which elementFromPoint then hit-tests. A
                // hidden caret yields null.
                caret.GetLocation(out pointCaret, 1);
                return axDoc.elementFromPoint(pointCaret.x, pointCaret.y);
            }
            else
                return null;
        }

        public static void NormalizeDOM(this IHTMLDocument2 axDoc, Boolean bOnlyEditables)
        {
            // When true, each element matched by TopEditableElements is normalized. Otherwise only
            // the body is, and nothing happens when there is no body.
            if (bOnlyEditables)
            {
                foreach (var elem in axDoc.TopEditableElements())
                    elem.NormalizeDOM();
            }
            else
            {
                IHTMLElement body = axDoc.body;
                if (body == null)
                    return;
                body.NormalizeDOM();
            }
        }

        public static IHTMLDOMNode CreateTextNode(this IHTMLDocument2 axDoc, String strText)
        {
            // createTextNode lives on IHTMLDocument3, not IHTMLDocument2.
            IHTMLDocument3 doc3 = axDoc as IHTMLDocument3;
            return doc3.createTextNode(strText);
        }
        public static void OdstranEditovaciZadrhele(this IHTMLDocument2 axDoc)
        {
            // Every descendant of the body whose contentEditable attribute equals "true" (ignoring
            // case) gets the element-level OdstranEditovaciZadrhele call.
            foreach (IHTMLElement child in axDoc.body.AllKids())
            {
                String strContentEditable = child.GetAttribute("contentEditable");
                if (strContentEditable.EqualsNoCase("true"))
                    child.OdstranEditovaciZadrhele();
            }
        }
        public static IHTMLElement DocumentElement(this IHTMLDocument2 axDoc) { return (axDoc as IHTMLDocument3)?.documentElement; }
        public static IHTMLBodyElement Body(this IHTMLDocument2 axDoc)
        {
            return axDoc.body as IHTMLBodyElement;
        }
        public static IEnumerable<IHTMLElement> Elements(this IHTMLDocument2 axDoc)
        {
            // Lazy enumeration over document.all, so elements come in source order.
            foreach (IHTMLElement elem in axDoc.all)
                yield return elem;
        }
        public static IEnumerable<IHTMLElement> TopEditableElements(this IHTMLDocument2 axDoc)
        {
            // This filters every element of document.all by IsEditableContent.
            return axDoc.Elements().Where(a => a.IsEditableContent());
        }
        public static IHTMLElement GetElementBySourceIndex(this IHTMLDocument2 axDoc, int nIndex)
        {
            IHTMLElementCollection elems = axDoc.all;
            // The number is passed as both the name and the index argument of item. The `as` cast
            // returns null for non-element results.
            return elems.item(nIndex, nIndex) as IHTMLElement;
        }
        public static IHTMLElement FirstEditableElement(this IHTMLDocument2 axDoc)
        {
            // Gives null when no element is editable.
            return axDoc.Elements().FirstOrDefault(a => a.IsEditable());
        }
        public static mshtml.IHTMLTxtRange CreateTxtRange(this mshtml.IHTMLDocument2 axDoc)
        {
            var body = axDoc.body as mshtml.IHTMLBodyElement;
            // The result is null when the body is not an IHTMLBodyElement, because the range is
            // created from the body.
            if (body == null)
                return null;
            IHTMLTxtRange range = body.createTextRange();
            return range;
        }
        public static IHTMLTxtRange GetTxtRangeAtCaretPosition(this IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 ptLeft = axDoc.CaretMarkupPointer();
            if (ptLeft == null)
                return null;
            // Both pointers mark the caret point. The left one has left gravity and the clone has
            // right gravity, so content inserted there falls between them.
            ptLeft.SetGravityLeft();
            IMarkupPointer2 ptRight = ptLeft.Clone().SetGravityRight();
            return ptLeft.CreateTxtRangeTo(ptRight);

        }

        public static IHTMLTxtRange SelectedTxtRange(this IHTMLDocument2 axDoc, Boolean bExpandToWord = false)
        {
            IHTMLSelectionObject selObj = axDoc.selection;
            if (selObj == null)
                return null;
            // The fallback order is: the selection's range, then a collapsed range built at the
            // caret, then null if the caret is unavailable or the range cannot be moved to the
            // pointers.
            IHTMLTxtRange range = selObj.CreateTextRange();
            if (range == null)
            {
                IMarkupPointer2 ptLeft = axDoc.CaretMarkupPointer();
                if (ptLeft == null)
                    return null;
                ptLeft.SetGravityLeft();
                IMarkupPointer2 ptRight = ptLeft.Clone().SetGravityRight();
                range = axDoc.CreateTxtRange();
                if (!range.MoveRangeToPointers(ptLeft, ptRight))
                    range = null;
            }
            // A range with no text is collapsed onto the caret and, when requested, widened to the
            // surrounding word. This lets a caret inside a word act as a selection of that word.
            if (range != null && range.text.IsEmpty())
            {
                IMarkupPointer2 markup = axDoc.CaretMarkupPointer();
                range.MoveRangeToPointers(markup, markup);
                if (bExpandToWord)
                    range.ExpandToWord(axDoc);
            }
            return range;
        }
        public static IHTMLElement GetClickedElemFromRange(this IHTMLDocument2 axDoc)
        {
            IHTMLTxtRange range = axDoc.SelectedTxtRange();
            if (range == null)
                return null;
            return range.GetClickedElement(axDoc);
        }
        public static IMarkupPointer2 CaretMarkupPointer(this IHTMLDocument2 axDoc)
        {
            IHTMLCaret caret = axDoc.AsDisplayServices().GetCaret();
            tagPOINT pt;
            caret.GetLocation(out pt, 0);
            // Two position checks apply. The untranslated location is rejected when both
            // coordinates are negative, and the translated one when both are at most zero or when
            // reading it throws. For example, (0,15) passes while (0,0) gives null.
            if (pt.x < 0 && pt.y < 0) return null;
            Boolean bVisible = caret.IsVisible();
            if (!bVisible) return null;
            try
            {
                caret.GetLocation(out pt, 1);
                if (pt.x <= 0 && pt.y <= 0) return null;
            }
            catch (Exception)
            {
                return null;
            }
            // A fresh pointer is created and moved to the caret, so each call returns an
            // independent pointer.
            IMarkupPointer2 caretPointerPos = axDoc.CreateMarkupPointer();
            caret.MoveMarkupPointerToCaret(caretPointerPos);
            return caretPointerPos;
        }
        public static IMarkupPointer2 CreateMarkupPointer(this IHTMLDocument2 axDoc)
        {
            IMarkupPointer pointer;
            axDoc.AsMarkupServices().CreateMarkupPointer(out pointer);
            return pointer as IMarkupPointer2;
        }
        public static IMarkupPointer2 CreateMarkupPointer_GravityLeft(this IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 p = axDoc.CreateMarkupPointer();
            p.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Left);
            return p;
        }
        public static IMarkupPointer2 CreateMarkupPointer_GravityRight(this IHTMLDocument2 axDoc)
        {
            IMarkupPointer2 p = axDoc.CreateMarkupPointer();
            p.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Right);
            return p;
        }
        
        public static IMarkupServices AsMarkupServices(this IHTMLDocument2 axDoc)
        {
            IMarkupServices markupService = axDoc as IMarkupServices;
            // It throws rather than returning null, so pointer-creating callers such as
            // CreateMarkupPointer need no null check.
            if (markupService == null)
                throw new ArgumentException();
            return markupService;
        }
        /// <summary>
        /// Metoda dostává označený text. Pokud tam je nějaký elementy obsaženy nebo text přes více elementů, tak se to oddělí, takže stávající elementy s označeným
        /// textem končí na označeném textů nebo začínají označeným textem a ostatní je rozdělí - nově vzniklé elementy jsou jejich kopie. Metoda potom vrací elementy,
        /// které obsahují označený text. Pokud je nějaký element obsažen v jiném elementu, který je pak vrácen, tak se nevrátí
        /// </summary>
        public static IEnumerable<mshtml.IHTMLElement> PrepareForEdit(this IHTMLDocument2 axDoc)
        {
            // Passing true widens an empty selection to the word at the caret before splitting.
            IHTMLTxtRange range = axDoc.SelectedTxtRange(true);
            if (range == null)
                return Enumerable.Empty<IHTMLElement>();

            IMarkupPointer2 markupBegin = range.CreateMarkupAtBegin(axDoc);

            IMarkupPointer2 markupEnd = range.CreateMarkupAtEnd(axDoc);

            // Splitting starts from the range's parent element and recurses into its children from
            // there.
            IHTMLElement parent = range.parentElement();

            IHTMLElement[] resultElems = axDoc.PrepareElementForEditInner(parent, markupBegin, markupEnd);

            resultElems.Dump("PrepareForEdit");
            // The selection is reset around the returned elements, because splitting inserted new
            // spans into the tree.
            resultElems.SetSelectionAround();
            return resultElems;
        }
        /// <summary>
        /// markupSpanBegin is a cursor marking how far content has been handled, starting at the
        /// selection begin. For example, in &lt;p&gt;ab&lt;b&gt;cd&lt;/b&gt;ef&lt;/p&gt; with
        /// "bcde" selected, a span wraps "b", the fully covered &lt;b&gt; is added whole, and a
        /// span wraps "e".
        /// </summary>
        static IHTMLElement[] PrepareElementForEditInner(this IHTMLDocument2 axDoc, IHTMLElement parent, IMarkupPointer2 markupBeginSel, IMarkupPointer2 markupEndSel)
        {
            var resultsElems = new List<IHTMLElement>();
            IMarkupPointer2 markupParentBegin = parent.CreateMarkupPointerBeforeBegin();
            IMarkupPointer2 markupParentEnd = parent.CreateMarkupPointerAfterEnd();

            IMarkupPointer2 markupSpanBegin = axDoc.CreateMarkupPointer();
            markupSpanBegin.MoveToPointer(markupBeginSel);

            // When the selection covers the whole parent, its ElementsToEdit are taken and the
            // cursor jumps past the parent, so no loose text is wrapped.
            if (markupBeginSel.IsLeftOfOrApproxTo(markupParentBegin) && markupEndSel.IsRightOfOrApproxTo(markupParentEnd))
            {
                foreach (var editElem in parent.ElementsToEdit())
                    resultsElems.Add(editElem);
                markupSpanBegin = markupParentEnd;
            }
            IHTMLElementCollection kidsParent = parent.children as IHTMLElementCollection;
            foreach (var child in parent.Children())
            {
                // Children lying entirely outside the selection are skipped and do not move the
                // cursor.
                if (!child.OverlapsApprox(markupBeginSel, markupEndSel))
                    continue;
                IMarkupPointer2 markupChildBegin = child.CreateMarkupPointerBeforeBegin();
                IMarkupPointer2 markupChildEnd = child.CreateMarkupPointerAfterEnd();

                //Potřebuji prověřit nějaké texty, kterere jsou overlaped.
                if (markupSpanBegin.IsLeftOf(child) && markupParentBegin.IsLeftOf(child))
                {
                    // Loose text before the child is wrapped from the later of cursor and parent
                    // start to the earlier of selection end and child start, which keeps the span
                    // inside both the parent and the selection.
                    IMarkupPointer2 markupSpanBegin_ = markupSpanBegin.MostRight(markupParentBegin);
                    IMarkupPointer2 markupSpanEnd_ = markupEndSel.MostLeft(markupChildBegin);
                    IHTMLElement spanText = markupSpanBegin_.CreateSpanAround(markupSpanEnd_);
                    if (spanText != null)
                        resultsElems.Add(spanText);
                    markupSpanBegin.MoveToPointer(markupSpanEnd_);
                }
                // A child that starts before the selection or ends after it is only partly
                // covered, so it is split recursively with the same selection pointers.
                if (markupChildBegin.IsLeftOf(markupBeginSel) || markupEndSel.IsLeftOf(markupChildEnd))
                {
                    //Pokud vybrany region obsahuje child nebo jeho cast, je potřeba vygenerovat předpřipravený element pro editaci.
                    foreach (var editElem in axDoc.PrepareElementForEditInner(child, markupBeginSel, markupEndSel))
                        resultsElems.Add(editElem);
                }
                else
                {
                    //Pokud to child nepokrývá, tak ho přidam celého bez další přípravy.
                    resultsElems.Add(child);
                }

                // The cursor moves past the child, so text after it is measured from its end.
                markupSpanBegin.MoveToPointer(markupChildEnd);
            }
            // Trailing text after the last overlapping child is wrapped up to the earlier of
            // selection end and parent end.
            if (markupSpanBegin.IsLeftOf(markupEndSel) && markupSpanBegin.IsLeftOf(markupParentEnd))
            {
                IMarkupPointer2 markupSpanBegin_ = markupSpanBegin.MostRight(markupParentBegin);
                IMarkupPointer2 markupSpanEnd_ = markupEndSel.MostLeft(markupParentEnd);
                IHTMLElement spanText = markupSpanBegin_.CreateSpanAround(markupSpanEnd_);
                spanText.Dump("PrepareElementForEditInner - SPAN");
                if (spanText != null)
                    resultsElems.Add(spanText);
            }
            // The result is sorted by document position and deduplicated by sourceIndex, which
            // also removes repeats from recursion.
            return resultsElems.GetSortAscUnique(a => a.sourceIndex).ToArray();


        }

    }
}
