/*
 * Represents an HTML element node with its tag name, its attribute list and its child nodes, plus
 * the queries, serialization and whitespace normalization that run over that subtree. Attributes
 * are parsed from the raw attribute text of a parser token when the element is built, and are
 * found case-insensitively through HAttribute.NameLower. Output runs BeginTagHTML, then each
 * child's GenerateOuterHTML, then EndTagHTML; when an HNodeStatus is given, attribute values are
 * computed through the document. PrepareForMSIEEdit walks the subtree depth-first with one shared
 * SpaceInfo and tells each text node whether a block boundary lies before or after it. href and
 * src values are resolved against the document's Uri according to its scheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.FileFormat.Html;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.FileFormat.Html.Dom.Parser;
using HNodeType = FentaNex.FileFormat.Html.Dom.NodeType;
using HToken = FentaNex.FileFormat.Html.Dom.Parser.Token;
using HTokenType = FentaNex.FileFormat.Html.Dom.Parser.TokenType;
namespace ME.Html
{
	[System.Diagnostics.DebuggerDisplay("<{TagName}>...</{TagName}>")]
	public class HElement : HNode
	{
		private string strTagName;
		public bool IsBlockElement { get { return !IsInlineElement; } }
		/// <summary>
		/// Tags from the inline list are always inline. Tags from the semi-inline list (button,
		/// script and so on) count as inline only when they or an ancestor is a p or an inline tag.
		/// So a button inside a span is inline, but a button whose ancestors are all divs is block.
		/// Every other tag, p included, is block.
		/// </summary>
		public bool IsInlineElement
		{
			get
			{
				if (IsInlineTag(TagNameLower))
					return true;
				if (!IsSemiInlineTag(TagNameLower))
					return false;
				return IsInsideInlineContainer;
			}           
		}
		/// <summary>
		/// Walks recursively up the ancestors and ends with false at the element that has no
		/// parent.
		/// </summary>
		bool IsInsideInlineContainer
		{
			get
			{
				if (TagNameLower == "p" || IsInlineTag(TagNameLower)) return true;
				if (Parent == null) return false;
				return Parent.IsInsideInlineContainer;
			}
		}
		static bool IsInlineTag(string strTag)
		{
			switch (strTag.ToLowerSafe())
			{
				case "a":
				case "abbr":
				case "acronym":
				case "b":
				case "bdo":
				case "big":
				case "br":
				case "cite":
				case "code":
				case "dfn":
				case "em":
				case "i":
				case "img":
				case "input":
				case "kbd":
				case "label":
				case "q":
				case "samp":
				case "select":
				case "small":
				case "span":
				case "strong":
				case "sub":
				case "sup":
				case "textarea":
				case "time":
				case "tt":
				case "var": return true;
				default: return false;
			}
		}
		static bool IsSemiInlineTag(string strTag)
		{
			switch (strTag.ToLowerSafe())
			{
				case "button":
				case "del":
				case "ins":
				case "map":
				case "object":
				case "script": return true;
				default: return false;
			}
		}
		/// <summary>
		/// Starts each call with a fresh SpaceInfo, so whitespace state from an earlier call never
		/// carries over.
		/// </summary>
		public void PrepareForMSIEEdit()
		{
            SpaceInfo si = new SpaceInfo();
            PrepareForMSIEEditInternal(si);
        }
        void PrepareForMSIEEditInternal(SpaceInfo spaceInfo)
        {
            if (TagNameLower == "script")
                return; // nedělat nic se textem uvnitř scriptu
            // A p is handled like inline content here: it neither resets SpaceInfo nor marks its
            // first and last children as touching a block edge.
            bool fIsBlock = IsBlockElement && TagNameLower != "p";

			if (fIsBlock)
				CheckBlockElementBoundary(spaceInfo);
            // Takes an array snapshot so neighbours can be read by position, because
            // HNodeCollection has no indexer.
            HNode[] aNodes = this.Nodes.ToArray();
            for (int i = 0; i < aNodes.Length; i++)
            {
                // The first and last children inherit the element's own block status. Inner
                // children look at their neighbours: a block element or a doctype before them, or
                // a block element after them, counts as a block edge. Example, a div holding text,
                // span, text: the first text gets prev=true and next=false; the last text gets
                // prev=false and next=true.
                bool fPrevIsBlock = false, fNextIsBlock = false;
                if (i==0)
                    fPrevIsBlock = fIsBlock;
                if (i == aNodes.Length-1)
                    fNextIsBlock = fIsBlock;
                if (!fPrevIsBlock && i>0)
                {
                    if (aNodes[i - 1].IsElement)
                    {
                        HElement prev = aNodes[i - 1] as HElement;
                        if (prev.IsBlockElement)
                            fPrevIsBlock = true;
                    }
                    else if (aNodes[i - 1].IsDoctype)
                    {
                        fPrevIsBlock = true;
                    }
                }
                if (!fNextIsBlock && i + 1 < aNodes.Length)
                {
                    if (aNodes[i + 1].IsElement)
                    {
                        HElement next = aNodes[i + 1] as HElement;
                        if (next.IsBlockElement)
                            fNextIsBlock = true;
                    }
                }
                HNode node = aNodes[i];
                if (node.IsText)
                {
                    HText txt = node as HText;
					string prevText = txt.Text; // for check whether last char was removed
                    txt.PrepareForMSIEEdit(spaceInfo, fPrevIsBlock, fNextIsBlock);
                    // Only for the last child: if normalization stripped whitespace at the end or
                    // at the start, one space is restored at that end. For example, " x " reduced
                    // to "x" becomes " x " again.
                    if (i + 1 == aNodes.Length && prevText.EndsWithWhiteChar() && !txt.Text.EndsWithWhiteChar())
                        txt.Text += " ";
                    if (i + 1 == aNodes.Length && prevText.StartsWithWhiteChar() && !txt.Text.StartsWithWhiteChar())
                        txt.Text = " " + txt.Text;
                }
                else if (node.IsElement)
                {
                    HElement el = node as HElement;
                    // Recursion shares the same SpaceInfo, so the state flows in document order
                    // through nested inline elements.
                    el.PrepareForMSIEEditInternal(spaceInfo);
                }
            }
            // Resetting on both entry and exit of a block keeps whitespace state from crossing a
            // block edge in either direction.
            if (fIsBlock)
                CheckBlockElementBoundary(spaceInfo);
        }
        void CheckBlockElementBoundary(SpaceInfo spaceInfo)
        {
            if (IsBlockElement)
            {
                spaceInfo.InlineMode = false;
                spaceInfo.LastCharIsNotSpace = false;
            }
        }
		#region Atributes
		/// <summary>
		/// Reading a missing attribute gives null. Writing overwrites the first match or adds a new
		/// attribute.
		/// </summary>
		public string this[string strName]
		{
			get { return this.GetAttribute(strName); }
			set { this.SetAttribute(strName, value); }
		}
		public virtual string HRef { get { return GetAttribute("href"); } } // anchor = A overriden
		public string GetAttribute(string strName)
		{
			HAttribute att = FindAttribute(strName);
			return att?.Value;
		}
		/// <summary>
		/// Updates the first attribute that matches case-insensitively and keeps its original
		/// spelling. A new attribute with the given name is added only when none matches.
		/// </summary>
		public void SetAttribute(string strName, string strValue)
		{
			HAttribute att = this.FindAttribute(strName);
			if (att != null)
				att.Value = strValue;
			else
				this.Attributes.Add(new HAttribute(this) { Name = strName, Value = strValue});
		}
		public bool HasAttribute(string strName)
		{
			return this.FindAttribute(strName) != null;
		}
		/// <summary>
		/// Both the name and the value are compared case-insensitively.
		/// </summary>
		public bool HasAttribute(string strName, string strValue)
		{
			HAttribute att = FindAttribute(strName);
			return att != null && att.Value.EqualsNoCase(strValue);
		}
		/// <summary>
		/// Compares against NameLower, so "HREF" and "href" find the same attribute. When there are
		/// duplicates, only the first is returned.
		/// </summary>
		public HAttribute FindAttribute(string strName)
		{
			return Attributes.FirstOrDefault(a => a.NameLower == strName.ToLowerSafe());
        }
		public void RemoveAttribute(string strName)
		{
			FindAndRemoveAttribute(strName);
        }
		/// <summary>
		/// Removes only the first match and returns it, or returns null when nothing matched.
		/// </summary>
		public HAttribute FindAndRemoveAttribute(string strName)
		{
			HAttribute attr = FindAttribute(strName);
			if (attr != null) Attributes.Remove(attr);
			return attr;
        }
		/// <summary>
		/// Needs a non-null value. A bare attribute written without '=' keeps a null Value, so it
		/// does not count.
		/// </summary>
		public bool HasLink { get => this.HRefRawStatic != null || this.SrcRawStatic != null; }
        /// <summary>
        /// Replaces the attribute list by scanning raw text such as ` href="x" checked class=a`.
        /// Each pass reads a name up to whitespace or '=', then an optional value that is
        /// double-quoted, single-quoted or runs to the next whitespace. The value is then
        /// HTML-decoded.
        /// </summary>
        void ParseAttributes(string strAttrib)
		{
			ParserBase<UniToken> parser = ParserBase<UniToken>.LoadFromString(strAttrib, null);
            Attributes.Clear();
			int iPrevPos = parser.Position;
			while (parser.SkipWhiteChars())
			{
				if (iPrevPos >= parser.Position) return; // nenacitam znaky - patrne chyba
				iPrevPos = parser.Position;
                HAttribute att = new HAttribute(this)
                {
                    Name = parser.ReadTokenBeforeWhiteChar(new char[] { '=' })
                };
                parser.SkipWhiteChars();
				if (!parser.EOF)
				{
					if (parser.CondReadMatchNoCase("="))
					{
						parser.SkipWhiteChars();
						if (!parser.EOF)
						{
							string strValue;
							switch (parser.CurrentChar)
							{
								case '\"':
									// Steps over the opening quote, reads up to the matching
									// quote, then steps over the closing one. An apostrophe inside
									// double quotes stays part of the value.
									parser.MoveNext();
									strValue = parser.ReadTokenBeforeEx("\"");
									parser.MoveNext();
									break;
								case '\'':
									parser.MoveNext();
									strValue = parser.ReadTokenBeforeEx("'");
									parser.MoveNext();
									break;
								default:
									strValue = parser.ReadTokenBeforeWhiteChar();
									break;
							}
							att.Value = HSyntax.HtmlDecode(strValue);
						}
					}
				}
				if (att.Name.IsNotEmpty()) // pokud je attribut prazdny, pak neni attribut a sebraly se smeti
				{
					Attributes.Add(att);
				}
			}
		}
		#endregion
		public string TagNameLower { get; private set; }
		public bool TagEndMarked { get; private set; }
		public virtual bool IsMex { get { return false; } }
		public virtual bool IsMexSelfEndingType { get { return false; } }
		public virtual bool IsAnchor { get { return this.TagNameLower == "a"; } }
		public virtual bool IsScript { get { return TagNameLower == "script"; } }
		/// <summary>
		/// True for an a element, or for any element that has an a ancestor.
		/// </summary>
		public bool IsInsideAnchor
		{
			get
			{
				if (this.IsAnchor) return true;
				if (this.Parent == null) return false;
				return this.Parent.IsInsideAnchor;
			}
		}
		public override HNodeType Typ { get { return HNodeType.Element; } }		
		public string TagName
		{
			get
			{
				return strTagName;
			}
			set
			{
				strTagName = value;
				TagNameLower = strTagName.ToLower();
			}
		}		
		// elements
		public IEnumerable<HElement> Kids { get { return this.Nodes.Where(a => a.IsElement).Select(a => a as HElement); } }
		public bool HasKidElements { get { return this.Kids.Any(); } }
		public bool HasKidNodes { get { return this.Nodes.Any(); } }
		/// <summary>
		/// Throws when the element has any child, text nodes included.
		/// </summary>
		public void CheckNoKid()
		{
			if (this.HasKidNodes)
				throw new ExceptionMessage("Prvek <" + this.TagName + "> nesmí mít vnořené prvky ani texty");
		}
		/// <summary>
		/// Depth-first pre-order: each child is yielded before its own descendants. For div holding
		/// (p holding b) and span, the order is p, b, span.
		/// </summary>
		public IEnumerable<HElement> AllSubElements
		{ 
			get
			{
				foreach (HElement elem in this.Kids)
				{
					yield return elem;
					foreach (HElement el in elem.AllSubElements)
						yield return el;
				}
			} 
		}
		/// <summary>
		/// Steps back over non-element siblings until it reaches an element or the start of the
		/// list. Gives null when there is no earlier element.
		/// </summary>
		public HElement PreviousElementSyblink
		{
			get
			{
				HNode n = this;
				do
				{
					n = n.PreviousNodeSyblink;
				} while (n != null && (n as HElement) == null);
				return n as HElement;
			}
		}
		/// <summary>
		/// Matches TagName exactly and case-sensitively over all descendants, unlike
		/// FindParentOfType.
		/// </summary>
		public IEnumerable<HElement> ChildrenOfType(string strName)
		{
			return this.AllSubElements.Where(a => a.TagName == strName);
		}
		public IEnumerable<T> ChildrenOfType<T>() where T : HElement
		{
			foreach (HElement elem in this.AllSubElements)
			{
				T ret = elem as T;
				if (ret != null)
					yield return ret;
			}
		}
		/// <summary>
		/// Works like ChildrenOfType&lt;T&gt;, but an element of type U is skipped together with
		/// its whole subtree, even if it is also a T.
		/// </summary>
		public IEnumerable<T> ChildrenOfTypeUntil<T, U>() where T : HElement where U : HElement
		{
			foreach (HElement elem in this.Kids)
			{
				if (elem is U) continue;
				T ret = elem as T;
				if (ret != null)
					yield return ret;				
				foreach (T elemKid in elem.ChildrenOfTypeUntil<T, U>())
					yield return elemKid;
			}			
		}
		public static HElement Create(HDocument doc, string strTagName)
		{
			return new HElement(doc) { TagName = strTagName };
		}
		/// <summary>
		/// Tags that start with "mex:" (case-sensitive) go to the document's FunCreateMex factory
		/// when one is set. Every other tag, and any mex tag without a factory, becomes a plain
		/// element.
		/// </summary>
		public static HElement Create(HDocument doc, HToken token, HElement parent)
		{
			if (token.TagName.StartsWith("mex:") && doc.FunCreateMex != null)
				return doc.FunCreateMex(doc, token, parent);
			else
				return new HElement(doc, token, parent);
		}
		/// <summary>
		/// Accepts only element-tag tokens. The constructor also appends the new element to parent,
		/// so parent must not be null.
		/// </summary>
		public HElement(HDocument doc, HToken token, HElement parent)
			: this(doc)
		{
			if (token.Typ != HTokenType.ElementTag) throw new ArgumentException();
			this.TagName = token.TagName;
			this.TagEndMarked = token.TagEndMarked;
			this.ParseAttributes(token.Attributes);
			parent.Nodes.Append(this);
        }
        public HElement(string strTagName, HDocument doc)
            : this(doc)
        {
            this.TagName = strTagName;
            this.TagEndMarked = false;
        }
		/// <summary>
		/// Moves the root children of doc rather than copying them, because Append detaches each
		/// one from that root. The array snapshot keeps enumeration valid while the source list
		/// shrinks.
		/// </summary>
		public void AppendNodesFromDocument(HDocument doc)
		{
			this.Nodes.AppendRange(doc.Root.Nodes.ToArray());
		}
		public void Clear()
		{
			this.Nodes.Clear();
		}
		public void Remove()
		{
			if (Parent != null)
			{
				Parent.Nodes.Remove(this);
				Parent = null;
			}
		}
		/// <summary>
		/// Searches ancestors only, case-insensitively. The element itself is never considered.
		/// </summary>
		public HElement FindParentOfType(string strTagName)
		{
			if (this.Parent == null) return null;
			if (this.Parent.TagName.EqualsNoCase(strTagName)) return this.Parent;
			return this.Parent.FindParentOfType(strTagName);
		}
		/// <summary>
		/// Checks the element itself first, then its ancestors. A null name throws instead of
		/// matching nothing.
		/// </summary>
		public HElement FindParentOrSelfOfType(string strTagName)
		{
            if (strTagName == null) throw new ArgumentNullException();
            if (this.TagNameLower == strTagName.ToLower())
				return this;
			return FindParentOfType(strTagName);
        }
		public List<HAttribute> Attributes { get; } = new List<HAttribute>();
		/// <summary>
		/// Every constructor path goes through here, so Nodes always exists with this element as
		/// its owner.
		/// </summary>
		protected HElement(HDocument doc) : base(doc) { Nodes = new HNodeCollection(this); }
		public HNodeCollection Nodes { get; private set; }
		public string AltStatic { get => GetAttribute("alt"); set => SetAttribute("alt", value); }
		public string ClassStatic { get => GetAttribute("class"); set => SetAttribute("class", value); }
		public string IdStatic { get => GetAttribute("id"); set => SetAttribute("id", value); }
		public string TitleStatic { get => GetAttribute("title"); set => SetAttribute("title", value); }
		public string HRefRawStatic { get => GetAttribute("href"); set => SetAttribute("href", value); }
		public string SrcRawStatic { get => GetAttribute("src"); set => SetAttribute("src", value); }
		/// <summary>
		/// The HRefAbsolute setter stores the full absolute form. The Src setter stores only the
		/// path part of the Uri, so the scheme and host are not written.
		/// </summary>
		public Uri HRefAbsolute { get => CreateAbsoluteUri(GetAttribute("href")); set => SetAttribute("href", value.AbsoluteUri); }
		public Uri Src { get => CreateUri(GetAttribute("src")); set => SetAttribute("src", value.AbsolutePath); }
		public string Src_Absolute { get => this.Document.MakeURLAbsolute(this.Src); }
		/// <summary>
		/// For file documents, a relative path that starts with a slash or backslash is joined to
		/// the document's directory; any other path is resolved against that directory used as a
		/// base Uri. For http(s), the path joins UriBaseDir when it is set, otherwise the document
		/// Uri's directory. Other schemes throw.
		/// </summary>
		Uri CreateAbsoluteUri(string strRelative)
		{
			if (FentaNex.Sys.String_Extensions.IsEmpty(strRelative)) return null;
			string strDir;
			switch (Document.Uri.Scheme)
			{
				case "file":
					strDir = FentaNex.IO.Path.GetDirectoryName(Document.Uri.AbsolutePath);
                    if (strRelative.StartsWith("\\") || strRelative.StartsWith("/"))
                        return new Uri(FentaNex.IO.Path.JoinPaths(strDir, strRelative));
					break;
				case "http":
				case "https":
					if (this.Document.UriBaseDir != null)
						return this.Document.UriBaseDir.Join(strRelative);
					else
						return new Uri(FentaNex.IO.Path.JoinPaths(FentaNex.IO.Path.GetDirectoryName(Document.Uri), strRelative));
				default: throw new NotImplementedException("Not implemented: " + Document.Uri.Scheme);
			}
			Uri uriSource = new Uri(strDir);
			return new Uri(uriSource, strRelative);
		}
		/// <summary>
		/// Differs from CreateAbsoluteUri in two ways: it uses LocalPath for file documents, and
		/// for http(s) it takes only the path of UriBaseDir (or the document directory) as the base
		/// for new Uri(base, relative).
		/// </summary>
		Uri CreateUri(string strRelative)
		{
			if (FentaNex.Sys.String_Extensions.IsEmpty(strRelative)) return null;
			string strDir;
			switch (Document.Uri.Scheme)
			{
				case "file":
					strDir = FentaNex.IO.Path.GetDirectoryName(Document.Uri.LocalPath);
					if (strRelative.StartsWith("\\") || strRelative.StartsWith("/"))
						return new Uri(FentaNex.IO.Path.JoinPaths(strDir, strRelative));
					break;
				case "http":
				case "https":
					// taky pouziti UriBaseDir - pak bude relace na jine doraneni - a tedy cesta musi byt plna, ted jsme v prohlizeni - je tedy vhodnejsi celk URI				
					if (this.Document.UriBaseDir != null)
						strDir = this.Document.UriBaseDir.AbsolutePath;
					else
						strDir = FentaNex.IO.Path.GetDirectoryName(Document.Uri);
					break;
				default: throw new NotImplementedException("Not implemented: " + Document.Uri.Scheme);
			}
			Uri uriSource = new Uri(strDir);
			return new Uri(uriSource, strRelative);
		}
		/// <summary>
		/// Parses the markup as a separate document that has this document's Uri, type and mex
		/// factory, so mex tags are built the same way. It then replaces all children with the
		/// parsed root's nodes, and Append rebases them onto this document.
		/// </summary>
		public void SetInnerHTML(string strHTML)
		{
			HDocument doc = HDocument.CreateFromString(strHTML, this.Document.Uri, this.Document.DocumentType, this.Document.FunCreateMex);
			this.Clear();
			// Enumerates a copy, since Append takes each node out of the temporary root.
			foreach (HNode node in doc.Root.Nodes.ToArray())
				this.Nodes.Append(node);
		}
		public override void GenerateOuterHTML(HNodeStatus status, TextBuilder sb)
		{
			BeginTagHTML(status, sb);
			GenerateInnerHTML(status, sb);
			EndTagHTML(sb);
		}
        public override string OuterHTML(HNodeStatus status) { return base.OuterHTML(status); }
        public override string InnerText(HNodeStatus status) { return base.InnerText(status); }
        /// <summary>
        /// The whole string becomes one text node. Any markup in it is not parsed.
        /// </summary>
        public override void SetInnerText(string strValue, HNodeStatus status)
		{
			this.Clear();
			HText t = new HText(this.Document) { Text = strValue };
			this.Nodes.Append(t);
		}
		/// <summary>
		/// A childless element is closed at once: self-ending tags as "&lt;br /&gt;", others as
		/// "&lt;div&gt;&lt;/div&gt;". EndTagHTML must therefore write nothing for such an element.
		/// </summary>
		void BeginTagHTML(HNodeStatus status, TextBuilder sb)
		{
			if (this.Parent != null) // nezapisovat svoji znacku pro root
			{
				sb.Append("<").Append(this.TagNameLower);
				WriteAttributes(status, sb);
				if (this.Nodes != null && this.Nodes.Count() > 0)
					sb.Append(">");
				else if (HSyntax.IsSelfEnding(TagNameLower))
					sb.Append(" />");
				else
					sb.Append("></").Append(TagNameLower).Append(">");
			}
		}
		/// <summary>
		/// With a status, each value goes through ValueComputed. Without one, the stored text is
		/// written as is.
		/// </summary>
		void WriteAttributes(HNodeStatus status, TextBuilder sb)
		{
			foreach (HAttribute att in Attributes)
			{
				string v = status != null ? att.ValueComputed(status) : att.Value;
				sb.HtmlAttrNN(att.Name, v);
			}
			this.W3CAttributes(sb);
		}
		/// <summary>
		/// When the document asks for it, an img without alt gets an empty alt in the output only.
		/// The attribute list itself is left unchanged.
		/// </summary>
		void W3CAttributes(TextBuilder sb)
		{
			switch (this.TagNameLower)
			{
				case "img":
					if (Document.CompleteIMGAlt && !this.HasAttribute("alt"))
                        sb.HtmlAttrAlways("alt", "");
					break;
			}
		}
		/// <summary>
		/// Mirrors BeginTagHTML: the closing tag is written only when there are children, because
		/// childless elements were already closed there.
		/// </summary>
		void EndTagHTML(TextBuilder sb)
		{
			if (this.Parent != null && this.Nodes != null && this.Nodes.Count() > 0)
				sb.Append("</").Append(this.TagNameLower).Append(">");
		}
		/// <summary>
		/// Returns the children's markup as one string in CRLF line mode. GetInnerHTML below
		/// produces the same result.
		/// </summary>
		public string GenerateInnerHTML(HNodeStatus status)
		{
			TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
			GenerateInnerHTML(status, sb);
            return sb.ToString();			
		}
		public override void GenerateInnerHTML(HNodeStatus status, TextBuilder sb)
		{
			foreach (HNode node in this.Nodes)
			{
				node.GenerateOuterHTML(status, sb);
			}
		}
        public string GetInnerHTML(HNodeStatus status)
        {
            TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
            GenerateInnerHTML(status, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Collects text pieces into arrList in document order, and HSyntax.AddTextSmart joins each
        /// piece using the separators requested on its left and right. Links ask for whitespace
        /// around them, br asks for a CR on its left, and block-level tags ask for CRLF on both
        /// sides. The block rule is applied last, so it overrides the others. Elements chosen by
        /// HSyntax.NemaInnerTextByDef, and elements with empty text, add nothing.
        /// </summary>
        public override void GenerateInnerText(List<string> arrList, HNodeStatus status)
        {
			foreach (HNode thisNode in this.Nodes)
			{
				switch (thisNode.Typ)
				{
					case HNodeType.Text:						
						HSyntax.AddTextSmart((thisNode as HText).InnerText(status), arrList, HSyntax.TextJoinType.Whatever, HSyntax.TextJoinType.Whatever);
						break;
					case HNodeType.Element:
						{
							HElement el = thisNode as HElement;
							if (HSyntax.NemaInnerTextByDef(el.TagName)) continue;
							HSyntax.TextJoinType swLeft = HSyntax.TextJoinType.Whatever;
							HSyntax.TextJoinType swRight = HSyntax.TextJoinType.Whatever;
							if (el.TagNameLower == "a")
                            {
                                swLeft = HSyntax.TextJoinType.WhiteSpace;
                                swRight = HSyntax.TextJoinType.WhiteSpace;
                            }
                            if (el.TagNameLower == "br")
                            {
                                swLeft = HSyntax.TextJoinType.CR;
                            }

							if (HSyntax.IsBlockLevelElement(el.TagName))
                            {
                                swLeft = HSyntax.TextJoinType.CRLF;
                                swRight = HSyntax.TextJoinType.CRLF;
                            }
							// "br" has no text of its own, so its break is given as the text.
							string txt = el.TagNameLower == "br" ? "\r" : (thisNode as HElement).InnerText(status);
							if (txt.IsEmpty()) continue;
							HSyntax.AddTextSmart(txt, arrList, swLeft, swRight);
						}
						break;
				}
			}
		}
	}
}
