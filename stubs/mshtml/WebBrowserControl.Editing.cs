// Stands in for what Internet Explorer's editing view does with the mouse and keyboard: the page's
// text is laid out as plain text (one monospace font, a line per block, table cells side by side,
// elements without content such as IMG or HR as a bracketed tag), and clicks, double clicks,
// shift+clicks, drags, arrow keys, Home/End, Backspace/Delete and typed characters move the
// document's own caret and selection (HTMLDocumentClass's SelStart/SelEnd/Caret, which
// IHTMLDocument2.selection and IDisplayServices.GetCaret give the program) or edit the document at
// them. As in MSHTML, a click on such an element inside editable content selects it as a control,
// and the caret shows and typing edits only inside editable content (contenteditable="true").
// The selection and the caret are drawn. There is no rendering engine: no styles, no pictures.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mshtml
{
    public partial class WebBrowserControl
    {
        const int Margin = 4;

        /// <summary>What the layout shows at one column run: a character or an element's tag, at its place in the markup stream.</summary>
        sealed class Cell
        {
            public int Pos = -1;            // the place before it in the stream; -1 for a gap between table cells
            public string Text;
            public HTMLElementBase Box;     // an element without content (IMG, HR, INPUT, ...)
            public bool Space;
            public bool Slot;               // an empty table cell: a place inside it, no character
            public int Col;
            public int End => Slot ? Pos : Pos + 1;
        }

        sealed class Line
        {
            public readonly List<Cell> Cells = new List<Cell>();
            public int StartPos;
            public int EndPos => Cells.LastOrDefault(c => c.Pos >= 0)?.End ?? StartPos;
            public int FirstPos => Cells.FirstOrDefault(c => c.Pos >= 0)?.Pos ?? StartPos;
        }

        sealed class TextLayout
        {
            public object Tokens;
            public int Columns;
            public readonly List<Line> Lines = new List<Line>();
        }

        static readonly HashSet<string> HiddenTags = new HashSet<string> { "HEAD", "TITLE", "SCRIPT", "STYLE", "NOSCRIPT", "TEMPLATE" };
        static readonly HashSet<string> UnshownVoidTags = new HashSet<string> { "META", "LINK", "BASE", "BASEFONT", "PARAM", "SOURCE", "TRACK", "COL", "AREA", "WBR" };

        TextLayout layout;
        Font textFont;
        SizeF charSize;
        int scrollLine;
        bool wordSelected;      // the button went down for a double click: moving it does not drag a selection
        readonly Timer watch = new Timer { Interval = 150 };
        string shownState;

        void InitEditing()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            watch.Tick += (s, e) => WatchDocument();
            watch.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                watch.Dispose();
                textFont?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>The program edits the document without telling the control: it is drawn again when the text or the selection changed.</summary>
        void WatchDocument()
        {
            HTMLDocumentClass doc = DomDocument;
            if (doc == null || !Visible)
                return;
            string state = StateOf(doc);
            if (state != shownState)
                Invalidate();
        }

        string StateOf(HTMLDocumentClass doc)
        {
            int Of(MarkupPointer p) => p.Container == null ? -1 : p.Pos;
            // the tree's change count, not the token list's hash code: Mono's hash codes come from the
            // address, and a new list made at a reused address had the old list's code (a column was not drawn)
            return doc.Version + "|" + Of(doc.SelStart) + "|" + Of(doc.SelEnd) + "|" + doc.SelType
                + "|" + Of(doc.Caret.Ptr) + "|" + doc.Caret.Visible + "|" + Focused + "|" + scrollLine;
        }

        #region layout

        Font TextFont => textFont ?? (textFont = new Font(FontFamily.GenericMonospace, Math.Max(Font.SizeInPoints, 11f)));

        static readonly StringFormat Format = CreateFormat();

        static StringFormat CreateFormat()
        {
            var format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }

        SizeF CharSize
        {
            get
            {
                if (charSize.IsEmpty)
                    using (Graphics g = CreateGraphics())
                    {
                        SizeF size = g.MeasureString(new string('M', 20), TextFont, PointF.Empty, Format);
                        charSize = new SizeF(size.Width / 20, (float)Math.Ceiling(TextFont.GetHeight(g)) + 2);
                    }
                return charSize;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            textFont?.Dispose();
            textFont = null;
            charSize = SizeF.Empty;
            layout = null;
            base.OnFontChanged(e);
        }

        int Columns => Math.Max(10, (int)((ClientSize.Width - 2 * Margin) / CharSize.Width));

        TextLayout Layout
        {
            get
            {
                HTMLDocumentClass doc = DomDocument;
                if (doc == null)
                    return null;
                if (layout == null || layout.Tokens != doc.Tokens || layout.Columns != Columns)
                    layout = BuildLayout(doc, Columns);
                return layout;
            }
        }

        /// <summary>The body's text as innerText gives it, each character and tag-only element at its place in the stream, wrapped at the words.</summary>
        static TextLayout BuildLayout(HTMLDocumentClass doc, int columns)
        {
            var result = new TextLayout { Tokens = doc.Tokens, Columns = columns };
            var body = doc.body as HTMLElementBase;
            if (body == null)
                return result;
            List<HTMLDocumentClass.Token> tokens = doc.Tokens;
            int from = doc.Position(body, 0), to = doc.Position(body, body.Kids.Count);
            var lines = new List<Line>();
            var line = new Line { StartPos = from };
            HTMLElementBase opener = body;
            Line cellLine = null;
            int cellMark = 0;
            void Break(int next)
            {
                Close();
                lines.Add(line);
                line = new Line { StartPos = next };
                opener = null;
            }
            void Add(Cell cell)
            {
                line.Cells.Add(cell);
            }
            bool Empty() => line.Cells.Count == 0;
            // white space at the end of a line does not show
            void Close()
            {
                while (line.Cells.Count > 0 && line.Cells[line.Cells.Count - 1].Space)
                    line.Cells.RemoveAt(line.Cells.Count - 1);
            }
            for (int i = from; i < to; i++)
            {
                HTMLDocumentClass.Token t = tokens[i];
                switch (t.Kind)
                {
                    case HTMLDocumentClass.TokenKind.Enter:
                        if (HiddenTags.Contains(t.Elem.tagName))
                        {
                            i = doc.EndOf(t.Elem) - 1;
                            break;
                        }
                        if (HTMLElementBase.BlockTags.Contains(t.Elem.tagName))
                        {
                            if (!Empty())
                                Break(i + 1);
                            line.StartPos = i + 1;
                            opener = t.Elem;
                        }
                        else if (t.Elem.tagName == "TD" || t.Elem.tagName == "TH")
                        {
                            if (!Empty())
                                Add(new Cell { Text = " | ", Space = true });
                            cellLine = line;
                            cellMark = line.Cells.Count;
                        }
                        break;
                    case HTMLDocumentClass.TokenKind.Exit:
                        if ((t.Elem.tagName == "TD" || t.Elem.tagName == "TH") && cellLine == line && cellMark == line.Cells.Count)
                            Add(new Cell { Pos = i, Text = "  ", Slot = true });
                        if (HTMLElementBase.BlockTags.Contains(t.Elem.tagName) && (!Empty() || opener == t.Elem))
                            Break(i + 1);
                        break;
                    case HTMLDocumentClass.TokenKind.NoScope:
                        string tag = t.Elem.tagName;
                        if (tag == "BR")
                            Break(i + 1);
                        else if (!UnshownVoidTags.Contains(tag) && !(tag == "INPUT" && string.Equals(t.Elem.GetAttr("type"), "hidden", StringComparison.OrdinalIgnoreCase)))
                        {
                            if (tag == "HR" && !Empty())
                                Break(i);
                            Add(new Cell { Pos = i, Text = "[" + tag.ToLowerInvariant() + "]", Box = t.Elem });
                            if (tag == "HR")
                                Break(i + 1);
                        }
                        break;
                    case HTMLDocumentClass.TokenKind.Char:
                        if (t.Text.IsRaw)
                            break;
                        char c = t.Text.Data[t.Char];
                        if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
                        {
                            if (Empty() || line.Cells[line.Cells.Count - 1].Space)
                                break;
                            Add(new Cell { Pos = i, Text = " ", Space = true });
                        }
                        else
                            Add(new Cell { Pos = i, Text = c == '\u00A0' ? " " : c.ToString() });
                        break;
                }
            }
            Close();
            if (!Empty() || lines.Count == 0)
                lines.Add(line);
            foreach (Line logical in lines)
                Wrap(logical, columns, result.Lines);
            return result;
        }

        /// <summary>Splits a line after the last space that fits, or at the width when a word is longer.</summary>
        static void Wrap(Line logical, int columns, List<Line> into)
        {
            var line = new Line { StartPos = logical.StartPos };
            int col = 0;
            foreach (Cell cell in logical.Cells)
            {
                if (col + cell.Text.Length > columns && line.Cells.Count > 0 && !cell.Space)
                {
                    int cut = line.Cells.FindLastIndex(c => c.Space) + 1;
                    if (cut <= 0 || cut >= line.Cells.Count + 1)
                        cut = line.Cells.Count;
                    var next = new Line();
                    next.Cells.AddRange(line.Cells.Skip(cut));
                    line.Cells.RemoveRange(cut, line.Cells.Count - cut);
                    into.Add(line);
                    line = next;
                    line.StartPos = line.Cells.Count > 0 ? line.Cells[0].Pos : cell.Pos;
                    col = 0;
                    foreach (Cell moved in line.Cells)
                    {
                        moved.Col = col;
                        col += moved.Text.Length;
                    }
                }
                cell.Col = col;
                col += cell.Text.Length;
                line.Cells.Add(cell);
            }
            into.Add(line);
        }

        /// <summary>The place in the stream where a point of the window falls (before the nearer character), or the element without content under it.</summary>
        int HitTest(Point point, out HTMLElementBase box)
        {
            box = null;
            TextLayout l = Layout;
            if (l == null || l.Lines.Count == 0)
                return -1;
            int index = (int)Math.Floor((point.Y - Margin) / CharSize.Height) + scrollLine;
            Line line = l.Lines[Math.Max(0, Math.Min(index, l.Lines.Count - 1))];
            float x = (point.X - Margin) / CharSize.Width;
            foreach (Cell cell in line.Cells)
            {
                if (cell.Pos < 0)
                    continue;
                if ((cell.Box != null || cell.Slot) && x >= cell.Col && x < cell.Col + cell.Text.Length)
                {
                    box = cell.Box;
                    return cell.Pos;
                }
                if (x < cell.Col + cell.Text.Length / 2f)
                    return cell.Pos;
            }
            return line.EndPos;
        }

        /// <summary>The line and column where the caret stands at a place: after the character it follows, else before the next one.</summary>
        bool Where(int pos, out int lineIndex, out int col)
        {
            lineIndex = col = 0;
            TextLayout l = Layout;
            if (l == null)
                return false;
            for (int i = 0; i < l.Lines.Count; i++)
                foreach (Cell cell in l.Lines[i].Cells)
                    if (cell.Pos >= 0 && cell.End == pos)
                    {
                        lineIndex = i;
                        col = cell.Slot ? cell.Col : cell.Col + cell.Text.Length;
                        return true;
                    }
            for (int i = 0; i < l.Lines.Count; i++)
            {
                Line line = l.Lines[i];
                Cell next = line.Cells.FirstOrDefault(c => c.Pos >= pos);
                if (next != null || line.Cells.Count == 0 && line.StartPos >= pos)
                {
                    lineIndex = i;
                    col = next?.Col ?? 0;
                    return true;
                }
            }
            lineIndex = l.Lines.Count - 1;
            col = l.Lines[lineIndex].Cells.Sum(c => c.Text.Length);
            return true;
        }

        /// <summary>The places the caret can take, in order: before each character, and at each line's end.</summary>
        List<int> Stops()
        {
            var stops = new List<int>();
            foreach (Line line in Layout?.Lines ?? new List<Line>())
            {
                foreach (Cell cell in line.Cells)
                    if (cell.Pos >= 0 && (stops.Count == 0 || stops[stops.Count - 1] != cell.Pos))
                        stops.Add(cell.Pos);
                if (stops.Count == 0 || stops[stops.Count - 1] != line.EndPos)
                    stops.Add(line.EndPos);
            }
            return stops;
        }

        #endregion

        #region caret and selection

        static bool IsEditable(HTMLDocumentClass doc, int pos)
        {
            for (HTMLDOMNode n = doc.Scope(pos); n != null; n = n.Parent)
                if (n is HTMLElementBase e && string.Equals(e.GetAttr("contenteditable"), "true", StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        int CaretPos(HTMLDocumentClass doc)
        {
            if (doc.Caret.Ptr.Container != null)
                return doc.Caret.Ptr.Pos;
            return doc.SelStart.Container != null ? doc.SelStart.Pos : Layout?.Lines.FirstOrDefault()?.FirstPos ?? 0;
        }

        /// <summary>The end of the selection that stays when it is extended: the one the caret is not at.</summary>
        int AnchorPos(HTMLDocumentClass doc)
        {
            int caret = CaretPos(doc);
            if (doc.SelType == "None" || doc.SelStart.Container == null)
                return caret;
            return doc.SelEnd.Pos == caret ? doc.SelStart.Pos : doc.SelEnd.Pos;
        }

        /// <summary>Selects from anchor to focus (a collapsed selection when equal); the caret goes to the focus.</summary>
        void Select(HTMLDocumentClass doc, int anchor, int focus)
        {
            doc.SelControls.Clear();
            doc.SelStart.Locate(Math.Min(anchor, focus));
            doc.SelEnd.Locate(Math.Max(anchor, focus));
            doc.SelType = anchor == focus ? "None" : "Text";
            doc.Caret.Ptr.Locate(focus);
            doc.Caret.Visible = IsEditable(doc, focus);
            ScrollToCaret(doc);
            Invalidate();
        }

        void ScrollToCaret(HTMLDocumentClass doc)
        {
            if (!Where(CaretPos(doc), out int line, out _))
                return;
            int shown = Math.Max(1, (int)((ClientSize.Height - 2 * Margin) / CharSize.Height));
            if (line < scrollLine)
                scrollLine = line;
            else if (line >= scrollLine + shown)
                scrollLine = line - shown + 1;
        }

        /// <summary>Removes the selected text or controls; the caret stays where they stood.</summary>
        static void DeleteSelected(HTMLDocumentClass doc)
        {
            if (doc.SelType == "Control")
            {
                HTMLElementBase first = doc.SelControls.FirstOrDefault(e => e.Parent != null);
                if (first != null)
                    doc.Caret.Ptr.MoveAdjacentToElement(first, _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin);
                foreach (HTMLElementBase elem in doc.SelControls)
                    doc.DetachNode(elem);
            }
            else if (doc.SelType == "Text")
            {
                int a = doc.SelStart.Pos;
                doc.RemoveBetween(a, doc.SelEnd.Pos);
                doc.Caret.Ptr.Locate(a);
            }
            doc.SelControls.Clear();
            doc.SelType = "None";
            Collapse(doc);
        }

        static void Collapse(HTMLDocumentClass doc)
        {
            doc.Caret.Ptr.Locate(doc.Caret.Ptr.Pos);
            doc.SelStart.MoveToPointer(doc.Caret.Ptr);
            doc.SelEnd.MoveToPointer(doc.Caret.Ptr);
        }

        bool SelectionEditable(HTMLDocumentClass doc)
        {
            if (doc.SelType == "Control")
                return doc.SelControls.All(e => e.Parent != null && IsEditable(doc, doc.Position(e.Parent, e.Index)));
            if (doc.SelType == "Text")
                return IsEditable(doc, doc.SelStart.Pos) && IsEditable(doc, doc.SelEnd.Pos);
            return doc.Caret.Ptr.Container != null && IsEditable(doc, doc.Caret.Ptr.Pos);
        }

        #endregion

        #region mouse and keyboard

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused)
                Focus();
            HTMLDocumentClass doc = DomDocument;
            if (doc == null || e.Button != MouseButtons.Left)
                return;
            int pos = HitTest(e.Location, out HTMLElementBase box);
            if (pos < 0)
                return;
            if (box != null && (ModifierKeys & Keys.Shift) == 0 && IsEditable(doc, pos))
            {
                // as MSHTML: a picture, line or form field in editable content is selected as a control
                new HTMLControlRange(doc, new[] { box }).select();
                doc.Caret.Visible = false;
                Invalidate();
                return;
            }
            wordSelected = e.Clicks >= 2;
            if (wordSelected)
            {
                SelectWord(doc, pos);
                return;
            }
            Select(doc, (ModifierKeys & Keys.Shift) != 0 ? AnchorPos(doc) : pos, pos);
        }

        /// <summary>A double click selects the word (letters and digits) at the place.</summary>
        void SelectWord(HTMLDocumentClass doc, int pos)
        {
            List<HTMLDocumentClass.Token> tokens = doc.Tokens;
            bool Word(int i) => i >= 0 && i < tokens.Count && tokens[i].Kind == HTMLDocumentClass.TokenKind.Char && char.IsLetterOrDigit(tokens[i].Text.Data[tokens[i].Char]);
            int a = pos, b = pos;
            if (!Word(a) && Word(a - 1))
                a = b = pos - 1;
            if (!Word(a))
            {
                Select(doc, pos, pos);
                return;
            }
            while (Word(a - 1))
                a--;
            while (Word(b))
                b++;
            Select(doc, a, b);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HTMLDocumentClass doc = DomDocument;
            if (doc == null || e.Button != MouseButtons.Left || wordSelected || doc.SelType == "Control" || doc.Caret.Ptr.Container == null)
                return;
            int pos = HitTest(e.Location, out _);
            if (pos >= 0 && pos != CaretPos(doc))
                Select(doc, AnchorPos(doc), pos);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int lines = Layout?.Lines.Count ?? 0;
            scrollLine = Math.Max(0, Math.Min(lines - 1, scrollLine - Math.Sign(e.Delta) * 3));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            HTMLDocumentClass doc = DomDocument;
            if (e.Handled || doc == null || e.Control || e.Alt)
                return;
            int caret = CaretPos(doc);
            int target;
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    if (!e.Shift && doc.SelType == "Text")
                        target = e.KeyCode == Keys.Left ? doc.SelStart.Pos : doc.SelEnd.Pos;
                    else
                    {
                        List<int> stops = Stops();
                        target = e.KeyCode == Keys.Left
                            ? stops.LastOrDefault(s => s < caret)
                            : stops.FirstOrDefault(s => s > caret);
                        if (e.KeyCode == Keys.Left ? !stops.Any(s => s < caret) : !stops.Any(s => s > caret))
                            target = caret;
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    if (!Where(caret, out int lineIndex, out int col))
                        return;
                    List<Line> lines = Layout.Lines;
                    if (e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                    {
                        target = e.KeyCode == Keys.Home ? lines[lineIndex].FirstPos : lines[lineIndex].EndPos;
                        break;
                    }
                    int to = lineIndex + (e.KeyCode == Keys.Up ? -1 : 1);
                    if (to < 0 || to >= lines.Count)
                        return;
                    Line line = lines[to];
                    Cell cell = line.Cells.FirstOrDefault(c => c.Pos >= 0 && c.Col + c.Text.Length / 2f > col);
                    target = cell?.Pos ?? line.EndPos;
                    break;
                case Keys.Back:
                case Keys.Delete:
                    e.Handled = true;
                    DeleteKey(doc, e.KeyCode == Keys.Back);
                    return;
                default:
                    return;
            }
            e.Handled = true;
            Select(doc, e.Shift ? AnchorPos(doc) : target, target);
        }

        /// <summary>Backspace and Delete remove the selection, else the character (or element without content) before or after the caret.</summary>
        void DeleteKey(HTMLDocumentClass doc, bool back)
        {
            if (!SelectionEditable(doc))
                return;
            if (doc.SelType != "None")
                DeleteSelected(doc);
            else
            {
                List<HTMLDocumentClass.Token> tokens = doc.Tokens;
                int i = doc.Caret.Ptr.Pos;
                bool Inline(int k) => k >= 0 && k < tokens.Count && (tokens[k].Kind == HTMLDocumentClass.TokenKind.Enter || tokens[k].Kind == HTMLDocumentClass.TokenKind.Exit)
                    && !HTMLElementBase.BlockTags.Contains(tokens[k].Elem.tagName) && tokens[k].Elem.tagName != "TD" && tokens[k].Elem.tagName != "TH";
                int k0 = back ? i - 1 : i;
                while (Inline(k0))
                    k0 += back ? -1 : 1;
                if (k0 < 0 || k0 >= tokens.Count || !IsEditable(doc, back ? k0 + 1 : k0))
                    return;
                HTMLDocumentClass.Token t = tokens[k0];
                if (t.Kind == HTMLDocumentClass.TokenKind.Char)
                {
                    doc.ReplaceText(t.Text, t.Char, 1, "");
                    if (t.Text.Data.Length == 0)
                        doc.DetachNode(t.Text);
                }
                else if (t.Kind == HTMLDocumentClass.TokenKind.NoScope)
                    doc.DetachNode(t.Elem);
                else
                    return;
                if (back)
                    doc.Caret.Ptr.Locate(k0);
                Collapse(doc);
            }
            doc.SelType = "None";
            doc.Caret.Visible = true;
            ScrollToCaret(doc);
            Invalidate();
        }

        /// <summary>
        /// A typed character (WM_CHAR that the program's message filter let through) replaces the
        /// selection and goes in at the caret, into the text there when the caret stands in text.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            HTMLDocumentClass doc = DomDocument;
            if (e.Handled || doc == null || char.IsControl(e.KeyChar) || !SelectionEditable(doc))
                return;
            e.Handled = true;
            if (doc.SelType != "None")
                DeleteSelected(doc);
            MarkupPointer caret = doc.Caret.Ptr;
            caret.Locate(caret.Pos);
            string text = e.KeyChar.ToString();
            var node = caret.Container as HTMLDOMTextNode;
            bool Blank(int k) => k < 0 || k >= node.Data.Length || char.IsWhiteSpace(node.Data[k]);
            // as MSHTML: a space that would not show (after a space, at the end of the text) goes in
            // as a no-break space, which the next character typed after it makes an ordinary one
            if (e.KeyChar == ' ' && (node == null || Blank(caret.Offset - 1) || caret.Offset == node.Data.Length))
                text = "\u00A0";
            else if (e.KeyChar != ' ' && node != null && caret.Offset > 0 && node.Data[caret.Offset - 1] == '\u00A0' && !Blank(caret.Offset - 2))
                doc.ReplaceText(node, caret.Offset - 1, 1, " ");
            if (node != null && !node.IsRaw)
                doc.ReplaceText(node, caret.Offset, 0, text);
            else
                doc.InsertNodesAt(caret, new[] { new HTMLDOMTextNode(doc, text) });
            Collapse(doc);
            doc.Caret.Visible = true;
            ScrollToCaret(doc);
            Invalidate();
        }

        /// <summary>
        /// Where MSHTML calls its host's IDocHostUIHandler.UpdateUI: after the user's key or click,
        /// which may have moved the selection or changed the content. The host's browser passes it on.
        /// </summary>
        protected virtual void OnUpdateUI()
        {
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (DomDocument != null)
                OnUpdateUI();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (DomDocument != null && e.Button == MouseButtons.Left)
                OnUpdateUI();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        /// <summary>Shows the text of the page's body (no rendering), the selection highlighted and the caret.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            HTMLDocumentClass doc = DomDocument;
            TextLayout l = Layout;
            if (doc == null || l == null)
                return;
            // a paint of a part (where a menu or dialog closed) leaves the rest to the watch
            if (e.ClipRectangle.Contains(ClientRectangle))
                shownState = StateOf(doc);
            SizeF size = CharSize;
            int a = -1, b = -1;
            if (doc.SelType == "Text" && doc.SelStart.Container != null)
            {
                a = doc.SelStart.Pos;
                b = doc.SelEnd.Pos;
            }
            using (var fore = new SolidBrush(ForeColor))
            using (var highlight = new SolidBrush(SystemColors.Highlight))
            using (var highlightText = new SolidBrush(SystemColors.HighlightText))
                for (int i = scrollLine; i < l.Lines.Count; i++)
                {
                    float y = Margin + (i - scrollLine) * size.Height;
                    if (y > ClientSize.Height)
                        break;
                    foreach (Cell cell in l.Lines[i].Cells)
                    {
                        bool selected = cell.Pos >= 0 && (cell.Pos >= a && cell.End <= b || cell.Box != null && doc.SelType == "Control" && doc.SelControls.Contains(cell.Box));
                        var point = new PointF(Margin + cell.Col * size.Width, y);
                        if (selected)
                            e.Graphics.FillRectangle(highlight, point.X, y, cell.Text.Length * size.Width, size.Height);
                        e.Graphics.DrawString(cell.Text, TextFont, selected ? highlightText : cell.Box != null || cell.Pos < 0 ? Brushes.Gray : fore, point, Format);
                    }
                }
            if (Focused && doc.Caret.Visible && doc.SelType == "None" && doc.Caret.Ptr.Container != null
                && Where(doc.Caret.Ptr.Pos, out int line, out int col) && line >= scrollLine)
            {
                float x = Margin + col * size.Width;
                float y = Margin + (line - scrollLine) * size.Height;
                using (var pen = new Pen(ForeColor, 1))
                    e.Graphics.DrawLine(pen, x, y, x, y + size.Height - 1);
            }
        }
    }
}
