// Stands in for MSHTML's markup and display objects (Microsoft.mshtml: markup pointers, text ranges,
// the selection, control ranges, display pointers and the caret), over the markup stream of
// HTMLDocumentClass. A pointer is a place in the tree (a text node and a character, or an element
// and a child index); the document moves it when the tree changes, by its gravity where content is
// inserted at its place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace mshtml
{
    public class MarkupPointer : IMarkupPointer2
    {
        internal readonly HTMLDocumentClass Doc;
        internal HTMLDOMNode Container;
        internal int Offset;
        internal _POINTER_GRAVITY Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Left;
        /// <summary>
        /// Only stored by SetCling and read back by Cling, and nothing else here reads it; in
        /// MSHTML the cling flag changes how a pointer behaves when content beside it is moved.
        /// </summary>
        int cling;

        internal MarkupPointer(HTMLDocumentClass doc)
        {
            Doc = doc;
            doc.Register(this);
        }

        /// <summary>The place in the markup stream; an unpositioned pointer throws, as MSHTML fails the call.</summary>
        internal int Pos
        {
            get
            {
                if (Container == null)
                    throw new InvalidOperationException("The markup pointer is not positioned.");
                return Doc.Position(Container, Offset);
            }
        }

        internal void Locate(int position)
        {
            Doc.Locate(position, out Container, out Offset);
        }

        public void OwningDoc(out IHTMLDocument2 ppDoc) => ppDoc = Doc;

        public void SetGravity(_POINTER_GRAVITY Gravity) => this.Gravity = Gravity;

        public void Cling(out int pfCling) => pfCling = cling;

        public void SetCling(int fCLing) => cling = fCLing;

        public void IsPositioned(out int pfPositioned) => pfPositioned = Container != null ? 1 : 0;

        public void MoveAdjacentToElement(IHTMLElement pElement, _ELEMENT_ADJACENCY eAdj)
        {
            var elem = (HTMLElementBase)pElement;
            if (eAdj == _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin && !elem.IsVoid)
            {
                Container = elem;
                Offset = 0;
                return;
            }
            if (elem.Parent == null)
                throw new InvalidOperationException("The element is not in the document.");
            Container = elem.Parent;
            Offset = eAdj == _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin ? elem.Index : elem.Index + 1;
        }

        public void MoveToPointer(IMarkupPointer pPointer)
        {
            var other = (MarkupPointer)pPointer;
            if (other.Container == null)
                throw new InvalidOperationException("The markup pointer is not positioned.");
            Container = other.Container;
            Offset = other.Offset;
        }

        public void left(int fMove, out _MARKUP_CONTEXT_TYPE pContext, out IHTMLElement ppElement, ref int pcch, out ushort pchText)
        {
            Step(false, fMove != 0, out pContext, out ppElement, ref pcch, out pchText);
        }

        public void right(int fMove, out _MARKUP_CONTEXT_TYPE pContext, out IHTMLElement ppElement, ref int pcch, out ushort pchText)
        {
            Step(true, fMove != 0, out pContext, out ppElement, ref pcch, out pchText);
        }

        /// <summary>
        /// One step along the stream: a tag (entering or leaving its scope), an element without end
        /// tag, or text up to pcch characters (less at the next tag). The characters go to the
        /// caller's buffer that pchText starts, as MSHTML writes them, in document order.
        /// </summary>
        unsafe void Step(bool toRight, bool move, out _MARKUP_CONTEXT_TYPE pContext, out IHTMLElement ppElement, ref int pcch, out ushort pchText)
        {
            List<HTMLDocumentClass.Token> tokens = Doc.Tokens;
            int p = Pos;
            int newPos = p;
            pchText = 0;
            ppElement = null;
            int index = toRight ? p : p - 1;
            if (index < 0 || index >= tokens.Count)
            {
                pContext = _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None;
                pcch = 0;
                return;
            }
            HTMLDocumentClass.Token t = tokens[index];
            switch (t.Kind)
            {
                case HTMLDocumentClass.TokenKind.Enter:
                    pContext = toRight ? _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope : _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope;
                    ppElement = t.Elem;
                    pcch = 0;
                    newPos = toRight ? p + 1 : p - 1;
                    break;
                case HTMLDocumentClass.TokenKind.Exit:
                    pContext = toRight ? _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope : _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope;
                    ppElement = t.Elem;
                    pcch = 0;
                    newPos = toRight ? p + 1 : p - 1;
                    break;
                case HTMLDocumentClass.TokenKind.NoScope:
                    pContext = _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope;
                    ppElement = t.Elem;
                    pcch = 0;
                    newPos = toRight ? p + 1 : p - 1;
                    break;
                default:
                    pContext = _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text;
                    int max = pcch < 0 ? int.MaxValue : pcch;
                    int n = 0;
                    while (n < max)
                    {
                        int i = toRight ? p + n : p - 1 - n;
                        if (i < 0 || i >= tokens.Count || tokens[i].Kind != HTMLDocumentClass.TokenKind.Char)
                            break;
                        n++;
                    }
                    int first = toRight ? p : p - n;
                    if (n > 0)
                    {
                        pchText = tokens[first].Text.Data[tokens[first].Char];
                        fixed (ushort* buffer = &pchText)
                            for (int k = 0; k < n; k++)
                                buffer[k] = tokens[first + k].Text.Data[tokens[first + k].Char];
                    }
                    pcch = n;
                    newPos = toRight ? p + n : p - n;
                    break;
            }
            if (move)
                Locate(newPos);
        }

        public void CurrentScope(out IHTMLElement ppElemCurrent) => ppElemCurrent = Doc.Scope(Pos);

        public void IsLeftOf(IMarkupPointer pPointerThat, out int pfResult) => pfResult = Pos < ((MarkupPointer)pPointerThat).Pos ? 1 : 0;

        public void IsLeftOfOrEqualTo(IMarkupPointer pPointerThat, out int pfResult) => pfResult = Pos <= ((MarkupPointer)pPointerThat).Pos ? 1 : 0;

        public void IsRightOf(IMarkupPointer pPointerThat, out int pfResult) => pfResult = Pos > ((MarkupPointer)pPointerThat).Pos ? 1 : 0;

        public void IsRightOfOrEqualTo(IMarkupPointer pPointerThat, out int pfResult) => pfResult = Pos >= ((MarkupPointer)pPointerThat).Pos ? 1 : 0;

        public void IsEqualTo(IMarkupPointer pPointerThat, out int pfAreEqual) => pfAreEqual = Pos == ((MarkupPointer)pPointerThat).Pos ? 1 : 0;

        public void GetMarkupPosition(out int plMP) => plMP = Pos;

        /// <summary>
        /// pContainer is ignored, so the pointer is placed in its own document's stream; MSHTML
        /// positions it in the markup of the given container.
        /// </summary>
        public void MoveToMarkupPosition(IMarkupContainer pContainer, int lMP) => Locate(lMP);
    }

    /// <summary>A text range: two pointers into the document (the start keeps left gravity, the end right).</summary>
    public class HTMLTxtRange : IHTMLTxtRange
    {
        readonly HTMLDocumentClass doc;
        internal readonly MarkupPointer Start;
        internal readonly MarkupPointer End;

        internal HTMLTxtRange(HTMLDocumentClass doc)
        {
            this.doc = doc;
            Start = new MarkupPointer(doc) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Left };
            End = new MarkupPointer(doc) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Right };
        }

        internal HTMLTxtRange(HTMLDocumentClass doc, MarkupPointer start, MarkupPointer end) : this(doc)
        {
            Start.MoveToPointer(start);
            End.MoveToPointer(end);
        }

        public string htmlText => doc.HtmlBetween(Start.Pos, End.Pos);

        public string text
        {
            get => doc.TextBetween(Start.Pos, End.Pos);
            set
            {
                doc.RemoveBetween(Start.Pos, End.Pos);
                End.MoveToPointer(Start);
                if (!string.IsNullOrEmpty(value))
                {
                    if (Start.Container is HTMLDOMTextNode textNode)
                        doc.ReplaceText(textNode, Start.Offset, 0, value);
                    else
                        doc.InsertNodesAt(End, new[] { new HTMLDOMTextNode(doc, value) });
                }
            }
        }

        /// <summary>The element that holds the whole range; tags at the range's ends do not count, as in MSHTML.</summary>
        public IHTMLElement parentElement()
        {
            List<HTMLDocumentClass.Token> tokens = doc.Tokens;
            int a = Start.Pos, b = End.Pos;
            while (a < b && tokens[a].Kind != HTMLDocumentClass.TokenKind.Char && tokens[a].Kind != HTMLDocumentClass.TokenKind.NoScope)
                a++;
            while (b > a && tokens[b - 1].Kind != HTMLDocumentClass.TokenKind.Char && tokens[b - 1].Kind != HTMLDocumentClass.TokenKind.NoScope)
                b--;
            if (a == b)
                return doc.Scope(Start.Pos);
            if (b == a + 1 && tokens[a].Kind == HTMLDocumentClass.TokenKind.NoScope)
                return tokens[a].Elem.Parent as HTMLElementBase;
            HTMLDOMNode sa = doc.Scope(a), sb = doc.Scope(b);
            for (HTMLDOMNode n = sa; n != null; n = n.Parent)
                if (sb.IsInside(n))
                    return n as HTMLElementBase;
            return null;
        }

        public IHTMLTxtRange duplicate() => new HTMLTxtRange(doc, Start, End);

        /// <summary>Widens the range to whole units: "character", "word" (with the spaces after it), "sentence", "textedit".</summary>
        public bool expand(string Unit)
        {
            List<HTMLDocumentClass.Token> tokens = doc.Tokens;
            int a = Start.Pos, b = End.Pos;
            int oldA = a, oldB = b;
            bool IsChar(int i) => i >= 0 && i < tokens.Count && tokens[i].Kind == HTMLDocumentClass.TokenKind.Char;
            char Ch(int i) => tokens[i].Text.Data[tokens[i].Char];
            bool Word(int i) => IsChar(i) && char.IsLetterOrDigit(Ch(i));
            switch (Unit.ToLowerInvariant())
            {
                case "character":
                    if (a == b)
                    {
                        while (b < tokens.Count && !IsChar(b))
                            b++;
                        if (b < tokens.Count)
                            b++;
                    }
                    break;
                case "word":
                    if (!Word(a) && !Word(a - 1))
                        return false;
                    while (Word(a - 1))
                        a--;
                    while (Word(b))
                        b++;
                    while (IsChar(b) && Ch(b) == ' ')
                        b++;
                    break;
                case "sentence":
                    while (IsChar(a - 1) && ".!?".IndexOf(Ch(a - 1)) < 0)
                        a--;
                    while (IsChar(b) && ".!?".IndexOf(Ch(b)) < 0)
                        b++;
                    if (IsChar(b))
                        b++;
                    break;
                case "textedit":
                    var all = new HTMLTxtRange(doc);
                    all.moveToElementText(doc.body);
                    a = all.Start.Pos;
                    b = all.End.Pos;
                    break;
                default:
                    return false;
            }
            if (a == oldA && b == oldB)
                return false;
            Start.Locate(a);
            End.Locate(b);
            return true;
        }

        /// <summary>Makes this range the document's selection; the caret goes to its end.</summary>
        public void select()
        {
            doc.SelStart.MoveToPointer(Start);
            doc.SelEnd.MoveToPointer(End);
            doc.SelControls.Clear();
            doc.SelType = Start.Pos == End.Pos ? "None" : "Text";
            doc.Caret.Ptr.MoveToPointer(End);
            doc.Caret.Visible = true;
        }

        /// <summary>Replaces the range's content by the HTML; the range then stands collapsed after it.</summary>
        public void pasteHTML(string html)
        {
            doc.RemoveBetween(Start.Pos, End.Pos);
            End.MoveToPointer(Start);
            doc.InsertNodesAt(End, doc.ParseFragment(html ?? ""));
            Start.MoveToPointer(End);
        }

        public void moveToElementText(IHTMLElement element)
        {
            var elem = (HTMLElementBase)element;
            if (elem.IsVoid)
            {
                Start.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin);
                End.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterEnd);
                return;
            }
            Start.Container = elem;
            Start.Offset = 0;
            End.Container = elem;
            End.Offset = elem.Kids.Count;
        }

        MarkupPointer EndPoint(string how, bool ofThis, HTMLTxtRange other)
        {
            // "StartToEnd": the first word names this range's end point, the second the other's.
            string word = ofThis ? how.Substring(0, how.IndexOf("To", StringComparison.OrdinalIgnoreCase)) : how.Substring(how.IndexOf("To", StringComparison.OrdinalIgnoreCase) + 2);
            HTMLTxtRange range = ofThis ? this : other;
            return word.Equals("Start", StringComparison.OrdinalIgnoreCase) ? range.Start : range.End;
        }

        public void setEndPoint(string how, IHTMLTxtRange SourceRange)
        {
            var source = (HTMLTxtRange)SourceRange;
            MarkupPointer target = EndPoint(how, true, source);
            target.MoveToPointer(EndPoint(how, false, source));
            if (Start.Pos > End.Pos)
            {
                if (target == Start)
                    End.MoveToPointer(Start);
                else
                    Start.MoveToPointer(End);
            }
        }

        /// <summary>Compares end points by text, as MSHTML's text ranges do: tags between them make no difference.</summary>
        public int compareEndPoints(string how, IHTMLTxtRange SourceRange)
        {
            var source = (HTMLTxtRange)SourceRange;
            int mine = doc.TextOffset(EndPoint(how, true, source).Pos);
            int theirs = doc.TextOffset(EndPoint(how, false, source).Pos);
            return Math.Sign(mine - theirs);
        }
    }

    public class HTMLSelectionObject : IHTMLSelectionObject
    {
        readonly HTMLDocumentClass doc;

        internal HTMLSelectionObject(HTMLDocumentClass doc)
        {
            this.doc = doc;
        }

        public string type => doc.SelType;

        /// <summary>A control range for a selected control, else a text range of the selection (at the caret, or the body's start).</summary>
        public object createRange()
        {
            if (doc.SelType == "Control")
                return new HTMLControlRange(doc, doc.SelControls);
            var range = new HTMLTxtRange(doc);
            if (doc.SelStart.Container != null && doc.SelType == "Text")
            {
                range.Start.MoveToPointer(doc.SelStart);
                range.End.MoveToPointer(doc.SelEnd);
            }
            else if (doc.Caret.Ptr.Container != null)
            {
                range.Start.MoveToPointer(doc.Caret.Ptr);
                range.End.MoveToPointer(doc.Caret.Ptr);
            }
            else
            {
                range.moveToElementText(doc.body);
                range.End.MoveToPointer(range.Start);
            }
            return range;
        }
    }

    public class HTMLControlRange : IHTMLControlRange
    {
        readonly HTMLDocumentClass doc;
        readonly List<HTMLElementBase> elements;

        internal HTMLControlRange(HTMLDocumentClass doc, IEnumerable<HTMLElementBase> elements)
        {
            this.doc = doc;
            this.elements = elements.ToList();
        }

        public int length => elements.Count;

        public IHTMLElement item(int index) => elements[index];

        public void select()
        {
            doc.SelControls = elements.ToList();
            doc.SelType = elements.Count > 0 ? "Control" : "None";
            if (elements.Count > 0)
            {
                doc.SelStart.MoveAdjacentToElement(elements[0], _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin);
                doc.SelEnd.MoveAdjacentToElement(elements[elements.Count - 1], _ELEMENT_ADJACENCY.ELEM_ADJ_AfterEnd);
            }
        }
    }

    /// <summary>A display pointer: with no layout here, a place in the markup.</summary>
    public class DisplayPointer : IDisplayPointer
    {
        internal readonly MarkupPointer Ptr;

        internal DisplayPointer(HTMLDocumentClass doc)
        {
            Ptr = new MarkupPointer(doc);
        }

        /// <summary>No layout: the point falls at the beginning of the context element's content.</summary>
        public void moveToPoint(tagPOINT ptPoint, _COORD_SYSTEM eCoordSystem, IHTMLElement pElementContext, uint dwHitTestOptions, out uint pdwHitTestResults)
        {
            var elem = (HTMLElementBase)(pElementContext ?? Ptr.Doc.elementFromPoint(ptPoint.x, ptPoint.y) ?? Ptr.Doc.body);
            Ptr.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
            // eCoordSystem and dwHitTestOptions go unused and pdwHitTestResults is always 0,
            // whereas MSHTML hit-tests the rendered layout and sets result flags.
            pdwHitTestResults = 0;
        }

        public void MoveToMarkupPointer(IMarkupPointer pMarkupPointer, IDisplayPointer pDispLineContext)
        {
            // pDispLineContext is ignored because there are no laid-out lines here; MSHTML uses it
            // to choose between line positions.
            Ptr.MoveToPointer(pMarkupPointer);
        }
    }

    /// <summary>The caret: a place in the markup, hidden until placed. Its location is that place along one line.</summary>
    public class HTMLCaret : IHTMLCaret
    {
        readonly HTMLDocumentClass doc;
        internal readonly MarkupPointer Ptr;
        internal bool Visible;

        internal HTMLCaret(HTMLDocumentClass doc)
        {
            this.doc = doc;
            Ptr = new MarkupPointer(doc) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Right };
        }

        /// <summary>Moving the caret collapses the selection to it.</summary>
        public void MoveCaretToPointer(IDisplayPointer pDispPointer, int fScrollIntoView, _CARET_DIRECTION eDir)
        {
            // fScrollIntoView and eDir are ignored and nothing scrolls, while MSHTML can scroll
            // the caret into view.
            Ptr.MoveToPointer(((DisplayPointer)pDispPointer).Ptr);
            doc.SelStart.MoveToPointer(Ptr);
            doc.SelEnd.MoveToPointer(Ptr);
            doc.SelControls.Clear();
            doc.SelType = "None";
            Visible = true;
        }

        public void MoveMarkupPointerToCaret(IMarkupPointer pIMarkupPointer) => pIMarkupPointer.MoveToPointer(Ptr);

        public void IsVisible(out int pIsVisible) => pIsVisible = Visible && Ptr.Container != null ? 1 : 0;

        /// <summary>
        /// fScrollIntoView is ignored here, while MSHTML can scroll the caret into view.
        /// </summary>
        public void Show(int fScrollIntoView) => Visible = Ptr.Container != null;

        public void GetLocation(out tagPOINT pPoint, int fTranslate)
        {
            // fTranslate is ignored and the point is not in pixels: x is the stream position plus
            // one and y is 1, so a caret at position 5 reports (6, 1), where MSHTML gives the
            // caret's screen location.
            if (Ptr.Container == null)
                pPoint = new tagPOINT { x = -1, y = -1 };
            else
                pPoint = new tagPOINT { x = Ptr.Pos + 1, y = 1 };
        }
    }
}
