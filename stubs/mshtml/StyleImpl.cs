// Stands in for MSHTML's style objects (Microsoft.mshtml: HTMLStyle, HTMLRuleStyle, HTMLCurrentStyle,
// HTMLStyleSheet): inline styles and rule declarations as an ordered list of CSS properties, the
// computed style of an element, and the style sheets of a document's STYLE elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
    /// <summary>An element's inline style (or a rule's declarations): CSS name and value pairs in order.</summary>
    public partial class HTMLStyle : IHTMLStyle, IHTMLRuleStyle
    {
        readonly List<KeyValuePair<string, string>> props = new List<KeyValuePair<string, string>>();

        /// <summary>Called after each change (the owning element keeps its style attribute from it).</summary>
        internal Action Changed;

        internal string Get(string name)
        {
            foreach (var p in props)
                if (p.Key == name)
                    return p.Value;
            return "";
        }

        /// <summary>A BSTR property: null when the style does not set it, as MSHTML gives an empty BSTR.</summary>
        internal string GetBstr(string name) => Has(name) ? Get(name) : null;

        internal void Set(string name, object value)
        {
            string str = value?.ToString();
            int index = props.FindIndex(p => p.Key == name);
            if (string.IsNullOrEmpty(str))
            {
                if (index >= 0)
                    props.RemoveAt(index);
            }
            else if (index >= 0)
                props[index] = new KeyValuePair<string, string>(name, str.Trim());
            else
                props.Add(new KeyValuePair<string, string>(name, str.Trim()));
            Changed?.Invoke();
        }

        internal bool Has(string name) => props.Any(p => p.Key == name);

        internal int IndexOf(string name) => props.FindIndex(p => p.Key == name);

        internal static string CssName(string name)
        {
            if (name.Contains("-"))
                return name.ToLowerInvariant();
            if (name == "styleFloat")
                return "float";
            return Regex.Replace(name, "([A-Z])", m => "-" + m.Value.ToLowerInvariant());
        }

        public string cssText
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var p in props)
                {
                    if (sb.Length > 0)
                        sb.Append(' ');
                    sb.Append(p.Key).Append(": ").Append(p.Value).Append(';');
                }
                return sb.ToString();
            }
            set
            {
                props.Clear();
                foreach (string decl in (value ?? "").Split(';'))
                {
                    int colon = decl.IndexOf(':');
                    if (colon <= 0)
                        continue;
                    string name = decl.Substring(0, colon).Trim().ToLowerInvariant();
                    string val = decl.Substring(colon + 1).Trim();
                    if (name.Length == 0 || val.Length == 0)
                        continue;
                    props.RemoveAll(p => p.Key == name);
                    props.Add(new KeyValuePair<string, string>(name, val));
                }
                Changed?.Invoke();
            }
        }

        /// <summary>
        /// The lFlags argument is ignored here, whereas MSHTML reads it to choose whether the name
        /// is matched case-sensitively; the name is only turned into its hyphenated CSS form.
        /// </summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
        {
            Set(CssName(strAttributeName), AttributeValue);
        }

        public int pixelHeight { get => Pixels(Get("height")); set => Set("height", value + "px"); }
        public int pixelWidth { get => Pixels(Get("width")); set => Set("width", value + "px"); }

        /// <summary>
        /// Only the leading whole number is read, whatever the unit, so "2in" gives 2 and "1.5em"
        /// gives 1; MSHTML converts other units to pixels.
        /// </summary>
        static int Pixels(string value)
        {
            Match m = Regex.Match(value ?? "", @"^\s*(-?\d+)");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        bool HasDecoration(string word) => Get("text-decoration").Split(' ').Contains(word);

        void SetDecoration(string word, bool on)
        {
            var words = Get("text-decoration").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Where(w => w != word && w != "none").ToList();
            if (on)
                words.Add(word);
            Set("text-decoration", string.Join(" ", words));
        }

        public bool textDecorationBlink { get => HasDecoration("blink"); set => SetDecoration("blink", value); }
        public bool textDecorationLineThrough { get => HasDecoration("line-through"); set => SetDecoration("line-through", value); }
        public bool textDecorationNone { get => HasDecoration("none"); set => Set("text-decoration", value ? "none" : ""); }
        public bool textDecorationOverline { get => HasDecoration("overline"); set => SetDecoration("overline", value); }
        public bool textDecorationUnderline { get => HasDecoration("underline"); set => SetDecoration("underline", value); }
    }

    /// <summary>
    /// An element's computed style: its inline value, else the parent's for an inherited property,
    /// else the property's initial value. There is no layout and no cascade from style sheets here.
    /// </summary>
    public partial class HTMLCurrentStyle : IHTMLCurrentStyle
    {
        readonly HTMLElementBase elem;

        internal HTMLCurrentStyle(HTMLElementBase elem)
        {
            this.elem = elem;
        }

        static readonly HashSet<string> Inherited = new HashSet<string>
        {
            "color", "cursor", "font-family", "font-size", "font-style", "font-variant", "font-weight",
            "letter-spacing", "line-height", "list-style-image", "list-style-position", "list-style-type",
            "text-align", "text-indent", "text-transform", "visibility", "white-space", "word-spacing", "border-collapse",
        };

        static readonly Dictionary<string, string> Initial = new Dictionary<string, string>
        {
            { "background-attachment", "scroll" }, { "background-color", "transparent" }, { "background-image", "none" },
            { "background-position-x", "0%" }, { "background-position-y", "0%" }, { "background-repeat", "repeat" },
            { "border-collapse", "separate" }, { "clear", "none" }, { "color", "#000000" }, { "cursor", "auto" },
            { "font-family", "Times New Roman" }, { "font-size", "12pt" }, { "font-style", "normal" }, { "font-variant", "normal" },
            { "font-weight", "400" }, { "height", "auto" }, { "left", "auto" }, { "letter-spacing", "normal" }, { "line-height", "normal" },
            { "list-style-image", "none" }, { "list-style-position", "outside" }, { "list-style-type", "disc" },
            { "overflow", "visible" }, { "page-break-after", "auto" }, { "page-break-before", "auto" }, { "position", "static" },
            { "float", "none" }, { "text-align", "left" }, { "text-decoration", "none" }, { "text-indent", "0pt" },
            { "text-transform", "none" }, { "top", "auto" }, { "vertical-align", "auto" }, { "visibility", "inherit" },
            { "width", "auto" }, { "z-index", "auto" }, { "margin", "0px" }, { "padding", "0px" },
        };

        static readonly HashSet<string> BlockTags = new HashSet<string>
        {
            "HTML", "BODY", "DIV", "P", "H1", "H2", "H3", "H4", "H5", "H6", "UL", "OL", "LI", "TABLE", "FORM",
            "BLOCKQUOTE", "PRE", "HR", "ADDRESS", "CENTER", "DL", "DT", "DD", "FIELDSET",
        };

        internal string Computed(string name)
        {
            string value = elem.InlineStyle.Get(name);
            if (value.Length == 0 && name.StartsWith("border-") && name != "border-collapse")
                value = FromBorderShorthand(name);
            if (value.Length == 0 && name.StartsWith("margin-"))
                value = elem.InlineStyle.Get("margin");
            if (value.Length == 0 && name.StartsWith("padding-"))
                value = elem.InlineStyle.Get("padding");
            if (value.Length == 0 && name == "font-weight" && (elem.tagName == "STRONG" || elem.tagName == "B" || elem.tagName == "TH" || elem.tagName.Length == 2 && elem.tagName[0] == 'H' && char.IsDigit(elem.tagName[1])))
                value = "700";
            if (value.Length == 0 && name == "font-style" && (elem.tagName == "EM" || elem.tagName == "I"))
                value = "italic";
            if (value.Length == 0 && name == "display")
                value = BlockTags.Contains(elem.tagName) ? "block" : elem.tagName == "LI" ? "list-item" : "inline";
            if (value.Length == 0 && Inherited.Contains(name) && elem.parentElement is HTMLElementBase parent)
                return parent.CurrentStyle.Computed(name);
            if (value.Length == 0 && !Initial.TryGetValue(name, out value))
            {
                if (name.EndsWith("-style")) value = "none";
                else if (name.EndsWith("-width")) value = "medium";
                else if (name.EndsWith("-color")) value = "#000000";
                else if (name.StartsWith("margin") || name.StartsWith("padding")) value = "0px";
                else value = "";
            }
            return value;
        }

        /// <summary>
        /// border-top-width and the like, taken from the last set of the border-top, border and border-width
        /// shorthands (border-width, border-style and border-color give 1 to 4 values: top, right, bottom, left).
        /// </summary>
        string FromBorderShorthand(string name)
        {
            string[] parts = name.Split('-');
            if (parts.Length != 3)
                return "";
            string last = new[] { "border-" + parts[1], "border", "border-" + parts[2] }.OrderBy(elem.InlineStyle.IndexOf).Last();
            string[] words = elem.InlineStyle.Get(last).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (last == "border-" + parts[2] && words.Length > 0)
            {
                int side = Array.IndexOf(new[] { "top", "right", "bottom", "left" }, parts[1]);
                return words[side < words.Length ? side : side == 3 && words.Length > 1 ? 1 : 0];
            }
            foreach (string word in words)
            {
                bool isWidth = char.IsDigit(word[0]) || word == "thin" || word == "medium" || word == "thick";
                bool isStyle = new[] { "none", "hidden", "dotted", "dashed", "solid", "double", "groove", "ridge", "inset", "outset" }.Contains(word);
                if (parts[2] == "width" && isWidth || parts[2] == "style" && isStyle || parts[2] == "color" && !isWidth && !isStyle)
                    return word;
            }
            return "";
        }
    }

    /// <summary>The style sheets of a document: one for each STYLE element, in document order.</summary>
    public class HTMLStyleSheetsCollection : IHTMLStyleSheetsCollection
    {
        readonly HTMLDocumentClass doc;

        internal HTMLStyleSheetsCollection(HTMLDocumentClass doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Each enumeration parses the STYLE elements' text again into new sheet objects, so a
        /// change made to a rule's style is not kept, unlike MSHTML, whose sheet objects last; LINK
        /// elements give no sheet here, though MSHTML lists their sheets too.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (HTMLElementBase elem in doc.AllElements())
                if (elem.tagName == "STYLE")
                    yield return new HTMLStyleSheet(elem.TextContent());
        }
    }

    /// <summary>A style sheet parsed from CSS text into its rules (selector and declarations).</summary>
    public class HTMLStyleSheet : IHTMLStyleSheet, IHTMLStyleSheetRulesCollection
    {
        readonly List<HTMLStyleSheetRule> list = new List<HTMLStyleSheetRule>();

        internal HTMLStyleSheet(string css)
        {
            css = Regex.Replace(css ?? "", @"/\*.*?\*/", "", RegexOptions.Singleline);
            css = Regex.Replace(css, @"<!--|-->", "");
            foreach (Match m in Regex.Matches(css, @"([^{}]+)\{([^{}]*)\}"))
            {
                string selectors = m.Groups[1].Value.Trim();
                if (selectors.StartsWith("@"))
                    continue;
                // Like MSHTML, a rule with a selector list stands as one rule per selector.
                foreach (string selector in selectors.Split(','))
                {
                    var style = new HTMLStyle();
                    style.cssText = m.Groups[2].Value;
                    list.Add(new HTMLStyleSheetRule(selector.Trim(), style));
                }
            }
        }

        public IHTMLStyleSheetRulesCollection rules => this;

        public int length => list.Count;

        public IHTMLStyleSheetRule item(int index) => list[index];
    }

    public class HTMLStyleSheetRule : IHTMLStyleSheetRule
    {
        internal HTMLStyleSheetRule(string selectorText, HTMLStyle style)
        {
            this.selectorText = selectorText;
            this.style = style;
        }

        public string selectorText { get; }

        public IHTMLRuleStyle style { get; }
    }
}
