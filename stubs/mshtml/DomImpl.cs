// Stands in for MSHTML's DOM objects (Microsoft.mshtml: HTMLDOMTextNode, HTMLCommentElement and the
// HTML*ElementClass classes): a plain tree of elements, text and comment nodes with attributes and an
// inline style, read and written through the interop interfaces that the program's files call.
// Every change of the tree goes through the owning document, which keeps its markup pointers in place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace mshtml
{
    /// <summary>A node of the tree: element, text, comment or the document's root.</summary>
    public abstract class HTMLDOMNode : IHTMLDOMNode
    {
        internal HTMLDocumentClass Doc;
        internal HTMLDOMNode Parent;
        internal readonly List<HTMLDOMNode> Kids = new List<HTMLDOMNode>();

        protected HTMLDOMNode(HTMLDocumentClass doc)
        {
            Doc = doc;
        }

        public abstract int nodeType { get; }

        public abstract object nodeValue { get; set; }

        public IHTMLDOMNode parentNode => Parent;

        public virtual object attributes => null;

        public IHTMLDOMNode firstChild => Kids.Count > 0 ? Kids[0] : null;

        public IHTMLDOMNode lastChild => Kids.Count > 0 ? Kids[Kids.Count - 1] : null;

        internal int Index => Parent == null ? -1 : Parent.Kids.IndexOf(this);

        public IHTMLDOMNode previousSibling => Parent != null && Index > 0 ? Parent.Kids[Index - 1] : null;

        public IHTMLDOMNode nextSibling => Parent != null && Index < Parent.Kids.Count - 1 ? Parent.Kids[Index + 1] : null;

        internal bool IsInside(HTMLDOMNode ancestor)
        {
            for (HTMLDOMNode n = this; n != null; n = n.Parent)
                if (n == ancestor)
                    return true;
            return false;
        }

        public IHTMLDOMNode insertBefore(IHTMLDOMNode newChild, object refChild = null)
        {
            var node = (HTMLDOMNode)newChild;
            if (refChild is HTMLDOMNode refNode && refNode.Parent == this)
            {
                Doc.DetachNode(node);
                Doc.InsertNode(this, refNode.Index, node);
            }
            else
            {
                Doc.DetachNode(node);
                Doc.InsertNode(this, Kids.Count, node);
            }
            return node;
        }

        public IHTMLDOMNode appendChild(IHTMLDOMNode newChild) => insertBefore(newChild, null);

        public IHTMLDOMNode removeChild(IHTMLDOMNode oldChild)
        {
            var node = (HTMLDOMNode)oldChild;
            if (node.Parent != this)
                throw new ArgumentException("The node is not a child of this node.");
            Doc.DetachNode(node);
            return node;
        }

        public IHTMLDOMNode replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild)
        {
            var oldNode = (HTMLDOMNode)oldChild;
            if (oldNode.Parent != this)
                throw new ArgumentException("The node is not a child of this node.");
            insertBefore(newChild, oldNode);
            Doc.DetachNode(oldNode);
            return oldNode;
        }

        public IHTMLDOMNode cloneNode(bool fDeep)
        {
            HTMLDOMNode clone = CloneShallow();
            if (fDeep)
                foreach (HTMLDOMNode kid in Kids)
                    clone.Kids.Add(((HTMLDOMNode)kid.cloneNode(true)).WithParent(clone));
            return clone;
        }

        HTMLDOMNode WithParent(HTMLDOMNode parent)
        {
            Parent = parent;
            return this;
        }

        internal abstract HTMLDOMNode CloneShallow();

        /// <summary>With fDeep the node leaves with its subtree; without it its children take its place.</summary>
        public IHTMLDOMNode removeNode(bool fDeep = false)
        {
            if (Parent == null)
                return this;
            if (!fDeep)
            {
                HTMLDOMNode parent = Parent;
                foreach (HTMLDOMNode kid in Kids.ToArray())
                {
                    Doc.DetachNode(kid);
                    Doc.InsertNode(parent, Index, kid);
                }
            }
            Doc.DetachNode(this);
            return this;
        }

        /// <summary>The two nodes exchange their places in the tree.</summary>
        public IHTMLDOMNode swapNode(IHTMLDOMNode otherNode)
        {
            var other = (HTMLDOMNode)otherNode;
            if (other == this)
                return this;
            if (other.Parent == null)
            {
                if (Parent != null)
                    Parent.replaceChild(other, this);
                return this;
            }
            if (Parent == null)
            {
                other.Parent.replaceChild(this, other);
                return this;
            }
            var marker = new HTMLDOMTextNode(Doc, "");
            Parent.insertBefore(marker, this);
            other.Parent.insertBefore(this, other);
            marker.Parent.insertBefore(other, marker);
            Doc.DetachNode(marker);
            return this;
        }

        internal abstract void WriteHtml(StringBuilder sb);

        internal virtual void WriteText(StringBuilder sb)
        {
            foreach (HTMLDOMNode kid in Kids)
                kid.WriteText(sb);
        }

        internal string TextContent()
        {
            var sb = new StringBuilder();
            AppendData(sb);
            return sb.ToString();
        }

        void AppendData(StringBuilder sb)
        {
            if (this is HTMLDOMTextNode text)
                sb.Append(text.Data);
            foreach (HTMLDOMNode kid in Kids)
                kid.AppendData(sb);
        }

        internal IEnumerable<HTMLDOMNode> Descendants()
        {
            foreach (HTMLDOMNode kid in Kids)
            {
                yield return kid;
                foreach (HTMLDOMNode d in kid.Descendants())
                    yield return d;
            }
        }
    }

    /// <summary>The document node at the top of the tree (nodeType 9), parent of the HTML element.</summary>
    public class HTMLDocumentNode : HTMLDOMNode
    {
        internal HTMLDocumentNode(HTMLDocumentClass doc) : base(doc) { }

        public override int nodeType => 9;

        public override object nodeValue { get => null; set { } }

        internal override HTMLDOMNode CloneShallow() => new HTMLDocumentNode(Doc);

        internal override void WriteHtml(StringBuilder sb)
        {
            foreach (HTMLDOMNode kid in Kids)
                kid.WriteHtml(sb);
        }
    }

    public class HTMLDOMTextNode : HTMLDOMNode, IHTMLDOMTextNode
    {
        internal string Data;

        internal HTMLDOMTextNode(HTMLDocumentClass doc, string data) : base(doc)
        {
            Data = data ?? "";
        }

        public override int nodeType => 3;

        public string data
        {
            get => Data;
            set => Doc.SetText(this, value ?? "");
        }

        public override object nodeValue { get => Data; set => data = value?.ToString(); }

        internal override HTMLDOMNode CloneShallow() => new HTMLDOMTextNode(Doc, Data);

        internal bool IsRaw => Parent is HTMLElementBase e && (e.tagName == "SCRIPT" || e.tagName == "STYLE");

        internal override void WriteHtml(StringBuilder sb)
        {
            sb.Append(IsRaw ? Data : HTMLDocumentClass.EncodeText(Data));
        }

        /// <summary>As MSHTML's innerText: runs of white space as one space, none at the start of a line.</summary>
        internal override void WriteText(StringBuilder sb)
        {
            if (IsRaw)
                return;
            string text = System.Text.RegularExpressions.Regex.Replace(Data, "[ \t\r\n]+", " ");
            if (sb.Length == 0 || sb[sb.Length - 1] == '\n' || sb[sb.Length - 1] == ' ')
                text = text.TrimStart(' ');
            sb.Append(text);
        }
    }

    public class HTMLCommentNode : HTMLDOMNode
    {
        internal string Data;

        internal HTMLCommentNode(HTMLDocumentClass doc, string data) : base(doc)
        {
            Data = data ?? "";
        }

        public override int nodeType => 8;

        public override object nodeValue { get => Data; set => Data = value?.ToString() ?? ""; }

        internal override HTMLDOMNode CloneShallow() => new HTMLCommentNode(Doc, Data);

        internal override void WriteHtml(StringBuilder sb)
        {
            sb.Append("<!--").Append(Data).Append("-->");
        }

        internal override void WriteText(StringBuilder sb) { }
    }

    /// <summary>An element: tag, attributes in order, inline style, children.</summary>
    public class HTMLElementBase : HTMLDOMNode, IHTMLElement, IHTMLElement2
    {
        internal static readonly HashSet<string> VoidTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AREA", "BASE", "BASEFONT", "BR", "COL", "EMBED", "FRAME", "HR", "IMG", "INPUT", "ISINDEX", "KEYGEN",
            "LINK", "META", "PARAM", "SOURCE", "TRACK", "WBR",
        };

        /// <summary>The name as written in the page (e.g. "mex:KlientDirective"), used when writing HTML.</summary>
        internal readonly string Name;
        internal readonly List<KeyValuePair<string, string>> Attrs = new List<KeyValuePair<string, string>>();
        internal readonly HTMLStyle InlineStyle = new HTMLStyle();
        HTMLCurrentStyle computedStyle;

        internal HTMLElementBase(HTMLDocumentClass doc, string name) : base(doc)
        {
            Name = name.Contains(":") ? name : name.ToLowerInvariant();
            tagName = name.ToUpperInvariant();
            InlineStyle.Changed = () => SetAttr("style", InlineStyle.cssText.Length > 0 ? InlineStyle.cssText : null, false);
        }

        public override int nodeType => 1;

        public override object nodeValue { get => null; set { } }

        public string tagName { get; }

        internal bool IsVoid => VoidTags.Contains(tagName);

        internal HTMLCurrentStyle CurrentStyle => computedStyle ?? (computedStyle = new HTMLCurrentStyle(this));

        internal override HTMLDOMNode CloneShallow()
        {
            HTMLElementBase clone = Doc.CreateElementOfName(Name);
            foreach (var a in Attrs)
                clone.SetAttr(a.Key, a.Value, true);
            return clone;
        }

        #region attributes

        static string AttrName(string name)
        {
            switch (name)
            {
                case "className": return "class";
                case "htmlFor": return "for";
                default: return name;
            }
        }

        internal string GetAttr(string name)
        {
            name = AttrName(name);
            foreach (var a in Attrs)
                if (string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase))
                    return a.Value;
            return null;
        }

        /// <summary>Sets (or with null removes) an attribute; the style attribute is kept in step with the inline style.</summary>
        internal void SetAttr(string name, string value, bool updateStyle = true)
        {
            name = AttrName(name);
            int index = Attrs.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
            if (value == null)
            {
                if (index >= 0)
                    Attrs.RemoveAt(index);
            }
            else if (index >= 0)
                Attrs[index] = new KeyValuePair<string, string>(Attrs[index].Key, value);
            else
                Attrs.Add(new KeyValuePair<string, string>(name, value));

            if (updateStyle && string.Equals(name, "style", StringComparison.OrdinalIgnoreCase))
            {
                Action changed = InlineStyle.Changed;
                InlineStyle.Changed = null;
                InlineStyle.cssText = value ?? "";
                InlineStyle.Changed = changed;
            }
        }

        /// <summary>
        /// The flags argument is ignored in this stub, so attribute names always match without
        /// regard to case; in MSHTML, a flags value of 1 (the default here) makes the match
        /// case-sensitive.
        /// </summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
        {
            SetAttr(strAttributeName, AttributeValue is bool b ? (b ? "true" : "false") : AttributeValue?.ToString() ?? "");
        }

        /// <summary>
        /// The flags argument is ignored in this stub, and the result is always the stored string
        /// or null; in MSHTML, getAttribute can return the typed property value, such as a number
        /// or boolean, unless the flags ask for a string.
        /// </summary>
        public object getAttribute(string strAttributeName, int lFlags = 0) => GetAttr(strAttributeName);

        public bool removeAttribute(string strAttributeName, int lFlags = 1)
        {
            bool had = GetAttr(strAttributeName) != null;
            SetAttr(strAttributeName, null);
            return had;
        }

        public override object attributes => new HTMLAttributeCollection(Attrs.Select(a => a.Key).ToArray());

        public string className { get => GetAttr("class"); set => SetAttr("class", value); }

        public string id { get => GetAttr("id") ?? ""; set => SetAttr("id", value); }

        public string title { get => GetAttr("title") ?? ""; set => SetAttr("title", value); }

        /// <summary>
        /// These handler properties only store what is assigned in this stub, and nothing ever
        /// calls them; in MSHTML, assigning a handler here attaches it to the element's events.
        /// </summary>
        public object onclick { get; set; }
        public object onmousedown { get; set; }
        public object onmouseup { get; set; }
        public object onmouseover { get; set; }
        public object onmouseout { get; set; }

        #endregion

        public IHTMLElement parentElement => Parent as IHTMLElement;

        public IHTMLStyle style => InlineStyle;

        public IHTMLCurrentStyle currentStyle => CurrentStyle;

        public object document => Doc;

        public int sourceIndex => Doc.SourceIndex(this);

        // No layout here: elements have no size.
        public int offsetWidth => 0;
        public int offsetHeight => 0;

        /// <summary>
        /// This always gives an all-zero rectangle in this stub, unlike MSHTML, which gives the
        /// element's laid-out position and size.
        /// </summary>
        public IHTMLRect getBoundingClientRect() => new HTMLRect();

        public object children => new HTMLElementCollection(Kids.OfType<HTMLElementBase>().ToList());

        public object all => new HTMLElementCollection(Descendants().OfType<HTMLElementBase>().ToList());

        public string innerHTML
        {
            get
            {
                var sb = new StringBuilder();
                foreach (HTMLDOMNode kid in Kids)
                    kid.WriteHtml(sb);
                return sb.ToString();
            }
            set
            {
                foreach (HTMLDOMNode kid in Kids.ToArray())
                    Doc.DetachNode(kid);
                foreach (HTMLDOMNode node in Doc.ParseFragment(value ?? ""))
                    Doc.InsertNode(this, Kids.Count, node);
            }
        }

        /// <summary>The text of the element: line breaks for BR and between block elements.</summary>
        public string innerText
        {
            get
            {
                var sb = new StringBuilder();
                WriteText(sb);
                return sb.ToString().Trim('\r', '\n');
            }
            set
            {
                foreach (HTMLDOMNode kid in Kids.ToArray())
                    Doc.DetachNode(kid);
                string[] lines = (value ?? "").Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                        Doc.InsertNode(this, Kids.Count, Doc.CreateElementOfName("br"));
                    if (lines[i].Length > 0)
                        Doc.InsertNode(this, Kids.Count, new HTMLDOMTextNode(Doc, lines[i]));
                }
            }
        }

        internal static readonly HashSet<string> BlockTags = new HashSet<string>
        {
            "P", "DIV", "H1", "H2", "H3", "H4", "H5", "H6", "LI", "UL", "OL", "TABLE", "TR", "BLOCKQUOTE", "PRE",
            "FORM", "ADDRESS", "CENTER", "DL", "DT", "DD", "HR",
        };

        internal override void WriteText(StringBuilder sb)
        {
            if (tagName == "BR")
            {
                sb.Append("\r\n");
                return;
            }
            bool block = BlockTags.Contains(tagName);
            if (block && sb.Length > 0 && !EndsWithBreak(sb))
                sb.Append("\r\n");
            if (tagName == "TD" || tagName == "TH")
                if (Parent != null && Parent.Kids.IndexOf(this) > 0)
                    sb.Append('\t');
            base.WriteText(sb);
            if (block && !EndsWithBreak(sb))
                sb.Append("\r\n");
        }

        static bool EndsWithBreak(StringBuilder sb) => sb.Length > 0 && sb[sb.Length - 1] == '\n';

        public string outerHTML
        {
            get
            {
                var sb = new StringBuilder();
                WriteHtml(sb);
                return sb.ToString();
            }
        }

        internal void WriteStartTag(StringBuilder sb)
        {
            sb.Append('<').Append(Name);
            foreach (var a in Attrs)
                sb.Append(' ').Append(a.Key).Append("=\"").Append(HTMLDocumentClass.EncodeAttribute(a.Value)).Append('"');
            sb.Append('>');
        }

        internal void WriteEndTag(StringBuilder sb)
        {
            if (!IsVoid)
                sb.Append("</").Append(Name).Append('>');
        }

        internal override void WriteHtml(StringBuilder sb)
        {
            WriteStartTag(sb);
            if (IsVoid)
                return;
            foreach (HTMLDOMNode kid in Kids)
                kid.WriteHtml(sb);
            WriteEndTag(sb);
        }

        internal int IntAttr(string name, int defaultValue)
        {
            return int.TryParse(GetAttr(name), out int n) ? n : defaultValue;
        }
    }

    public class HTMLRect : IHTMLRect
    {
        public int left => 0;
        public int top => 0;
        public int right => 0;
        public int bottom => 0;
    }

    public class HTMLDOMAttribute : IHTMLDOMAttribute2
    {
        internal HTMLDOMAttribute(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public class HTMLAttributeCollection : IHTMLAttributeCollection
    {
        readonly string[] names;

        internal HTMLAttributeCollection(string[] names)
        {
            this.names = names;
        }

        public IEnumerator GetEnumerator() => names.Select(n => new HTMLDOMAttribute(n)).GetEnumerator();
    }

    /// <summary>A list of elements; item takes a position, or an id or name (a list when several have it).</summary>
    public class HTMLElementCollection : IHTMLElementCollection
    {
        readonly List<HTMLElementBase> list;

        internal HTMLElementCollection(List<HTMLElementBase> list)
        {
            this.list = list;
        }

        public int length => list.Count;

        public object item(object name = null, object index = null)
        {
            if (name is int n)
                return n >= 0 && n < list.Count ? list[n] : null;
            if (name is string s)
            {
                var found = list.Where(e => e.GetAttr("id") == s || e.GetAttr("name") == s).ToList();
                if (found.Count == 0)
                    return null;
                if (index is int i)
                    return i >= 0 && i < found.Count ? found[i] : null;
                return found.Count == 1 ? found[0] : new HTMLElementCollection(found);
            }
            return null;
        }

        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class HTMLBodyClass : HTMLElementBase, IHTMLBodyElement, HTMLBody
    {
        internal HTMLBodyClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        // No layout here: the scroll position is only kept.
        public int scrollLeft { get; set; }
        public int scrollTop { get; set; }

        public IHTMLTxtRange createTextRange()
        {
            var range = new HTMLTxtRange(Doc);
            range.moveToElementText(this);
            return range;
        }
    }

    /// <summary>Unknown and namespaced tags (e.g. mex:KlientDirective).</summary>
    public class HTMLGenericElementClass : HTMLElementBase, IHTMLGenericElement
    {
        internal HTMLGenericElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }
    }

    public class HTMLUnknownElementClass : HTMLElementBase, IHTMLUnknownElement
    {
        internal HTMLUnknownElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }
    }

    public class HTMLAnchorElementClass : HTMLElementBase, IHTMLAnchorElement
    {
        internal HTMLAnchorElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string href { get => Doc.ResolveUrl(GetAttr("href")); set => SetAttr("href", value); }

        public string target { get => GetAttr("target") ?? ""; set => SetAttr("target", value); }
    }

    public class HTMLImgElementClass : HTMLElementBase, IHTMLImgElement
    {
        internal HTMLImgElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string src { get => Doc.ResolveUrl(GetAttr("src")); set => SetAttr("src", value); }

        // No image is loaded here: the size is the one the attributes give.
        public int width => IntAttr("width", InlineStyle.pixelWidth);

        public int height => IntAttr("height", InlineStyle.pixelHeight);
    }

    public class HTMLFormElementClass : HTMLElementBase, IHTMLFormElement
    {
        internal HTMLFormElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string action { get => GetAttr("action") ?? ""; set => SetAttr("action", value); }
        public string method { get => GetAttr("method") ?? "get"; set => SetAttr("method", value); }
        public string name { get => GetAttr("name"); set => SetAttr("name", value); }
    }

    public class HTMLInputElementClass : HTMLElementBase, IHTMLInputElement
    {
        internal HTMLInputElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string type => (GetAttr("type") ?? "text").ToLowerInvariant();
        public string value { get => GetAttr("value") ?? ""; set => SetAttr("value", value); }
        public string name { get => GetAttr("name"); set => SetAttr("name", value); }
    }

    public class HTMLTextAreaElementClass : HTMLElementBase, IHTMLTextAreaElement
    {
        internal HTMLTextAreaElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string name => GetAttr("name");
    }

    public class HTMLSelectElementClass : HTMLElementBase, IHTMLSelectElement
    {
        internal HTMLSelectElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string name { get => GetAttr("name"); set => SetAttr("name", value); }

        IEnumerable<HTMLOptionElementClass> Options => Descendants().OfType<HTMLOptionElementClass>();

        /// <summary>The value of the selected option (the first when none is marked).</summary>
        public string value
        {
            get
            {
                var option = Options.FirstOrDefault(o => o.defaultSelected) ?? Options.FirstOrDefault();
                return option?.value ?? "";
            }
            set
            {
                // Setting the value here rewrites the selected attribute of every option, so the
                // change shows in outerHTML; in MSHTML, setting a select's value changes only the
                // live selection and leaves the selected attributes as they were.
                foreach (var option in Options)
                    option.defaultSelected = option.value == value;
            }
        }
    }

    public class HTMLOptionElementClass : HTMLElementBase, IHTMLOptionElement
    {
        internal HTMLOptionElementClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public string value { get => GetAttr("value") ?? text; set => SetAttr("value", value); }
        public bool defaultSelected { get => GetAttr("selected") != null; set => SetAttr("selected", value ? "selected" : null); }
        public string text => TextContent().Trim();
    }

    public class HTMLTableClass : HTMLElementBase, IHTMLTable
    {
        internal HTMLTableClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public object cellSpacing { get => GetAttr("cellSpacing") ?? ""; set => SetAttr("cellSpacing", value?.ToString()); }
        public object cellPadding { get => GetAttr("cellPadding") ?? ""; set => SetAttr("cellPadding", value?.ToString()); }

        internal List<HTMLElementBase> RowList => Descendants().OfType<HTMLTableRowClass>().Where(r => r.Table == this).Cast<HTMLElementBase>().ToList();

        public IHTMLElementCollection rows => new HTMLElementCollection(RowList);

        /// <summary>A new row at the index (-1: at the end), in the section of the row it goes before.</summary>
        public object insertRow(int index = -1)
        {
            List<HTMLElementBase> rowList = RowList;
            HTMLElementBase row = Doc.CreateElementOfName("tr");
            if (index >= 0 && index < rowList.Count)
                rowList[index].Parent.insertBefore(row, rowList[index]);
            else if (rowList.Count > 0)
                rowList[rowList.Count - 1].Parent.appendChild(row);
            else
            {
                HTMLDOMNode body = Kids.OfType<HTMLElementBase>().FirstOrDefault(k => k.tagName == "TBODY");
                if (body == null)
                {
                    body = Doc.CreateElementOfName("tbody");
                    appendChild(body);
                }
                body.appendChild(row);
            }
            return row;
        }
    }

    public class HTMLTableRowClass : HTMLElementBase, IHTMLTableRow
    {
        internal HTMLTableRowClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        internal HTMLTableClass Table
        {
            get
            {
                for (HTMLDOMNode n = Parent; n != null; n = n.Parent)
                    if (n is HTMLTableClass t)
                        return t;
                return null;
            }
        }

        public int rowIndex => Table?.RowList.IndexOf(this) ?? -1;

        List<HTMLElementBase> CellList => Kids.OfType<HTMLTableCellClass>().Cast<HTMLElementBase>().ToList();

        public IHTMLElementCollection cells => new HTMLElementCollection(CellList);

        public object insertCell(int index = -1)
        {
            List<HTMLElementBase> cellList = CellList;
            HTMLElementBase cell = Doc.CreateElementOfName("td");
            insertBefore(cell, index >= 0 && index < cellList.Count ? cellList[index] : null);
            return cell;
        }

        public void deleteCell(int index = -1)
        {
            List<HTMLElementBase> cellList = CellList;
            if (cellList.Count == 0)
                return;
            if (index < 0 || index >= cellList.Count)
                index = cellList.Count - 1;
            removeChild(cellList[index]);
        }
    }

    public class HTMLTableCellClass : HTMLElementBase, IHTMLTableCell
    {
        internal HTMLTableCellClass(HTMLDocumentClass doc, string name) : base(doc, name) { }

        public int colSpan { get => IntAttr("colSpan", 1); set => SetAttr("colSpan", value.ToString()); }

        public int cellIndex => Parent == null ? -1 : Parent.Kids.OfType<HTMLTableCellClass>().ToList().IndexOf(this);
    }
}
