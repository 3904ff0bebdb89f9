// Stands in for MSHTML's document object (Microsoft.mshtml.HTMLDocumentClass: IHTMLDocument2,
// IHTMLDocument3, IMarkupServices, IDisplayServices, IMarkupContainer2): a document parsed from the
// page's HTML (by HtmlAgilityPack) into a plain tree, its collections, selection and caret, the
// editing commands that the program sends, and the markup stream that markup pointers walk:
// each element with an end tag is an opening and a closing step, an element without one (IMG, BR,
// INPUT, ...) a single step, each character of text one step. There is no layout: the caret's
// location is its place in that stream, along one line (x = place + 1, y = 1).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace mshtml
{
    public class HTMLDocumentClass : IHTMLDocument2, IHTMLDocument3, IMarkupServices, IDisplayServices, IMarkupContainer2
    {
        internal readonly HTMLDocumentNode Root;
        readonly List<WeakReference<MarkupPointer>> pointers = new List<WeakReference<MarkupPointer>>();
        int version;

        /// <summary>Counts the changes of the tree (the markup stream is made again when it changed).</summary>
        internal int Version => version;

        internal readonly MarkupPointer SelStart;
        internal readonly MarkupPointer SelEnd;
        internal string SelType = "None";
        internal List<HTMLElementBase> SelControls = new List<HTMLElementBase>();
        internal readonly HTMLCaret Caret;

        public HTMLDocumentClass(string html, string url)
        {
            this.url = url ?? "about:blank";
            Root = new HTMLDocumentNode(this);
            foreach (HTMLDOMNode node in ParseFragment(html ?? ""))
            {
                Root.Kids.Add(node);
                node.Parent = Root;
            }
            EnsureStructure();
            SelStart = new MarkupPointer(this) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Left };
            SelEnd = new MarkupPointer(this) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Right };
            Caret = new HTMLCaret(this);
        }

        #region parsing and writing

        /// <summary>IE always has HTML, HEAD and BODY: they are made when the page lacks them.</summary>
        void EnsureStructure()
        {
            HTMLElementBase html = Root.Kids.OfType<HTMLElementBase>().FirstOrDefault(e => e.tagName == "HTML");
            if (html == null)
            {
                html = CreateElementOfName("html");
                foreach (HTMLDOMNode kid in Root.Kids.ToArray())
                    Move(kid, html);
                Root.Kids.Add(html);
                html.Parent = Root;
            }
            HTMLElementBase head = html.Kids.OfType<HTMLElementBase>().FirstOrDefault(e => e.tagName == "HEAD");
            HTMLElementBase body = html.Kids.OfType<HTMLElementBase>().FirstOrDefault(e => e.tagName == "BODY");
            if (body == null)
            {
                body = CreateElementOfName("body");
                foreach (HTMLDOMNode kid in html.Kids.ToArray())
                    if (kid != head)
                        Move(kid, body);
                html.Kids.Add(body);
                body.Parent = html;
            }
            if (head == null)
            {
                head = CreateElementOfName("head");
                html.Kids.Insert(0, head);
                head.Parent = html;
            }
        }

        static void Move(HTMLDOMNode node, HTMLDOMNode newParent)
        {
            node.Parent.Kids.Remove(node);
            newParent.Kids.Add(node);
            node.Parent = newParent;
        }

        /// <summary>Parses HTML into detached nodes of this document.</summary>
        internal List<HTMLDOMNode> ParseFragment(string html)
        {
            var hap = new HtmlDocument();
            hap.LoadHtml(html);
            return hap.DocumentNode.ChildNodes.Select(Convert).Where(n => n != null).ToList();
        }

        HTMLDOMNode Convert(HtmlNode hnode)
        {
            switch (hnode.NodeType)
            {
                case HtmlNodeType.Element:
                    HTMLElementBase elem = CreateElementOfName(hnode.OriginalName.Contains(":") ? hnode.OriginalName : hnode.Name);
                    foreach (HtmlAttribute attr in hnode.Attributes)
                        elem.SetAttr(attr.OriginalName, HtmlEntity.DeEntitize(attr.Value ?? ""));
                    bool raw = elem.tagName == "SCRIPT" || elem.tagName == "STYLE";
                    foreach (HtmlNode hkid in hnode.ChildNodes)
                    {
                        HTMLDOMNode kid = raw && hkid.NodeType == HtmlNodeType.Text
                            ? new HTMLDOMTextNode(this, ((HtmlTextNode)hkid).Text)
                            : Convert(hkid);
                        if (kid != null && !elem.IsVoid)
                        {
                            elem.Kids.Add(kid);
                            kid.Parent = elem;
                        }
                    }
                    return elem;
                case HtmlNodeType.Text:
                    string text = HtmlEntity.DeEntitize(((HtmlTextNode)hnode).Text);
                    return text.Length == 0 ? null : new HTMLDOMTextNode(this, text);
                case HtmlNodeType.Comment:
                    string comment = ((HtmlCommentNode)hnode).Comment;
                    if (comment.StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase))
                        return null;
                    if (comment.StartsWith("<!--") && comment.EndsWith("-->") && comment.Length >= 7)
                        comment = comment.Substring(4, comment.Length - 7);
                    return new HTMLCommentNode(this, comment);
                default:
                    return null;
            }
        }

        static readonly HashSet<string> KnownTags = new HashSet<string>
        {
            "A", "ABBR", "ACRONYM", "ADDRESS", "AREA", "ARTICLE", "ASIDE", "AUDIO", "B", "BASE", "BASEFONT", "BDO", "BIG",
            "BLOCKQUOTE", "BODY", "BR", "BUTTON", "CANVAS", "CAPTION", "CENTER", "CITE", "CODE", "COL", "COLGROUP", "DD",
            "DEL", "DFN", "DIR", "DIV", "DL", "DT", "EM", "EMBED", "FIELDSET", "FIGCAPTION", "FIGURE", "FONT", "FOOTER",
            "FORM", "FRAME", "FRAMESET", "H1", "H2", "H3", "H4", "H5", "H6", "HEAD", "HEADER", "HR", "HTML", "I", "IFRAME",
            "IMG", "INPUT", "INS", "KBD", "LABEL", "LEGEND", "LI", "LINK", "MAIN", "MAP", "MARK", "MENU", "META", "NAV",
            "NOBR", "NOSCRIPT", "OBJECT", "OL", "OPTGROUP", "OPTION", "P", "PARAM", "PRE", "Q", "S", "SAMP", "SCRIPT",
            "SECTION", "SELECT", "SMALL", "SOURCE", "SPAN", "STRIKE", "STRONG", "STYLE", "SUB", "SUP", "TABLE", "TBODY",
            "TD", "TEXTAREA", "TFOOT", "TH", "THEAD", "TITLE", "TR", "TT", "U", "UL", "VAR", "VIDEO", "WBR",
        };

        /// <summary>An element of the class that MSHTML gives the tag.</summary>
        internal HTMLElementBase CreateElementOfName(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "BODY": return new HTMLBodyClass(this, name);
                case "A": return new HTMLAnchorElementClass(this, name);
                case "IMG": return new HTMLImgElementClass(this, name);
                case "FORM": return new HTMLFormElementClass(this, name);
                case "INPUT": return new HTMLInputElementClass(this, name);
                case "TEXTAREA": return new HTMLTextAreaElementClass(this, name);
                case "SELECT": return new HTMLSelectElementClass(this, name);
                case "OPTION": return new HTMLOptionElementClass(this, name);
                case "TABLE": return new HTMLTableClass(this, name);
                case "TR": return new HTMLTableRowClass(this, name);
                case "TD": case "TH": return new HTMLTableCellClass(this, name);
            }
            if (name.Contains(":"))
                return new HTMLGenericElementClass(this, name);
            if (!KnownTags.Contains(name.ToUpperInvariant()))
                return new HTMLUnknownElementClass(this, name);
            return new HTMLElementBase(this, name);
        }

        internal static string EncodeText(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\u00A0", "&nbsp;");
        }

        internal static string EncodeAttribute(string text)
        {
            return text.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("\u00A0", "&nbsp;");
        }

        /// <summary>An address as MSHTML gives href and src: absolute against the page's address.</summary>
        internal string ResolveUrl(string value)
        {
            if (value == null)
                return "";
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri baseUri) && (baseUri.Scheme == "http" || baseUri.Scheme == "https")
                && Uri.TryCreate(baseUri, value, out Uri resolved))
                return resolved.AbsoluteUri;
            return value;
        }

        #endregion

        #region tree changes (markup pointers keep their place)

        internal IEnumerable<MarkupPointer> Pointers()
        {
            pointers.RemoveAll(w => !w.TryGetTarget(out _));
            foreach (var w in pointers.ToArray())
                if (w.TryGetTarget(out MarkupPointer p) && p.Container != null)
                    yield return p;
        }

        internal void Register(MarkupPointer pointer)
        {
            pointers.Add(new WeakReference<MarkupPointer>(pointer));
        }

        internal void InsertNode(HTMLDOMNode parent, int index, HTMLDOMNode node)
        {
            if (node.Parent != null)
                DetachNode(node);
            parent.Kids.Insert(index, node);
            node.Parent = parent;
            foreach (MarkupPointer p in Pointers())
                if (p.Container == parent && (p.Offset > index || p.Offset == index && p.Gravity == _POINTER_GRAVITY.POINTER_GRAVITY_Right))
                    p.Offset++;
            version++;
        }

        /// <summary>Takes the node out of the tree; pointers inside it move to where it stood.</summary>
        internal void DetachNode(HTMLDOMNode node)
        {
            HTMLDOMNode parent = node.Parent;
            if (parent == null)
                return;
            int index = node.Index;
            foreach (MarkupPointer p in Pointers())
            {
                if (p.Container.IsInside(node))
                {
                    p.Container = parent;
                    p.Offset = index;
                }
                else if (p.Container == parent && p.Offset > index)
                    p.Offset--;
            }
            parent.Kids.RemoveAt(index);
            node.Parent = null;
            version++;
        }

        /// <summary>New text data: the changed middle (between the common start and end) is replaced.</summary>
        internal void SetText(HTMLDOMTextNode text, string value)
        {
            string old = text.Data;
            int pre = 0;
            while (pre < old.Length && pre < value.Length && old[pre] == value[pre])
                pre++;
            int suf = 0;
            while (suf < old.Length - pre && suf < value.Length - pre && old[old.Length - 1 - suf] == value[value.Length - 1 - suf])
                suf++;
            ReplaceText(text, pre, old.Length - pre - suf, value.Substring(pre, value.Length - pre - suf));
        }

        internal void ReplaceText(HTMLDOMTextNode text, int start, int count, string insert)
        {
            text.Data = text.Data.Substring(0, start) + insert + text.Data.Substring(start + count);
            foreach (MarkupPointer p in Pointers())
            {
                if (p.Container != text || p.Offset < start)
                    continue;
                if (p.Offset > start + count)
                    p.Offset += insert.Length - count;
                else
                    p.Offset = p.Gravity == _POINTER_GRAVITY.POINTER_GRAVITY_Right ? start + insert.Length : start;
            }
            version++;
        }

        /// <summary>Splits a text node at k; the second part follows it, with the pointers that lie in it.</summary>
        internal HTMLDOMTextNode SplitText(HTMLDOMTextNode text, int k)
        {
            var rest = new HTMLDOMTextNode(this, text.Data.Substring(k));
            text.Data = text.Data.Substring(0, k);
            InsertNode(text.Parent, text.Index + 1, rest);
            foreach (MarkupPointer p in Pointers())
                if (p.Container == text && (p.Offset > k || p.Offset == k && p.Gravity == _POINTER_GRAVITY.POINTER_GRAVITY_Right))
                {
                    p.Container = rest;
                    p.Offset -= k;
                }
            return rest;
        }

        /// <summary>
        /// The place (parent, index) where nodes are inserted for a boundary; a text node is split
        /// there, and pointers at the boundary are placed so that those with right gravity end up
        /// behind the inserted nodes and those with left gravity before them.
        /// </summary>
        internal void InsertionPlace(HTMLDOMNode container, int offset, out HTMLDOMNode parent, out int index)
        {
            if (container is HTMLDOMTextNode text)
            {
                parent = text.Parent;
                if (offset > 0 && offset < text.Data.Length)
                {
                    SplitText(text, offset);
                    index = text.Index + 1;
                }
                else
                {
                    index = offset == 0 ? text.Index : text.Index + 1;
                    foreach (MarkupPointer p in Pointers())
                        if (p.Container == text && p.Offset == offset)
                        {
                            bool after = p.Gravity == _POINTER_GRAVITY.POINTER_GRAVITY_Right;
                            if (offset == 0 ? !after : after)
                            {
                                p.Container = parent;
                                p.Offset = index;
                            }
                        }
                }
            }
            else
            {
                parent = container;
                index = Math.Min(offset, container.Kids.Count);
            }
        }

        internal void InsertNodesAt(MarkupPointer at, IEnumerable<HTMLDOMNode> nodes)
        {
            InsertionPlace(at.Container, at.Offset, out HTMLDOMNode parent, out int index);
            foreach (HTMLDOMNode node in nodes.ToList())
                InsertNode(parent, index++, node);
        }

        #endregion

        #region markup stream

        internal enum TokenKind { Enter, Exit, NoScope, Char }

        internal struct Token
        {
            public TokenKind Kind;
            public HTMLElementBase Elem;
            public HTMLDOMTextNode Text;
            public int Char;
        }

        class Stream
        {
            public int Version;
            public readonly List<Token> Tokens = new List<Token>();
            public readonly Dictionary<HTMLDOMNode, int> Start = new Dictionary<HTMLDOMNode, int>();
            public readonly Dictionary<HTMLDOMNode, int> End = new Dictionary<HTMLDOMNode, int>();
            /// <summary>For each place, how many text steps (characters, elements without end tag) lie before it.</summary>
            public readonly List<int> TextBefore = new List<int>();
            public readonly List<HTMLElementBase> Elements = new List<HTMLElementBase>();
            public readonly Dictionary<HTMLElementBase, int> ElementIndex = new Dictionary<HTMLElementBase, int>();
        }

        Stream stream;

        Stream Current
        {
            get
            {
                if (stream != null && stream.Version == version)
                    return stream;
                stream = new Stream { Version = version };
                Build(Root, stream);
                int count = 0;
                stream.TextBefore.Add(0);
                foreach (Token t in stream.Tokens)
                {
                    if (t.Kind == TokenKind.Char || t.Kind == TokenKind.NoScope)
                        count++;
                    stream.TextBefore.Add(count);
                }
                return stream;
            }
        }

        static void Build(HTMLDOMNode node, Stream s)
        {
            s.Start[node] = s.Tokens.Count;
            switch (node)
            {
                case HTMLElementBase elem:
                    s.ElementIndex[elem] = s.Elements.Count;
                    s.Elements.Add(elem);
                    if (elem.IsVoid)
                        s.Tokens.Add(new Token { Kind = TokenKind.NoScope, Elem = elem });
                    else
                    {
                        s.Tokens.Add(new Token { Kind = TokenKind.Enter, Elem = elem });
                        foreach (HTMLDOMNode kid in elem.Kids)
                            Build(kid, s);
                        s.Tokens.Add(new Token { Kind = TokenKind.Exit, Elem = elem });
                    }
                    break;
                case HTMLDOMTextNode text:
                    for (int i = 0; i < text.Data.Length; i++)
                        s.Tokens.Add(new Token { Kind = TokenKind.Char, Text = text, Char = i });
                    break;
                case HTMLDocumentNode _:
                    foreach (HTMLDOMNode kid in node.Kids)
                        Build(kid, s);
                    break;
            }
            s.End[node] = s.Tokens.Count;
        }

        internal List<Token> Tokens => Current.Tokens;

        internal List<HTMLElementBase> AllElements() => Current.Elements;

        /// <summary>The element's place in the all collection; -1 when it is not in the document.</summary>
        internal int SourceIndex(HTMLElementBase elem) => Current.ElementIndex.TryGetValue(elem, out int index) ? index : -1;

        internal int TextOffset(int position) => Current.TextBefore[position];

        internal int EndOf(HTMLDOMNode node) => Current.End[node];

        /// <summary>The place in the stream of a boundary (container, offset).</summary>
        internal int Position(HTMLDOMNode container, int offset)
        {
            Stream s = Current;
            if (!s.Start.ContainsKey(container))
                throw new InvalidOperationException("The markup pointer is not in the document.");
            if (container is HTMLDOMTextNode text)
                return s.Start[text] + Math.Max(0, Math.Min(offset, text.Data.Length));
            if (container is HTMLElementBase elem && elem.IsVoid)
                return s.End[elem];
            if (offset < container.Kids.Count)
                return s.Start[container.Kids[Math.Max(0, offset)]];
            return s.End[container] - (container is HTMLElementBase ? 1 : 0);
        }

        /// <summary>The boundary for a place in the stream, inside text where text touches it.</summary>
        internal void Locate(int position, out HTMLDOMNode container, out int offset)
        {
            List<Token> tokens = Tokens;
            position = Math.Max(0, Math.Min(position, tokens.Count));
            if (position > 0 && tokens[position - 1].Kind == TokenKind.Char)
            {
                container = tokens[position - 1].Text;
                offset = tokens[position - 1].Char + 1;
            }
            else if (position < tokens.Count)
            {
                Token t = tokens[position];
                switch (t.Kind)
                {
                    case TokenKind.Char:
                        container = t.Text;
                        offset = t.Char;
                        break;
                    case TokenKind.Exit:
                        container = t.Elem;
                        offset = t.Elem.Kids.Count;
                        break;
                    default:
                        container = t.Elem.Parent;
                        offset = t.Elem.Index;
                        break;
                }
            }
            else
            {
                container = Root;
                offset = Root.Kids.Count;
            }
        }

        /// <summary>The element whose content holds the place.</summary>
        internal HTMLElementBase Scope(int position)
        {
            Locate(position, out HTMLDOMNode container, out _);
            if (container is HTMLDOMTextNode)
                container = container.Parent;
            return container as HTMLElementBase;
        }

        /// <summary>Removes what lies between two places: whole elements and text; elements cut by an end stay.</summary>
        internal void RemoveBetween(int a, int b)
        {
            if (a >= b)
                return;
            Stream s = Current;
            var elems = new List<HTMLElementBase>();
            var texts = new Dictionary<HTMLDOMTextNode, int[]>();
            for (int i = a; i < b;)
            {
                Token t = s.Tokens[i];
                if (t.Kind == TokenKind.Enter && s.End[t.Elem] <= b || t.Kind == TokenKind.NoScope)
                {
                    elems.Add(t.Elem);
                    i = s.End[t.Elem];
                    continue;
                }
                if (t.Kind == TokenKind.Char)
                {
                    if (texts.TryGetValue(t.Text, out int[] span))
                        span[1] = t.Char;
                    else
                        texts[t.Text] = new[] { t.Char, t.Char };
                }
                i++;
            }
            foreach (var kv in texts)
            {
                ReplaceText(kv.Key, kv.Value[0], kv.Value[1] - kv.Value[0] + 1, "");
                if (kv.Key.Data.Length == 0)
                    DetachNode(kv.Key);
            }
            foreach (HTMLElementBase elem in elems)
                DetachNode(elem);
        }

        /// <summary>HTML of what lies between two places; elements cut by an end are closed or opened around it.</summary>
        internal string HtmlBetween(int a, int b)
        {
            List<Token> tokens = Tokens;
            var sb = new StringBuilder();
            var open = new List<HTMLElementBase>();
            var prefix = new StringBuilder();
            for (int i = a; i < b && i < tokens.Count; i++)
            {
                Token t = tokens[i];
                switch (t.Kind)
                {
                    case TokenKind.Enter:
                        t.Elem.WriteStartTag(sb);
                        open.Add(t.Elem);
                        break;
                    case TokenKind.Exit:
                        if (open.Count > 0 && open[open.Count - 1] == t.Elem)
                            open.RemoveAt(open.Count - 1);
                        else
                        {
                            var start = new StringBuilder();
                            t.Elem.WriteStartTag(start);
                            prefix.Insert(0, start.ToString());
                        }
                        t.Elem.WriteEndTag(sb);
                        break;
                    case TokenKind.NoScope:
                        t.Elem.WriteHtml(sb);
                        break;
                    case TokenKind.Char:
                        char c = t.Text.Data[t.Char];
                        sb.Append(t.Text.IsRaw ? c.ToString() : EncodeText(c.ToString()));
                        break;
                }
            }
            for (int i = open.Count - 1; i >= 0; i--)
                open[i].WriteEndTag(sb);
            return prefix.ToString() + sb.ToString();
        }

        internal string TextBetween(int a, int b)
        {
            List<Token> tokens = Tokens;
            var sb = new StringBuilder();
            for (int i = a; i < b && i < tokens.Count; i++)
            {
                Token t = tokens[i];
                if (t.Kind == TokenKind.Char && !t.Text.IsRaw)
                    sb.Append(t.Text.Data[t.Char]);
                else if (t.Kind == TokenKind.Enter && HTMLElementBase.BlockTags.Contains(t.Elem.tagName) && sb.Length > 0 && sb[sb.Length - 1] != '\n')
                    sb.Append("\r\n");
                else if (t.Kind == TokenKind.NoScope && t.Elem.tagName == "BR")
                    sb.Append("\r\n");
            }
            return sb.ToString();
        }

        #endregion

        #region IHTMLDocument2, IHTMLDocument3

        public string url { get; internal set; }

        public IHTMLElement documentElement => Root.Kids.OfType<HTMLElementBase>().FirstOrDefault(e => e.tagName == "HTML");

        /// <summary>
        /// For a frameset page MSHTML gives the FRAMESET element as the body; this stub returns
        /// only a BODY element, the first one in source order, and EnsureStructure adds an empty
        /// one when the page has none.
        /// </summary>
        public IHTMLElement body => AllElements().FirstOrDefault(e => e.tagName == "BODY");

        /// <summary>
        /// Each read copies the current element list with ToList, so a collection the caller keeps
        /// does not follow later insertions or removals, whereas MSHTML's all collection is live
        /// and reflects the tree as it changes.
        /// </summary>
        public IHTMLElementCollection all => new HTMLElementCollection(AllElements().ToList());

        public IHTMLSelectionObject selection => new HTMLSelectionObject(this);

        public IHTMLStyleSheetsCollection styleSheets => new HTMLStyleSheetsCollection(this);

        public IHTMLElement createElement(string eTag)
        {
            string name = eTag.Trim().TrimStart('<').TrimEnd('>').Trim();
            return CreateElementOfName(name);
        }

        public IHTMLDOMNode createTextNode(string text) => new HTMLDOMTextNode(this, text);

        public IHTMLElement getElementById(string v) => AllElements().FirstOrDefault(e => e.GetAttr("id") == v);

        /// <summary>No layout here: a point on the caret's line (y = 1) is the place x - 1 of the stream.</summary>
        public IHTMLElement elementFromPoint(int x, int y)
        {
            if (y == 1 && x >= 1 && x - 1 <= Tokens.Count)
                return Scope(x - 1);
            return null;
        }

        /// <summary>
        /// The editing commands that the program sends: SelectAll, Copy, Cut and Paste (through the
        /// Windows Forms clipboard, as HTML and text). Others are not supported and give false.
        /// </summary>
        public bool execCommand(string cmdID, bool showUI = false, object value = null)
        {
            // showUI and value are ignored for every command here; in MSHTML showUI can open a
            // dialog for some commands, and value carries the argument of commands such as
            // FontName or CreateLink.
            switch (cmdID.ToLowerInvariant())
            {
                case "selectall":
                    var all = new HTMLTxtRange(this);
                    all.moveToElementText(body);
                    all.select();
                    return true;
                case "copy":
                    return CopySelection();
                case "cut":
                    if (!CopySelection())
                        return false;
                    DeleteSelection();
                    return true;
                case "paste":
                    string html = ClipboardHtml();
                    if (html == null)
                        return false;
                    var range = new HTMLSelectionObject(this).createRange() as HTMLTxtRange;
                    if (range == null)
                    {
                        DeleteSelection();
                        range = (HTMLTxtRange)new HTMLSelectionObject(this).createRange();
                    }
                    range.pasteHTML(html);
                    range.select();
                    return true;
                // MSHTML carries out many more command identifiers, such as Bold, Italic, Delete
                // or Undo; this stub leaves the document unchanged for all of them.
                default:
                    return false;
            }
        }

        string SelectedHtml(out string text)
        {
            if (SelType == "Control")
            {
                text = "";
                return string.Concat(SelControls.Select(e => e.outerHTML));
            }
            if (SelType == "Text" && SelStart.Container != null)
            {
                int a = SelStart.Pos, b = SelEnd.Pos;
                text = TextBetween(a, b);
                return HtmlBetween(a, b);
            }
            text = null;
            return null;
        }

        bool CopySelection()
        {
            string html = SelectedHtml(out string text);
            if (html == null)
                return false;
            var data = new System.Windows.Forms.DataObject();
            data.SetData(System.Windows.Forms.DataFormats.Html, ClipboardHtmlFormat(html));
            data.SetData(System.Windows.Forms.DataFormats.UnicodeText, text ?? "");
            System.Windows.Forms.Clipboard.SetDataObject(data, true);
            return true;
        }

        void DeleteSelection()
        {
            if (SelType == "Control")
            {
                HTMLElementBase first = SelControls.FirstOrDefault(e => e.Parent != null);
                if (first != null)
                    SelStart.MoveAdjacentToElement(first, _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin);
                foreach (HTMLElementBase elem in SelControls)
                    DetachNode(elem);
                SelControls.Clear();
                SelEnd.MoveToPointer(SelStart);
            }
            else if (SelStart.Container != null)
                RemoveBetween(SelStart.Pos, SelEnd.Pos);
            SelType = "None";
            Caret.Ptr.MoveToPointer(SelStart);
        }

        /// <summary>The clipboard's "HTML Format": a header of offsets, then the fragment between markers.</summary>
        static string ClipboardHtmlFormat(string fragment)
        {
            const string header = "Version:0.9\r\nStartHTML:{0:D10}\r\nEndHTML:{1:D10}\r\nStartFragment:{2:D10}\r\nEndFragment:{3:D10}\r\n";
            string pre = "<html><body>\r\n<!--StartFragment-->";
            string post = "<!--EndFragment-->\r\n</body></html>";
            int headerLength = string.Format(header, 0, 0, 0, 0).Length;
            int startFragment = headerLength + Encoding.UTF8.GetByteCount(pre);
            int endFragment = startFragment + Encoding.UTF8.GetByteCount(fragment);
            int endHtml = endFragment + Encoding.UTF8.GetByteCount(post);
            return string.Format(header, headerLength, endHtml, startFragment, endFragment) + pre + fragment + post;
        }

        static string ClipboardHtml()
        {
            System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            if (data == null)
                return null;
            if (data.GetDataPresent(System.Windows.Forms.DataFormats.Html) && data.GetData(System.Windows.Forms.DataFormats.Html) is string html)
            {
                int start = html.IndexOf("<!--StartFragment-->", StringComparison.Ordinal);
                int end = html.IndexOf("<!--EndFragment-->", StringComparison.Ordinal);
                if (start >= 0 && end > start)
                    return html.Substring(start + "<!--StartFragment-->".Length, end - start - "<!--StartFragment-->".Length);
                return html;
            }
            if (data.GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText) && data.GetData(System.Windows.Forms.DataFormats.UnicodeText) is string text)
                return EncodeText(text).Replace("\r\n", "<br>").Replace("\n", "<br>");
            return null;
        }

        #endregion

        #region IMarkupServices, IDisplayServices

        public void CreateMarkupPointer(out IMarkupPointer ppPointer)
        {
            ppPointer = new MarkupPointer(this);
        }

        /// <summary>
        /// Inserts the element so that it begins at the start pointer and ends at the finish pointer:
        /// the content between becomes its content. Elements cut by either end are split there.
        /// </summary>
        public void InsertElement(IHTMLElement pElementInsert, IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish)
        {
            var elem = (HTMLElementBase)pElementInsert;
            var start = new MarkupPointer(this) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Left };
            var end = new MarkupPointer(this) { Gravity = _POINTER_GRAVITY.POINTER_GRAVITY_Right };
            start.MoveToPointer(pPointerStart);
            end.MoveToPointer(pPointerFinish ?? pPointerStart);
            int a = start.Pos, b = end.Pos;
            if (a > b)
            {
                start.Locate(b);
                end.Locate(a);
            }
            DetachNode(elem);
            if (start.Pos == end.Pos)
            {
                InsertNodesAt(start, new[] { elem });
                return;
            }
            // Both ends as (parent, index) places in the same parent, splitting text and elements;
            // the two pointers are live, so each split keeps the other end in its place.
            InsertionPlace(end.Container, end.Offset, out HTMLDOMNode endParent, out int endIndex);
            end.Container = endParent;
            end.Offset = endIndex;
            InsertionPlace(start.Container, start.Offset, out HTMLDOMNode startParent, out int startIndex);
            start.Container = startParent;
            start.Offset = startIndex;
            HTMLDOMNode common = CommonAncestor(start.Container, end.Container);
            while (end.Container != common)
                ClimbEnd(end);
            while (start.Container != common)
                ClimbStart(start, end);
            HTMLDOMNode[] moved = common.Kids.Skip(start.Offset).Take(end.Offset - start.Offset).ToArray();
            foreach (HTMLDOMNode node in moved)
                InsertNode(elem, elem.Kids.Count, node);
            InsertNode(common, start.Offset, elem);
        }

        static HTMLDOMNode CommonAncestor(HTMLDOMNode a, HTMLDOMNode b)
        {
            for (HTMLDOMNode n = a; n != null; n = n.Parent)
                if (b.IsInside(n))
                    return n;
            return null;
        }

        /// <summary>Moves an end place up to the parent, splitting the element when the place is inside it.</summary>
        void ClimbEnd(MarkupPointer end)
        {
            HTMLDOMNode c = end.Container;
            int i = end.Offset;
            HTMLDOMNode parent = c.Parent;
            int index = c.Index;
            if (i > 0 && i < c.Kids.Count)
                SplitElement((HTMLElementBase)c, i);
            end.Container = parent;
            end.Offset = i == 0 ? index : index + 1;
        }

        void ClimbStart(MarkupPointer start, MarkupPointer end)
        {
            HTMLDOMNode c = start.Container;
            int i = start.Offset;
            HTMLDOMNode parent = c.Parent;
            int index = c.Index;
            if (i > 0 && i < c.Kids.Count)
                SplitElement((HTMLElementBase)c, i);
            start.Container = parent;
            start.Offset = i == 0 ? index : index + 1;
        }

        void SplitElement(HTMLElementBase elem, int i)
        {
            var clone = (HTMLElementBase)elem.cloneNode(false);
            foreach (HTMLDOMNode kid in elem.Kids.Skip(i).ToArray())
                InsertNode(clone, clone.Kids.Count, kid);
            InsertNode(elem.Parent, elem.Index + 1, clone);
        }

        public void remove(IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish)
        {
            RemoveBetween(((MarkupPointer)pPointerStart).Pos, ((MarkupPointer)pPointerFinish).Pos);
        }

        public void MovePointersToRange(IHTMLTxtRange pIRange, IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish)
        {
            var range = (HTMLTxtRange)pIRange;
            pPointerStart.MoveToPointer(range.Start);
            pPointerFinish.MoveToPointer(range.End);
        }

        public void MoveRangeToPointers(IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish, IHTMLTxtRange pIRange)
        {
            var range = (HTMLTxtRange)pIRange;
            var start = (MarkupPointer)pPointerStart;
            var finish = (MarkupPointer)pPointerFinish;
            if (start.Pos > finish.Pos)
            {
                var swap = start;
                start = finish;
                finish = swap;
            }
            range.Start.MoveToPointer(start);
            range.End.MoveToPointer(finish);
        }

        public void CreateDisplayPointer(out IDisplayPointer ppDispPointer)
        {
            ppDispPointer = new DisplayPointer(this);
        }

        public void GetCaret(out IHTMLCaret ppCaret)
        {
            ppCaret = Caret;
        }

        #endregion
    }
}
