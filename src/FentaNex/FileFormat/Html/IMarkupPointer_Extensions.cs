/*
 * Extension methods over the MSHTML markup pointer interfaces that read what lies beside a
 * pointer, move it, compare positions and edit the document at it. Most reads and moves go through
 * MovingData, which is built from a pointer, given a character count and run Left or Right. The
 * NotMove helpers set its Move field to 0, and they are the ones used where only a look is wanted.
 * GetMarkupPosition turns the left-hand context into a MarkupPosition, from the other part of this
 * partial class, which InsertNodes and the other insert helpers then use. Deletions go through
 * IMarkupServices.remove between two pointers, followed by a caret move.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using mshtml;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using __mshtml = mshtml;
namespace FentaNex.FileFormat.Html
{
    public static partial class IMarkupPointer_Extensions
    {
        /// <summary>
        /// This is the character limit passed by the helpers that step or peek a whole context at a
        /// time.
        /// </summary>
        const int MOVING_MAX = 100000;
        /// <summary>
        /// When this is false, Dump returns before touching the pointer.
        /// </summary>
        public static bool bDoDump = false;


        /// <summary>
        /// One character left of the pointer is deleted at a time while that character is HTML
        /// whitespace. If whitespace is seen but its removal reports failure, the method throws.
        /// The result tells whether anything was removed.
        /// </summary>
        public static bool RemoveWhiteSpacesToLeft(this IMarkupPointer2 markup)
        {
            bool bDone = false;
            while (markup.CharOnLeft().IsWhiteSpaceHtml())
            {
                if (!RemoveLeftChar(markup))
                    throw new Exception("RemoveWhiteSpacesToLeft");
                bDone = true;
            }
            return bDone;
        }

        /// <summary>
        /// This mirrors RemoveWhiteSpacesToLeft on the right side, and RemoveRightChar does each
        /// deletion.
        /// </summary>
        public static bool RemoveWhiteSpacesToRight(this IMarkupPointer2 markup)
        {
            MovingData pkNecoJeNapravo =  markup.RightNotMove(10000);

            bool bDone = false;
            while (markup.CharOnRight().IsWhiteSpaceHtml())
            {
                if (!RemoveRightChar(markup))
                    throw new Exception("RemoveWhiteSpacesToRight");

                bDone = true;
            }
            return bDone;
        }

        public static IEnumerable<IHTMLElement> GetElementsBetween(this IMarkupPointer2 pStart, IMarkupPointer2 pEnd)
        {
            // The set is keyed on sourceIndex, so an element met several times, for example at its
            // begin tag, in its text and at its end tag, is kept once. The result comes from
            // UniqueSorted on that key.
            Mnozina<IHTMLElement> mnozinaElements = new Mnozina<IHTMLElement>(a => a.sourceIndex);

            // The walk uses a copy so that the caller's pStart is not moved.
            IMarkupPointer2 markup = pStart.Clone();

            while (markup.IsLeftOf(pEnd))
            {
                // After a text step, the text's parent element is added. After a tag step, the
                // crossed element is added. Other contexts add nothing, but they still advance the
                // walk.
                MovingData pohyb = markup.RightMoveToNextContext();

                switch (pohyb.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                        IHTMLElement element = markup.ParentElement();
                        if (element != null)
                            mnozinaElements.Add(element);
                        break;
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                        mnozinaElements.Add(pohyb.Element);
                        break;
                    default:
                        break;
                }
            }


            return mnozinaElements.UniqueSorted().ToList();
        }



        /// <summary>
        /// Přesune kurzor (=caret, dalo by se říct) do pozice markupu,
        /// aby text byl editovatelný.
        /// </summary>
        /// <param name="markup"></param>

        public static void MoveCaretToMe(this IMarkupPointer2 markup, bool bScrollToCaretAndShowIt)
        {
            // The caret is fetched in every call, but it is moved to the pointer and shown only
            // when bScrollToCaretAndShowIt is true. Any exception is written to debug output and
            // not rethrown.
            try
            {
                IHTMLCaret caret = markup.Document().AsDisplayServices().GetCaret();

                if (bScrollToCaretAndShowIt)
                {
                    caret.MoveToMarkup(markup);
                    caret.Show(1);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// A null pointer throws ArgumentNullException; otherwise the pointer's owning document is
        /// returned.
        /// </summary>
        public static IHTMLDocument2 Document(this IMarkupPointer2 markup)
        {
            if (markup == null)
                throw new ArgumentNullException("markup");

            __mshtml.IHTMLDocument2 doc;
            markup.OwningDoc(out doc);
            return (IHTMLDocument2)doc;
        }


        /// <summary>
        /// Nalezne textový Node, v rámci kterého je markup umístěn.
        /// POZOR - Nemusím vždy nalézt, protože u numberů je umístěn mezi textem a sibilnkem!
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>
        public static IHTMLDOMNode GetNode(this IMarkupPointer2 markup)
        {
            // The left side is peeked without moving. When the peek reports EnterScope, an end tag
            // lies there and the node is that element's next sibling. ExitScope means a begin tag
            // lies there, and the node is the first child. For text, GetNodeText decides; None
            // gives null; a no-scope element is resolved by looking further left.
            MovingData pKdeJsem = markup.LeftNotMove(10000);


            switch (pKdeJsem.ContextType)
            {
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    return (pKdeJsem.Element as IHTMLDOMNode).NextSyblink();
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                    return (pKdeJsem.Element as IHTMLDOMNode).ChildNodes().FirstOrDefault();
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    return markup.GetNodeText() as IHTMLDOMNode;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    return markup.GetNoneNode();
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    return markup.GetNoScopeNode();
                default:
                    throw new Exception("GetNode()");
            }
        }

        static IHTMLDOMTextNode GetNodeText(this IMarkupPointer2 markup)
        {
            // The text node is found by walking a pointer over the parent's text runs in step with
            // the parent's text nodes in depth order. The last node whose run starts at or before
            // the markup wins. If a run's text differs from its node's data, the method gives up
            // with null.
            IHTMLElement elemParent = markup.ParentElement();
            if (elemParent == null)
                return null;

            elemParent.NormalizeDOM();
            IMarkupPointer2 pPtrElem = elemParent.CreateMarkupPointerBeforeBegin();


            MovingData pohybTextu = pPtrElem.RightMoveToTheBeginOfTheFirstText();
            // If the first text run already starts right of the markup, none of this element's
            // text holds the pointer.
            if (pPtrElem.IsRightOf(markup))
            {   // second check of parent element
                // pokud byl v elementu text, aby při dvojí kontrole nagenerovalo text, který bude sledován
                return null;
            }

            IHTMLDOMTextNode node = elemParent.NextTextNodeDeep();
            if (node == null || pPtrElem == null)
                return null;

            IHTMLDOMTextNode ret = null;
            // Each iteration compares one run with one node. ret holds the latest node whose run
            // starts at or before the markup, and it is returned once a run starts past it.
            for (; pohybTextu != null && node != null; node = (node as IHTMLDOMNode).NextTextNodeDeep())
            {
                if (pohybTextu.Text != node.data)
                    return null;

                if (pPtrElem.IsLeftOfOrEqualTo(markup))
                    ret = node;
                else
                    return ret;
                pohybTextu = pPtrElem.RightMoveToNextText();
            }


            // This fallback is reached when the walk runs out of runs or nodes. It matches the
            // text left of the pointer loosely against the start of the parent's innerText, and if
            // that matches it returns the first child when that child is a text node.
            MovingData pKdeJsem = markup.LeftNotMove(10000);
            if (pKdeJsem.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
            {
                string s = pKdeJsem.Text;
                string partial = elemParent.innerText;
                if (s.IsNotEmpty() && partial.IsNotEmpty())
                {
                    if (TestStart(partial, s))
                    {
                        IHTMLDOMNode nodex = elemParent.ChildNodes().FirstOrDefault();
                        if (nodex is IHTMLDOMTextNode)
                            return (IHTMLDOMTextNode)nodex;
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// This is a loose prefix test: it is true when strMatch begins strText, with non-breaking
        /// spaces counted as plain spaces. For example, "a\xA0b c" starts with "a b". An empty
        /// input on either side, or a match longer than the text, gives false.
        /// </summary>
        private static bool TestStart(string strText, string strMatch)
        {
            if (strText.IsEmpty() || strMatch.IsEmpty())
                return false;

            if (strText.Length < strMatch.Length)
                return false;

            for (int i = 0; i < strMatch.Length; i++)
            {
                char ca = strText[i];
                char cb = strMatch[i];

                if (!MatchLoose(ca, cb))
                    return false;
            }
            return true;
        }

        static bool MatchLoose(char cA, char cB)
        {
            // The non-breaking space U+00A0 is mapped to an ordinary space on both sides before
            // comparing.
            if (cA == '\xA0')
                cA = ' ';

            if (cB == '\xA0')
                cB = ' ';

            if (cA == cB)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A None context has no node, so GetNode returns null there.
        /// </summary>
        private static IHTMLDOMNode GetNoneNode(this IMarkupPointer2 a)
        {
            return null;
        }
        private static IHTMLDOMNode GetNoScopeNode(this IMarkupPointer2 markup)
        {
            // A copy steps left past the no-scope element, and GetNode runs again from that new
            // place.
            IMarkupPointer2 markupPrev = markup.Clone();
            markupPrev.LeftMove(10000);
            return markupPrev.GetNode();
        }

        public static void InsertTextEx(this IMarkupPointer2 markup, string strText)
        {
            IHTMLDOMNode node = markup.GetNode();

            // Inside a text node, the node's data is rebuilt as the text peeked left, then
            // strText, then the text peeked right. For example, a pointer between "ab" and "cd"
            // inserting "X" gives "abXcd". Elsewhere a new text node is inserted at the position
            // instead.
            if (node.IsTextNode())
            {
                IHTMLDOMTextNode textnode = node as IHTMLDOMTextNode;
                MovingData pohybVlevo = markup.LeftNotMove(10000);
                MovingData pohybVpravo = markup.RightNotMove(10000);
                textnode.data = pohybVlevo.Text + strText + pohybVpravo.Text;
            }
            else
            {
                IHTMLDOMNode nodex = markup.Document().CreateTextNode(strText);
                InsertNode(markup, nodex);
            }
        }
        /// <summary>
        /// Vloží do zadané pozice text, kde na pozici je.
        /// POD TÍM RUČNĚ NEPRVOU TÉMĚŘ NIC NEOŠETŘUJI !!!!
        /// </summary>
        /// <param name="markup"></param>
        /// <param name="strText"></param>
        public static void InsertText(this IMarkupPointer2 markup, string strText)
        {
            // This always creates a separate text node, even inside existing text, unlike
            // InsertTextEx.
            IHTMLDOMNode node = markup.Document().CreateTextNode(strText);
            InsertNode(markup, node);
        }

        public static void InsertNode(this IMarkupPointer2 markup, IHTMLDOMNode node)
        {
            InsertNodes(markup, new[] { node });
        }

        public static void InsertElements(this IMarkupPointer2 pPosition, IEnumerable<IHTMLElement> arrElems)
        {
            IEnumerable<IHTMLDOMNode> arrNodes = arrElems.Select(a => a as IHTMLDOMNode);
            pPosition.InsertNodes(arrNodes);
        }

        public static void InsertNodes(this IMarkupPointer2 pPosition, IEnumerable<IHTMLDOMNode> arrNodes)
        {
            // When no position can be built from the left context, nothing is inserted.
            MarkupPosition pos = pPosition.GetMarkupPosition();
            if (pos == null)
                return;
            pos.InsertNodes(arrNodes);
        }

        public static MarkupPosition GetMarkupPosition(this IMarkupPointer2 markup)
        {
            // Text gives a text-node position. EnterScope, an end tag on the left, gives a
            // position after that element. ExitScope, a begin tag on the left, gives the
            // first-child position. A no-scope element gives a position after it. None, or a
            // no-scope context without an element, throws. Any other value returns null.
            MovingData pKdeJsem = LeftNotMove(markup,10000);
            switch (pKdeJsem.ContextType)
            {
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text: return GetPositionText(markup);
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope: return new MarkupPositionElement(pKdeJsem.Element, MarkupPositionElement.ETypVlozeni.NextSiblink);
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope: return GetPositionElement(pKdeJsem.Element,MarkupPositionElement.ETypVlozeni.FirstChild);
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    Debug.Assert(false);
                    // MOže to způsobit pád
                    throw new NotImplementedException();
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    if (pKdeJsem.Element != null)
                        return GetPositionElement(pKdeJsem.Element, MarkupPositionElement.ETypVlozeni.NextSiblink);
                    Debug.Assert(false);
                    throw new NotImplementedException();
                default:
                    return null;
            }
        }
        static MarkupPosition GetPositionElement(IHTMLElement elem, MarkupPositionElement.ETypVlozeni typVlozeni)
        {
            return new MarkupPositionElement(elem, typVlozeni);
        }

        static MarkupPosition GetPositionText(IMarkupPointer2 markup)
        {
            // The text peeked left becomes the text position's TextBeforePosition. If GetNode
            // resolves an element instead, the position is after that element, and other node
            // types throw.
            MovingData pKdeJsem = markup.LeftNotMove(10000);

            IHTMLDOMNode node = markup.GetNode();
            if (node == null)
                return null;

            switch (node.GetNodeType())
            {
                case DomNodeType.Element:
                    return new MarkupPositionElement(node as IHTMLElement, MarkupPositionElement.ETypVlozeni.NextSiblink);
                case DomNodeType.Text:
                    return new MarkupPositionTextNode(node, pKdeJsem.Text, markup);
                default:
                    throw new NotImplementedException("Neimplementováno pro comment");
            }
        }

        /// <summary>
        /// Vloží do daného textu XML objektu(tag). 
        /// </summary>
        /// <param name="pPosition"></param>
        /// <param name="elem"></param>

        public static void InsertElement(this IMarkupPointer2 pPosition, IHTMLElement elem)
        {
            if (pPosition == null)
                throw new ArgumentNullException("pPosition");

            // A placeholder span with a freshly generated id is pasted into an empty range at the
            // pointer. It is found again by that id and replaced with the given element.
            // getElementById finds the placeholder only if no other element carries that id.
            IHTMLTxtRange range = pPosition.CreateTxtRangeTo(pPosition);
            string sID = FentaNex.Sys.Random.GenerateUniqueID();
            string strHtml = "<span id='" + sID + "' />";
            range.pasteHTML(strHtml);

            IHTMLDocument3 doc = pPosition.Document() as IHTMLDocument3;
            IHTMLElement span = doc.getElementById(sID);
            span.ReplaceBy(elem);

        }


        public static IHTMLElement CreateSpanAround(this IMarkupPointer2 markupBegin, IMarkupPointer2 markupEnd)
        {
            // Both pointers are first moved in place past tags toward the text, so the caller's
            // pointers change. The range then covers just the enclosed content.
            IHTMLDocument2 doc = markupBegin.Document();
            markupBegin.SkipTagsRight();
            markupEnd.SkipTagsLeft();
            IHTMLTxtRange range = markupBegin.CreateTxtRangeTo(markupEnd);

            // An unresolved range or one with no text yields null, and nothing is wrapped.
            if (range == null || range.text == null || range.text.Length == 0)
                return null;

            IHTMLElement elemCommon = range.GetCommonParent();
            // If the common parent is already a SPAN whose outer HTML equals the range's HTML,
            // ignoring CR/LF differences, it is returned instead of adding a new wrapper.
            if (elemCommon.tagName.EqualsNoCase("SPAN") && elemCommon.outerHTML.EqualToleratingCRLF(range.htmlText))
                return elemCommon;

            IHTMLElement elemSpan = markupBegin.Document().createElement("SPAN");

            // The new span is given a copy of the range's HTML and then put into the range by
            // InsertToRange.
            elemSpan.innerHTML = range.htmlText;
            elemSpan.Dump("CreateSpanAround  elemSpan");
            elemSpan.InsertToRange(range, doc);
            return elemSpan;
        }


        public static IHTMLElement ParentElement(this IMarkupPointer2 markup)
        {
            // A null pointer gives null; otherwise the result is the element whose scope holds the
            // pointer, as CurrentScope reports it.
            if (markup == null)
                return null;

            IHTMLElement element;
            markup.CurrentScope(out element);
            return element;
        }

        public static bool IsEditable(this IMarkupPointer2 markup)
        {
            IHTMLElement element = markup.ParentElement();
            return element.IsEditable();
        }

        


        /// <summary>
        /// Nastaví označení textu v režimu designe, označí pStart - pFinish.
        /// </summary>
        /// <param name="pStart"></param>
        /// <param name="pFinish"></param>

        public static void SelectTo(this IMarkupPointer2 pStart, IMarkupPointer2 pFinish)
        {
            // The selection is made only when a range could be placed on the two pointers;
            // otherwise the call does nothing.
            IHTMLTxtRange range = pStart.CreateTxtRangeTo(pFinish);
            if (range == null)
                ;
            else
                range.Select();
        }

        public static IHTMLTxtRange CreateTxtRangeTo(this IMarkupPointer2 pStart, IMarkupPointer2 pFinish)
        {
            if (pStart == null)
                throw new ArgumentNullException("pStart");

            IHTMLTxtRange range = pStart.Document().CreateTxtRange();
            // When the range cannot be moved onto the pointers, null is returned rather than a
            // range at its default place.
            if (range.MoveRangeToPointers(pStart, pFinish))
                return range;
            else
                return null;
        }


        public static void RemoveAllTo(this IMarkupPointer2 pBegin, IMarkupPointer2 pEnd)
        {
            // Removal happens only when pBegin is strictly left of pEnd, so equal or reversed
            // pointers do nothing. After a removal the caret is moved to pBegin and shown.
            if ((pBegin.IsLeftOf(pEnd)))
            {
                pBegin.MarkupServices().remove(pBegin, pEnd);
                pBegin.MoveCaretToMe(true);
            }
        }

        public static IMarkupServices MarkupServices(this IMarkupPointer2 markup)
        {
            return markup.Document().AsMarkupServices();
        }

        public static IHTMLElement ElementOnLeft(this IMarkupPointer2 markup)
        {
            // A copy steps one context left. If that context has no element, as with a text run,
            // it steps once more and returns whatever element that second step meets.
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.LeftMoveToPrevContext();

            if (poCem.Element != null)
                return poCem.Element;

            poCem = pMarkup.LeftMoveToPrevContext();
            return poCem.Element;
        }

        public static IHTMLElement ElementOnRight(this IMarkupPointer2 markup)
        {
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.RightMoveToNextContext();

            if (poCem.Element != null)
                return poCem.Element;

            poCem = pMarkup.RightMoveToNextContext();
            return poCem.Element;
        }


        public static _MARKUP_CONTEXT_TYPE ElementContextTypeOnLeft(this IMarkupPointer2 markup)
        {
            // This uses the same two-step scan as ElementOnLeft but returns the context type.
            // ElementContextTypeOnRight does the same scan rightward.
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.LeftMoveToPrevContext();

            if (poCem.Element != null)
                return poCem.ContextType;

            poCem = pMarkup.LeftMoveToPrevContext();
            return poCem.ContextType;


        }

        public static _MARKUP_CONTEXT_TYPE ElementContextTypeOnRight(this IMarkupPointer2 markup)
        {
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.RightMoveToNextContext();

            if (poCem.Element != null)
                return poCem.ContextType;

            poCem = pMarkup.RightMoveToNextContext();
            return poCem.ContextType;
        }


        public static string TextJustOnLeft(this IMarkupPointer2 markup)
        {
            // This reads the text run left of the pointer without moving it. TextJustOnRight does
            // the same on the right.
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.LeftNotMoveToPrevContext();
            return poCem.Text;
        }

        public static string TextJustOnRight(this IMarkupPointer2 markup)
        {
            IMarkupPointer2 pMarkup = markup.Clone();
            MovingData poCem = pMarkup.RightNotMoveToNextContext();
            return poCem.Text;
        }
        public static MovingData CreateMovingData(this IMarkupPointer2 markup)
        {
            return new MovingData(markup);
        }
        /// <summary>
        /// Nejprve udělal RightNotMoveToNextContext, Pokud to nebyl text, tak aplikuje RightMoveToNextText
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public static MovingData RightMoveToTheBeginOfTheFirstText(this IMarkupPointer2 ptr)
        {
            // If text already lies to the right, the pointer stays where it is and that peek is
            // returned.
            MovingData pKam = RightNotMoveToNextContext(ptr);
            if (pKam.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
                return pKam;

            pKam = RightMoveToNextText(ptr);
            return pKam;
        }
        /// <summary>
        /// Pokud ptr ukazuje na začátek textu, posune jej za text a vrátí celý text.
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public static MovingData RightMoveToNextText(this IMarkupPointer2 ptr)
        {
            // This first steps past a text run that starts at the pointer, so the search finds the
            // next run, not the current one.
            MovingData pKam = ptr.RightNotMoveToNextContext();
            if (pKam.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
                ptr.RightMoveToNextContext(); // Pokud jsem ukazovala na text, nechť jej posunu. Pokud na tag přeskakuji. Pokud na no scope, nech je být a čekej, že vrátí null.

            // At most 20 contexts are tried. Each non-text context is stepped over and its outer
            // HTML written to debug output, and null comes back if no text is reached.
            for(int nPokus=0;nPokus<20;nPokus++)
            {
                MovingData pKam2 = ptr.RightNotMoveToNextContext();
                if (pKam2.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)
                    return pKam2;
                string s = pKam2.Element != null ? pKam2.Element.outerHTML : null;
                System.Diagnostics.Debug.WriteLine("");
                System.Diagnostics.Debug.WriteLine(s);
                ptr.RightMoveToNextContext();
            }

            return null; // Nic se zrejmě nenašlo
        }


        /// <summary>
        /// Posune kurzor doprava před další kontext. Uloží vše potřebné o jeho prvku do MovingAdapter,
        /// který vrátí.
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static MovingData RightMoveToNextContext(this IMarkupPointer2 markup)
        {
            return markup.RightMove(MOVING_MAX);
        }

        public static MovingData RightMove(this IMarkupPointer2 markup, int nCountChars = 1)
        {
            // A MovingData is built for the pointer with the given character count and run
            // rightward. The returned object carries what that step met, such as ContextType,
            // Text, Element and CountChars.
            MovingData pohyb = new MovingData(markup)
            {
                CountChars = nCountChars
            };

            pohyb.Right();
            return pohyb;
        }


        public static MovingData RightNotMoveToNextContext(this IMarkupPointer2 markup)
        {
            return markup.RightNotMove(MOVING_MAX);
        }


        public static MovingData RightNotMove(this IMarkupPointer2 markup, int nCountChars = 1)
        {
            // This is the same as RightMove but with Move set to 0. Readers such as CharOnRight
            // and WhatIsRight use it.
            MovingData pohyb = new MovingData(markup)
            {
                CountChars = nCountChars,
                Move = 0        // Nepřesunout !
            };

            pohyb.Right();
            return pohyb;
        }

        /// <summary>
        /// Posune kurzor doleva před další scope. Uloží vše potřebné o jeho prvku do MovingAdapter,
        /// který vrátí.
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static MovingData LeftMoveToPrevContext(this IMarkupPointer2 markup)
        {
            return markup.LeftMove(MOVING_MAX);
        }



        public static MovingData LeftMove(this IMarkupPointer2 markup, int nCountChars = 1)
        {
            // This is the leftward counterpart of RightMove; LeftNotMove below is the counterpart
            // of RightNotMove.
            MovingData pohyb = new MovingData(markup)
            {
                CountChars = nCountChars
            };

            pohyb.Left();
            return pohyb;
        }


        public static MovingData LeftNotMoveToPrevContext(this IMarkupPointer2 markup)
        {
            return markup.LeftNotMove(MOVING_MAX);
        }

        public static MovingData LeftNotMove(this IMarkupPointer2 markup, int nCountChars = 1)
        {
            MovingData pohyb = new MovingData(markup)
            {
                CountChars = nCountChars,
                Move = 0        // Nepřesunout !
            };

            pohyb.Left();
            return pohyb;
        }


        public static _MARKUP_CONTEXT_TYPE WhatIsLeft(this IMarkupPointer2 markupPtr)
        {
            // A count of 0 is used, so only the context type is wanted, not any text.
            MovingData pohyb = markupPtr.LeftNotMove(0);
            return pohyb.ContextType;
        }


        public static _MARKUP_CONTEXT_TYPE WhatIsRight(this IMarkupPointer2 markup)
        {
            MovingData pohyb = markup.RightNotMove(0);
            return pohyb.ContextType;
        }


        public static bool RemoveLeftChar(this IMarkupPointer2 markup)
        {
            // A left-gravity copy steps one character left. Unless that step crossed text of at
            // least one character, nothing is removed and false is returned. Otherwise the span
            // between the copy and the markup is removed, and RemoveAllTo moves and shows the
            // caret at the copy.
            IMarkupPointer2 markupPrev = markup.Clone().SetGravityLeft();
            MovingData pohyb = markupPrev.LeftMove(1);
            if (pohyb.ContextType != _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text || pohyb.CountChars < 1)
                return false;


            markupPrev.RemoveAllTo(markup);
            markupPrev.MoveCaretToMe(false);
            return true;
        }

        public static bool RemoveRightChar(this IMarkupPointer2 markup)
        {
            // This mirrors RemoveLeftChar: a right-gravity copy steps one character right, and the
            // span from the markup to the copy is removed.
            IMarkupPointer2 markupPrev = markup.Clone().SetGravityRight();
            MovingData pohyb = markupPrev.RightMove(1);
            if (pohyb.ContextType != _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text || pohyb.CountChars < 1)
                return false;


            markup.RemoveAllTo(markupPrev);
            markupPrev.MoveCaretToMe(false);
            return true;
        }


        /// <summary>
        /// vrátí char myšího kurzoru vlevo
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static char CharOnLeft(this IMarkupPointer2 markup)
        {
            // One character is peeked without moving, and the last character of the peeked text is
            // returned. When no text is there, for example next to a tag, the result is '\0'.
            MovingData data = markup.LeftNotMove(1);
            if (data.Text.Length > 0)
                return data.Text[data.Text.Length - 1];
            else
                return '\0';
        }

        /// <summary>
        /// Vrátí char myšího kurzoru vpravo
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static char CharOnRight(this IMarkupPointer2 markup)
        {
            // The first character of the peeked text is returned, or '\0' when there is none.
            MovingData data = markup.RightNotMove(1);
            if (data.Text.Length > 0)
                return data.Text[0];
            else
                return '\0';
        }

        /// <summary>
        /// Skáče mezi tagy vpravo, odskáče všechny svoje tagy v celém textu.
        /// </summary>
        /// <param name="markupPtr"></param>
        public static void SkipTagsRight(this IMarkupPointer2 markupPtr)
        {
            // Begin and end tags are crossed one at a time, by the count the peek reported. This
            // stops when text, a no-scope element or None lies to the right.
            for (; ; )
            {
                MovingData pohyb = markupPtr.RightNotMove(0);
                switch (pohyb.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                        markupPtr.RightMove(pohyb.CountChars);
                        break;
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Skáče mezi tagy vespak, odskáče všechny svoje tagy v celém textu.
        /// </summary>
        /// <param name="markupPtr"></param>
        public static void SkipTagsLeft(this IMarkupPointer2 markupPtr)
        {
            // This is the leftward mirror of SkipTagsRight, and it also moves the passed pointer
            // in place.
            for (; ; )
            {
                MovingData pohyb = markupPtr.LeftNotMove(0);
                switch (pohyb.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                        markupPtr.LeftMove(pohyb.CountChars);
                        break;
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Posune nalevo o jeden char, dokud je vlevo white space znak.
        /// </summary>
        /// <param name="markupPtr"></param>

        public static void SkipWhiteSpacesLeft(this IMarkupPointer2 markupPtr)
        {
            for (; ; )
            {
                // The pointer moves left one character at a time only while exactly one whitespace
                // character of text lies there. Non-whitespace text or any tag stops it.
                MovingData pohyb = markupPtr.LeftNotMove(1);
                switch (pohyb.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                        if (pohyb.CountChars == 1 && pohyb.Text[0].IsWhiteSpaceHtml())
                        {
                            markupPtr.LeftMove(1);
                            continue;
                        }
                        return;
                    default:
                        return;
                }
            }
        }




        public static bool IsPositioned(this IMarkupPointer ptr)
        {
            // Any exception from either call is reported as false. Otherwise the COM flag decides,
            // with non-zero meaning positioned.
            try
            {
                ptr.IsLeftOfOrEqualTo(ptr);

                int nPos;
                ptr.IsPositioned(out nPos);
                return nPos != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsLeftOf(this IMarkupPointer markupPointer, IMarkupPointer b)
        {
            // These wrappers turn the COM out integer into a bool, with non-zero meaning true.
            int bLeft;
            markupPointer.IsLeftOf(b, out bLeft);
            return bLeft != 0;
        }

        public static bool IsLeftOfOrEqualTo(this IMarkupPointer markupPointer, IMarkupPointer b)
        {
            int a;
            markupPointer.IsLeftOfOrEqualTo(b, out a);
            return a != 0;
        }

        public static bool IsRightOfOrEqualTo(this IMarkupPointer markupPointer, IMarkupPointer b)
        {
            int a;
            markupPointer.IsRightOfOrEqualTo(b, out a);
            return a != 0;
        }

        public static bool IsLeftOf(this IMarkupPointer markupPointer, IHTMLElement b)
        {
            // The comparison is made with the point just before the element's begin tag.
            IMarkupPointer markupB = b.CreateMarkupPointerBeforeBegin();
            return markupPointer.IsLeftOf(markupB);
        }

        public static bool IsRightOf(this IMarkupPointer markupPointer, IMarkupPointer b)
        {
            int bLeft;
            markupPointer.IsRightOf(b, out bLeft);
            return bLeft != 0;
        }

        /// <summary>
        /// Pokud je tři posunu tmX (markupThis) o i pozic, vychází to v aktivním markupu to samý místo, nebo dojde k překročení off searchng partů. 
        /// </summary>
        /// <param name="markupThis"></param>
        /// <param name="markupB"></param>
        public static bool IsLeftOfOrApproxTo(this IMarkupPointer2 markupThis, IMarkupPointer2 markupB)
        {
            // This is true when markupThis is strictly left of markupB, or when only tags of one
            // kind separate them, as IsApproxTo accepts.
            return markupThis.IsLeftOf(markupB) || IsApproxTo(markupThis, markupB);
        }
        /// <summary>
        /// Pokud je tři posunu tmX (markupThis) o i pozic, vychází to v aktivním markupu to samý místo, nebo dojde k překročení off searchng partů. 
        /// </summary>
        /// <param name="markupThis"></param>
        /// <param name="markupB"></param>
        public static bool IsRightOfOrApproxTo(this IMarkupPointer2 markupThis, IMarkupPointer2 markupB)
        {
            return markupThis.IsRightOf(markupB) || IsApproxTo(markupThis, markupB);
        }

        public static bool IsLeftOfOrApproxTo(this IMarkupPointer2 markupThis, IHTMLElement b)
        {
            IMarkupPointer2 markupB = b.CreateMarkupPointerBeforeBegin();
            return markupThis.IsLeftOfOrApproxTo(markupB);
        }

        public static IMarkupPointer2 MostLeft(this IMarkupPointer2 a, IMarkupPointer2 b)
        {
            // On equal positions b is returned; the same holds for MostRight.
            return a.IsLeftOf(b) ? a : b;
        }

        public static IMarkupPointer2 MostRight(this IMarkupPointer2 a, IMarkupPointer2 b)
        {
            return a.IsRightOf(b) ? a : b;
        }

        public static int Position(this IMarkupPointer markupPointer)
        {
            // This numeric position is compared between pointers of one document by IsApproxTo and
            // MarkupPositionTextNode.GetMarkupPointer.
            int nMarkupPosition;
            (markupPointer as IMarkupPointer2).GetMarkupPosition(out nMarkupPosition);
            return nMarkupPosition;
        }

        public static bool IsApproxTo(this IMarkupPointer2 markupThis, IMarkupPointer2 markupB)
        {
            // Equal pointers count as approximately equal. Otherwise the left pointer's copy walks
            // right one character step at a time up to the right pointer's position. Only tags may
            // lie between, and only of one kind. For example, in x</b></i>y, points on either side
            // of the end tags match. In </b><i>, an end tag is followed by a begin tag, which
            // gives false. Text, a no-scope element or None also gives false.
            int bEqual;
            markupThis.IsEqualTo(markupB,out bEqual);
            if(bEqual!=0)
                return true;


            IMarkupPointer2 pMarkup;
            IMarkupPointer2 pBefore;
            IHTMLDocument2 doc;
            markupThis.OwningDoc(out doc);
            // A fresh pointer does the walk, so neither argument moves.
            pMarkup = doc.CreateMarkupPointer();
            
            if (markupThis.IsLeftOf(markupB))
            {

                pMarkup.MoveToPointer(markupThis);
                pBefore = markupB;
            }
            else
            {
                pMarkup.MoveToPointer(markupB);
                pBefore = markupThis;
            }

            // pBefore is whichever pointer is to the right, and its position ends the walk.
            int nPosBefore = pBefore.Position();

            bool bNextExitTag = false;
            bool bNextEnterTag = false;

            while (pMarkup.Position() < nPosBefore)
            {
                MovingData pohyb = pMarkup.RightMove(1);
                switch (pohyb.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                        if (bNextExitTag)
                            return false;

                        bNextEnterTag = true;
                        break;
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                        if (bNextEnterTag)
                            return false;

                        bNextExitTag = true;
                        break;

                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                        return false;
                }
            }

            return true;
        }


        public static void MoveToMarkupPosition(this IMarkupPointer2 markup, int nPos)
        {
            // This calls the COM method with a null container argument.
            markup.MoveToMarkupPosition(null, nPos);
        }


        public static IMarkupPointer2 Clone(this IMarkupPointer2 markup)
        {
            // The copy is a new pointer from the owning document placed at markup, so moving it
            // later leaves markup where it was.
            IMarkupPointer2 clone = markup.Document().CreateMarkupPointer();
            clone.MoveToPointer(markup);
            return clone;
        }

        public static bool GetCling(this IMarkupPointer2 markup)
        {
            // GetCling and SetCling convert between bool and the COM integer flag.
            int nCling;
            markup.Cling(out nCling);
            return nCling != 0;
        }

        public static void SetCling(this IMarkupPointer2 markup, bool bCling)
        {
            markup.SetCling(bCling ? 1 : 0);
        }

        /// <summary>
        /// Nastaví gravity markupu na left a vrátí jej
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static IMarkupPointer2 SetGravityLeft(this IMarkupPointer2 markup)
        {
            markup.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Left);
            return markup;
        }

        /// <summary>
        /// Nastaví gravity markupu na right a vrátí jej
        /// </summary>
        /// <param name="markup"></param>
        /// <returns></returns>

        public static IMarkupPointer2 SetGravityRight(this IMarkupPointer2 markup)
        {
            markup.SetGravity(_POINTER_GRAVITY.POINTER_GRAVITY_Right);
            return markup;
        }


        public static void Dump(this IMarkupPointer2 markup, string strIdent)
        {
            // This does nothing unless bDoDump is set. It prints the contexts left and right of
            // the pointer and then its numeric position.
            if (!bDoDump)
                return;

            IHTMLDOMNode nod = markup.GetNode();
            // A missing node is reported, but the dump goes on.
            if (nod == null)
                Debug.WriteLine("DUMP Markup \"" + strIdent + "\": Nemá node");

            MovingData pKdeJsem = markup.LeftNotMove(10000);
            MovingData pKdeJsemVpravo = markup.RightNotMove(10000);
            string strVlevo;
            // Looking left, EnterScope means an end tag lies there, so it prints </tag>, and
            // ExitScope prints <tag>. The right-hand switch below uses the opposite mapping.
            switch (pKdeJsem.ContextType)
            {
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    strVlevo = pKdeJsem.Text;
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    strVlevo = "</" + pKdeJsem.Element.tagName + ">";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                    strVlevo = "<" + pKdeJsem.Element.tagName + ">";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    strVlevo = "(NO SCOPE)";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    strVlevo = "(NONE)";
                    break;
                default:
                    strVlevo = "(UNKNOWN)";
                    break;
            }


            string strVpravo;
            switch (pKdeJsemVpravo.ContextType)
            {
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                    strVpravo = pKdeJsemVpravo.Text;
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                    strVpravo = "<" + pKdeJsemVpravo.Element.tagName + ">";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                    strVpravo = "</" + pKdeJsemVpravo.Element.tagName + ">";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                    strVpravo = "(NO SCOPE)";
                    break;
                case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                    strVpravo = "(NONE)";
                    break;
                default:
                    strVpravo = "(UNKNOWN)";
                    break;
            }
            Debug.WriteLine(string.Format("DUMP Markup {0}: TEXT: \"{1}↑{2}\"; Position: {3}", strIdent, strVlevo, strVpravo, markup.Position()));
        }
    }
}
