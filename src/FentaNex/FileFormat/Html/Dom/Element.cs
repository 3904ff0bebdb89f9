/*
 * Models one element of an HTML DOM tree: its attributes, its child nodes, and a style object that
 * is parsed on demand and kept in step with the "style" attribute. The constructor that takes a
 * parser token reads the raw attribute text into the attribute list and appends the new element to
 * its parent, so trees are built top-down during parsing. Output walks the tree recursively: begin
 * tag, children, end tag, with the parentless root writing only its children. The same tree also
 * drives href/src resolution against the document URI, inner-text assembly with separator hints, a
 * whitespace-normalising pass before editing, and ancestor/descendant queries and moves.
 */
using Parser=FentaNex.FileFormat.Html.Dom.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.IO;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Css;

namespace FentaNex.FileFormat.Html.Dom
{
	public class Element : Node
	{
		/// <summary>
		/// Stays null until Style is first read; while it is null, attribute reads and writes skip
		/// the style synchronisation in GetAttribute, SetAttribute and FindAndRemoveAttribute.
		/// </summary>
		OldStyle _style = null;
		public OldStyle Style { get { if (_style == null) { _style = new OldStyle(); _style.Init(this["style"]); } return _style; } }
		
		public string ID { get { return Attribute("id"); } }
		public string CLASS { get { return Attribute("class"); } }
		
		public string HREF { get { return Attribute("href"); } }

		/// <summary>
		/// Reads the raw stored value, never Style.CssString; writes go through SetAttribute so a
		/// materialised Style is re-initialised.
		/// </summary>
		public string this[string strName] { get { return Attribute(strName); } set { SetAttribute(strName, value); } }

		/// <summary>
		/// Returns a new array, so callers get a snapshot of the list at the time of the call.
		/// </summary>
		public Attribute[] Attributes { get { return ArrAttributes.ToArray(); } }

		public bool FitsToAnySelector(string[] arrSelector)
		{
			return arrSelector.Any(a => FitsToSelector(a));
		}

		/// <summary>
		/// Accepts only compound class selectors such as ".btn.big"; each part must be a dot
		/// followed by letters or digits. For class="btn big x", ".btn.big" yields [btn, big], both
		/// present, so true. An element without a class attribute returns false before the selector
		/// is parsed, so a malformed selector only throws on elements that have classes.
		/// </summary>
		public bool FitsToSelector(string strSelector)
		{
			if (ClassStatic.IsEmpty()) return false;

			strSelector = strSelector.TrimSafe();
			List<string> pozadovaneTridy = new List<string>();
			int i = 0;
			int intLength = strSelector.Length;
			while (i < intLength)
			{
				// Scanning stops at the first non-letter-or-digit, so ".my-class" reads "my" and
				// then throws on the '-'.
				if (strSelector[i] == '.')
				{
					int j1 = i + 1;
					int j = j1;
					while (j < intLength && strSelector[j].IsLetterOrDigit()) j++;
					if (j == j1) throw new Exception("Neznámá syntax");
					string strClass = strSelector.Substring(j1, j - j1);
					pozadovaneTridy.Add(strClass);
					i = j;
				}
				else
				{
					// Any other character, including a space between parts or a leading tag name,
					// is rejected.
					throw new Exception("Neznámá syntax: " + strSelector);
				}
			}

			// The element's class list is put into a set so each required class is a Contains
			// lookup.
			Mnozina<string> zakazaneTridy = new Mnozina<string>(Classes);
			foreach (string strClass in pozadovaneTridy)
			{
				if (!zakazaneTridy.Contains(strClass)) return false;
			}
			// A selector that is empty after trimming requires no classes and so matches any
			// element that has classes.
			return true;
		}

		// funkce je nepořadová, bere requested jako nutnost, i když ne nutně exkluzivitu
		public bool HasClasses(string[] arrClassesRequested)
		{
			// Unlike FitsToSelector with an empty selector, an empty request returns false here;
			// class names compare case-sensitively.
			if (arrClassesRequested == null || arrClassesRequested.Length == 0) return false;
			string[] arrClassesExisting = this.Classes;
			foreach (string strReqClass in arrClassesRequested)
			{
				if (!arrClassesExisting.Any(a => a == strReqClass)) return false;
			}
			return true;
		}

		/// <summary>
		/// Splits the class attribute on whitespace and drops empty pieces, so "a  b " gives [a,
		/// b].
		/// </summary>
		public string[] Classes {
			get {
				return ClassStatic.SplitByWhiteSpaces().Select(a => a.Trim()).Where(a => a.IsNotEmptyTrim()).ToArray();
			}
		}

		public string Attribute(string strName)
		{
			Attribute attr = FindAttribute(strName);
			if (attr != null) return attr.Value;
			else return null;
		}

		/// <summary>
		/// Differs from Attribute only for "style" once Style exists: then the serialised Style
		/// object is returned, so edits made through Style are visible.
		/// </summary>
		public string GetAttribute(string strName)
		{
			if (strName.EqualsNoCase("style") && _style != null) return Style.CssString;
			else
			{
				Attribute attr = FindAttribute(strName);
				if (attr != null) return attr.Value;
				else return null;
			}
		}

		/// <summary>
		/// Overwrites the first attribute found by name or appends a new one keeping the given
		/// spelling of the name; a null value is stored as is.
		/// </summary>
		public void SetAttribute(string strName, string strValue)
		{
			Attribute attr = FindAttribute(strName);
			if (attr != null) attr.Value = strValue;
			else ArrAttributes.Add(new Attribute(this) { Name = strName, Value = strValue });

			//pokud někdo nastaví tuto vlastnost pak se musí aktualizovat aj
			if (strName.EqualsNoCase("style") && _style != null) Style.Init(strValue);
		}

		public bool HasAttribute(string strName)
		{
			return FindAttribute(strName) != null;
		}

		public bool HasAttribute(string strName, string strValue)
		{
			Attribute attr = FindAttribute(strName);
			if (attr == null) return false;
			else
			{
				return attr.Value.EqualsNoCase(strValue);
			}
		}

		/// <summary>
		/// Matches the attribute's NameLower against the lowercased requested name and returns the
		/// first match in list order.
		/// </summary>
		public Attribute FindAttribute(string strName)
		{
			return ArrAttributes.FirstOrDefault(a => a.NameLower == strName.ToLowerSafe());
		}

		public void RemoveAttribute(string strName)
		{
			this.FindAndRemoveAttribute(strName);
		}

		/// <summary>
		/// Removes only the first matching attribute. A materialised Style is cleared whenever the
		/// name is "style", even if no attribute was found.
		/// </summary>
		public Attribute FindAndRemoveAttribute(string strName)
		{
			Attribute attr = FindAttribute(strName);
			if (attr != null) ArrAttributes.Remove(attr);

			//pokud někdo nastaví tuto vlastnost pak se musí aktualizovat aj
			if (strName.EqualsNoCase("style") && _style != null) _style.Clear();

			return attr;
		}

		public bool HasLink { get { return HRefRawStatic != null || SrcRawStatic != null; } }

		/// <summary>
		/// Keeps attributes in insertion order, which is the order both serialisers write them in.
		/// </summary>
		private List<Attribute> ArrAttributes = new List<Attribute>();
		public string TagNameLower { get; private set; }
		private string strTagName;
		public bool TagEndMarked { get; private set; }

		/// <summary>
		/// Every element owns its own NodeCollection, created before any constructor body runs.
		/// </summary>
		protected Element(Document doc) :
			base(doc)
		{
			Nodes = new NodeCollection(this);
		}

		/// <summary>
		/// Parses raw tag text into attributes. For a="1" b='x &amp;amp; y' c=d e it sets a=1, b="x
		/// &amp; y", c=d and e=null (a name without "=" gets a null value).
		/// </summary>
		private void ParseAttributes(string strAttrib)
		{
			Parser.ParserBase<Parser.UniToken> parser = Parser.ParserBase<Parser.UniToken>.LoadFromString(strAttrib, null);
			int ixLastPos = parser.Position;

			while (parser.SkipWhiteChars())
			{
				// If the reader reports more input but has not moved since the last round, parsing
				// stops rather than loop forever on text it cannot consume.
				if (ixLastPos >= parser.Position) return;
				ixLastPos = parser.Position;

				// The name ends at whitespace or '=', so "a = 1" and "a=1" read alike.
				string strName = parser.ReadTokenBeforeWhiteChar('=');

				string strValue = null;

				parser.SkipWhiteChars();
				if (!parser.EOF)
				{
					if (parser.CondReadMatchNoCase("="))
					{
						parser.SkipWhiteChars();
						if (!parser.EOF)
						{
							string strSafe;
							// Quoted values skip the opening quote, read up to the matching quote
							// and step past it; unquoted values run to the next whitespace.
							switch (parser.CurrentChar)
							{
								case '\"':
									parser.MoveNext();
									strSafe = parser.ReadTokenBeforeEx("\"");
									parser.MoveNext();
									break;
								case '\'':
									parser.MoveNext();
									strSafe = parser.ReadTokenBeforeEx("'");
									parser.MoveNext();
									break;
								default:
									strSafe = parser.ReadTokenBeforeWhiteChar();
									break;
							}
							// Quoted and unquoted values are HTML-decoded alike, so "&amp;" is
							// stored as "&".
							strValue = Parser.Syntax.HtmlDecode(strSafe);
						}
					}
				}
				// Empty names are dropped; a repeated name goes through SetAttribute, so the last
				// value wins in a single entry.
				if (strName.IsNotEmpty())
					SetAttribute(strName, strValue);
			}
		}

		public bool IsBlockElement { get { return !IsInlineElement; } }
		/// <summary>
		/// Tags in the inline list are always inline; button, del, ins, map, object and script are
		/// inline only inside a p or an inline ancestor; every other tag is block. A del under a p
		/// is inline, a del directly under a div is block.
		/// </summary>
		public bool IsInlineElement
		{
			get
			{
				if (IsInlineTag(TagNameLower)) return true;
				if (!IsSemiInlineTag(TagNameLower)) return false;
				return IsInsideInlineContainer;
			}
		}
		/// <summary>
		/// Checks this element first and then walks up through each ancestor until a p or an inline
		/// tag is found or the root is passed.
		/// </summary>
		private bool IsInsideInlineContainer
		{
			get
			{
				if (TagNameLower == "p" || Element.IsInlineTag(TagNameLower)) return true;
				if (this.Parent == null) return false;
				return this.Parent.IsInsideInlineContainer;
			}
		}
		private static bool IsInlineTag(string strTag)
		{
		    switch (strTag.ToLowerSafe())
			{
				//https://dev.w3.org/html5/html-author/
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
                case "var":
                    return true;
                default:
                    return false;
            }
		}

		private static bool IsSemiInlineTag(string strTag)
		{
		    switch (strTag.ToLowerSafe())
			{
				case "button":
				case "del":
				case "ins":
				case "map":
				case "object":
				case "script":   //https://dev.w3.org/html5/html-author/
                    return true;
                default:
                    return false;
            }
		}

		public NodeCollection Nodes { get; private set; }

		public bool IsTagName(string strElementName)
		{
			return this.Is(strElementName);
		}

		public bool Is(string strElementName)
		{
			return TagName.EqualsNoCase(strElementName);
		}

		public bool IsInsideAnchor
		{
			get
			{
				if (this.Is("a")) return true;
				if (this.Parent == null) return false;
				return this.Parent.Is("a");
			}
		}

		public override NodeType Typ { get { return NodeType.Element; } }
		/// <summary>
		/// Names containing ':' such as "xsl:template" keep their original case; all others are
		/// written lowercase.
		/// </summary>
		public string TagNameForOutput
		{
			get
			{
				if (TagName.Contains(':')) return TagName;
				return this.TagNameLower;
			}
		}

		public string AltStatic { get { return this.Attribute("alt"); } set { SetAttribute("alt", value); } }
		public string ClassStatic { get { return this.Attribute("class"); } set { SetAttribute("class", value); } }
		public string IdStatic { get { return this.Attribute("id"); } set { SetAttribute("id", value); } }
		public string TitleStatic { get { return this.Attribute("title"); } set { SetAttribute("title", value); } }

		public string HRefRawStatic { get { return this.Attribute("href"); } set { SetAttribute("href", value); } } //<a> <area> <base> <link> <img>
		public string SrcRawStatic { get { return this.Attribute("src"); } set { SetAttribute("src", value); } } //<img> <iframe> <input> <script> 

		
		
		public string HRefAbsolute
		{
			get
			{
				Uri uri = this.HRefAbsoluteUri;
				return uri?.AbsoluteUriForIO();
			}
		}
		public string HRefRelative { get { return this.Document.MakeURLRelative(this.HRefAbsoluteUri); } }

		/// <summary>
		/// The getter resolves through CreateAbsoluteUri; the setter stores the URI's AbsoluteUri
		/// string as the href text.
		/// </summary>
		public Uri HRefAbsoluteUri
		{
			get
			{
				return this.CreateAbsoluteUri(this.Attribute("href"));
			}
			set
			{
				this.SetAttribute("href", value.AbsoluteUri);
			}
		}
		/// <summary>
		/// Src resolves through CreateUri, which combines relative paths with System.Uri rather
		/// than joining strings as HRefAbsoluteUri does.
		/// </summary>
		public Uri Src { get { return CreateUri(this.Attribute("src")); } set { this.SetAttribute("src", value.AbsoluteUri); } }

		public string Src_Absolute { get { return this.Document.MakeURLAbsolute(this.Src); } }
		public string Src_Relative { get { return this.Document.MakeURLRelative(this.Src); } }

		/// <summary>
		/// Empty or whitespace src gives false without resolving; otherwise the resolved src is
		/// compared with the document URI by Path.JsouNaStejneDomene2R.
		/// </summary>
		public bool IsSrcOnThisDomain2R
		{
			get
			{
				if (this.Attribute("src").IsEmptyTrim()) return false;
				return Path.JsouNaStejneDomene2R(this.Src_Absolute, this.Document.Uri.AbsoluteUri);
			}
		}
		/// <summary>
		/// Empty input gives null. For file documents a non-rooted path is joined to the document's
		/// directory; for http/https a string with a recognised protocol is used as is, anything
		/// else is joined to UriBaseDir or, when that is null, to the directory part of the
		/// document URI. Any other scheme throws NotImplementedException.
		/// </summary>
		private Uri CreateAbsoluteUri(string strRelative)
		{
			if (strRelative.IsEmpty()) return null;
			switch (this.Document.Uri.Scheme)
			{
				case "file":
					string strThisFilePath = Path.GetDirectoryName(this.Document.Uri.AbsolutePath);

					if (!Path.IsPathRooted(strRelative))
					{
						return new Uri(Path.JoinPaths(strThisFilePath, strRelative));
					}
					break;
				case "http":
				case "https":
					if (this.Document.UriBaseDir != null)
					{
						switch (Path.GetProtocolType(strRelative))
						{
							case Path.ProtocolType.Unknown:
								string strUri = Path.JoinPaths(this.Document.UriBaseDir.ToString(), strRelative);
								return new Uri(strUri);
							default:
								//protokol je název protokolu obsahující dvojtečku s lomítky
								return new Uri(strRelative);
						}
					}
					else
					{
						if (Path.GetProtocolType(strRelative) != Path.ProtocolType.Unknown) return new Uri(strRelative);
						return new Uri(Path.JoinPaths(Path.GetDirectoryName(this.Document.Uri.ToString()), strRelative));
					}
				default:
					throw new NotImplementedException("Not implemented: " + this.Document.Uri.Scheme);
			}

			// Reached only by a rooted path in a file document, which is resolved against the
			// document directory by System.Uri.
			string strDoc = Path.GetDirectoryName(this.Document.Uri.AbsolutePath);
			Uri test = new Uri(strDoc);
			return new Uri(test, strRelative);
		}
		/// <summary>
		/// Same scheme split as CreateAbsoluteUri, but http/https inputs are always resolved by new
		/// Uri(base, relative), so absolute URLs and "../" segments follow System.Uri's resolution
		/// rules.
		/// </summary>
		private Uri CreateUri(string strRelative)
		{
			if (strRelative.IsEmpty()) return null;
			string strBase;
			switch (this.Document.Uri.Scheme)
			{
				case "file":
					strBase = Path.GetDirectoryName(this.Document.Uri.AbsolutePath);

					if (!Path.IsPathRooted(strRelative))
					{
						return new Uri(Path.JoinPaths(strBase, strRelative));
					}
					break;
				case "http":
				case "https":
					if (this.Document.UriBaseDir != null)
					{
						strBase = this.Document.UriBaseDir.AbsoluteUri;
					}
					else
					{
						strBase = Path.GetDirectoryName(this.Document.Uri.ToString());
					}
					break;
				default:
					throw new NotImplementedException("Not implemented: " + this.Document.Uri.Scheme);
			}

			Uri test = new Uri(strBase);
			return new Uri(test, strRelative);
		}


		public override string OuterHTML(NodeStatus status = null)
		{
			return base.OuterHTML(status);
		}

		public override string InnerText(NodeStatus status = null)
		{
			return base.InnerText(status);
		}

		/// <summary>
		/// Replaces all children with one text node holding the string as plain text; status is not
		/// used.
		/// </summary>
		public override void SetInnerText(string strValue, NodeStatus status)
		{
			this.Clear();
			HText htx = new HText(this.Document) { Text = strValue };
			this.Nodes.Append(htx);
		}

		public override string InnerHTML
		{
			get
			{
				return base.InnerHTML;
			}
			set
			{
				// The markup is parsed with this document's URI, type and factory, so links and
				// custom tags are resolved as they would be here. The new nodes replace the
				// existing children.
				Document doc = Document.CreateFromString(value, this.Document.Uri, this.Document.DocumentType, this.Document.FunCreateOutside);
				this.Clear();
				foreach (Node node in doc.Root.Nodes.ToArray()) this.Nodes.Append(node);
			}
		}

		/// <summary>
		/// Begin tag, children, end tag must stay in this order; for a root element the two tag
		/// methods write nothing.
		/// </summary>
		public override void GetOuterHTML(NodeStatus status, StringBuilder sb)
		{
			BeginTagHTML(status, sb);
			this.GetInnerHTML(status, sb);
			EndTagHTML(sb);
		}

		public override void GetOuterSource(StringBuilder sb)
		{
			BeginTagSource(sb);
			this.GetInnerSource(sb);
			EndTagSource(sb);
		}

		public override void GetInnerSource(StringBuilder sb)
		{
			foreach (Node nd in this.Nodes) nd.GetOuterSource(sb);
		}

		/// <summary>
		/// Attribute values are written through ValueComputed(status), not the stored value. A
		/// childless element is closed here: self-ending tags as "&lt;br /&gt;", others as
		/// "&lt;div&gt;&lt;/div&gt;", which is why EndTagHTML must use the same child-count test
		/// and write nothing in that case.
		/// </summary>
		private void BeginTagHTML(NodeStatus status, StringBuilder sb)
		{
			//document.root si nevystupuje
			if (this.Parent == null) return;

			sb.Append("<");
			sb.Append(TagNameForOutput);
			IEnumerable<Attribute> attrs = Attributes;
			foreach (Attribute attr in attrs)
			{
				string strValue = attr.ValueComputed(status);
				sb.HtmlAttrAlways(attr.Name, strValue);
			}
			W3CAttributes(sb);
			if (this.Nodes != null && this.Nodes.Count() > 0)
			{
				sb.Append(">");
			}
			else
			{
				if (Parser.Syntax.IsSelfEnding(TagNameLower)) sb.Append(" />");
				else
				{
					sb.Append("></");
					sb.Append(TagNameForOutput);
					sb.Append(">");
				}
			}
		}

		/// <summary>
		/// Adds alt="" to output for an img lacking alt when the document's CompleteIMGAlt is set;
		/// the attribute list itself is not changed.
		/// </summary>
		private void W3CAttributes(StringBuilder sb)
		{
			switch (TagNameLower)
			{
				case "img":
					if (Document.CompleteIMGAlt)
					{
						if (!HasAttribute("alt")) sb.HtmlAttrAlways("alt", "");
					}
					break;
			}
		}

		private void EndTagHTML(StringBuilder sb)
		{
			//document.root si nevystupuje
			if (this.Parent == null) return;
			if (this.Nodes != null && this.Nodes.Count() > 0)
			{
				sb.Append("</");
				sb.Append(TagNameForOutput);
				sb.Append(">");
			}
		}

		public override void GetInnerHTML(NodeStatus status, StringBuilder sb)
		{
			foreach (Node node in this.Nodes) node.GetOuterHTML(status, sb);
		}

		/// <summary>
		///		Může to poněkud vizuálně i inner html znázorňovat
		///		Zatím to vrací jeden string
		/// </summary>
		public string GetInnerHTML(NodeStatus status)
		{
			StringBuilder sb = new StringBuilder();
			this.GetInnerHTML(status, sb);
			return sb.ToString();
		}

		/// <summary>
		/// Builds inner text from the children with join hints: text nodes join freely, links want
		/// whitespace on both sides, br wants a CR before, and block-level elements want CRLF on
		/// both sides, overriding the earlier hints since they are set last. Elements excluded by
		/// NemaInnerTextByDef and elements with empty text add nothing, so they add no separators
		/// either.
		/// </summary>
		public override void GetInnerText(List<string> arrList, NodeStatus status)
		{
			foreach (Node subelement in Nodes)
			{
				switch (subelement.Typ)
				{
					case NodeType.Text:
						Parser.Syntax.AddTextSmart(((HText)subelement).InnerText(status), arrList, Parser.Syntax.TextJoinType.Whatever, Parser.Syntax.TextJoinType.Whatever);
						break;
					case NodeType.Element:
						Element ei = (Element)subelement;
						if (Parser.Syntax.NemaInnerTextByDef(ei.TagName))
						{
							break;
						}
						Parser.Syntax.TextJoinType jointBefore = Parser.Syntax.TextJoinType.Whatever;
						Parser.Syntax.TextJoinType jointAfter = Parser.Syntax.TextJoinType.Whatever;
						if (ei.TagNameLower == "a")
						{
							jointBefore = Parser.Syntax.TextJoinType.WhiteSpace;
							jointAfter = Parser.Syntax.TextJoinType.WhiteSpace;
						}
						if (ei.TagNameLower == "br")
						{
							jointBefore = Parser.Syntax.TextJoinType.CR;
						}
						if (Parser.Syntax.IsBlockLevelElement(ei.TagName))
						{
							jointBefore = Parser.Syntax.TextJoinType.CRLF;
							jointAfter = Parser.Syntax.TextJoinType.CRLF;
						}
						string strElementText = ((Element)subelement).InnerText(status);
						if (strElementText.IsEmpty())
						{
							break;
						}
						Parser.Syntax.AddTextSmart(strElementText, arrList, jointBefore, jointAfter);
						break;
				}
			}
		}

		/// <summary>
		/// Source output always uses the lowercase tag name and raw attribute values via
		/// HtmlAttrNN, with no computed values and no added img alt.
		/// </summary>
		private void BeginTagSource(StringBuilder sb)
		{
			if (this.Parent == null) return;
			sb.Append("<");
			sb.Append(TagNameLower);
			foreach (Attribute attr in Attributes)
				sb.HtmlAttrNN(attr.Name, attr.Value);
			if (this.Nodes != null && this.Nodes.Count() > 0)
			{
				sb.Append(">");
			}
			else
			{
				if (Parser.Syntax.IsSelfEnding(TagNameLower)) sb.Append(" />");
				else
				{
					sb.Append("></");
					sb.Append(TagNameLower);
					sb.Append(">");
				}
			}
		}

		private void EndTagSource(StringBuilder sb)
		{
			if (this.Parent == null) return;
			if (this.Nodes != null && this.Nodes.Count() > 0)
			{
				sb.Append("</");
				sb.Append(TagNameLower);
				sb.Append(">");
			}
		}

		/// <summary>
		/// One SpaceInfo is shared by the whole subtree walk, so whitespace state carries from one
		/// text node to the next across element boundaries in document order.
		/// </summary>
		public void PrepareForMSIEEdit()
		{
			SpaceInfo si = new SpaceInfo();
			PrepareForMSIEEditInternal(si);
		}

		private void PrepareForMSIEEditInternal(SpaceInfo spaceInfo)
		{
			// Script content is left untouched and does not affect the shared state.
			if (TagNameLower == "script") return;

			// A p is block by IsBlockElement but is excluded here, so its edges do not force
			// spaces or reset the state.
			bool blockElement = this.IsBlockElement && this.TagNameLower != "p";
			if (blockElement) CheckBlockElementBoundary(spaceInfo);

			//nodes se touto cestou mohou smazat
			Node[] arrNodes = Nodes.ToArray();
			for (int i = 0; i < arrNodes.Length; i++)
			{
				bool forceSpaceNeeded = false;
				bool forceSpaceNeededAfter = false;

				// The first and last child of a block element are forced to a boundary space
				// before and after respectively.
				if (i == 0) forceSpaceNeeded = blockElement;
				if (i == arrNodes.Length - 1) forceSpaceNeededAfter = blockElement;

				// A preceding block element or doctype sibling also forces a space before; a
				// following block element forces one after.
				if (!forceSpaceNeeded && i > 0)
				{
					if (arrNodes[i - 1].IsElement)
					{
						Element eler = arrNodes[i - 1] as Element;
						if (eler.IsBlockElement) forceSpaceNeeded = true;
					}
					else if (arrNodes[i - 1].IsDoctype)
					{
						forceSpaceNeeded = true;
					}
				}

				if ((!forceSpaceNeededAfter) && (i + 1) < arrNodes.Length && arrNodes[i + 1].IsElement)
				{
					Element eler = arrNodes[i + 1] as Element;
					if (eler.IsBlockElement)
						forceSpaceNeededAfter = true;
				}

				Node noidei = arrNodes[i];
				if (noidei.IsText)
				{
					HText htxt = noidei as HText;
					string strOldText = htxt.Text;
					htxt.PrepareForMSIEEdit(spaceInfo, forceSpaceNeeded, forceSpaceNeededAfter);

					// For the last child only, a leading or trailing space that the text's own
					// preparation removed is put back.
					if (i + 1 == arrNodes.Length && strOldText.EndsWithWhiteChar() && !htxt.Text.EndsWithWhiteChar()) htxt.Text += " ";
					if (i + 1 == arrNodes.Length && strOldText.StartsWithWhiteChar() && !htxt.Text.StartsWithWhiteChar()) htxt.Text = " " + htxt.Text;
				}
				else if (noidei.IsElement)
				{
					Element eler = noidei as Element;
					eler.PrepareForMSIEEditInternal(spaceInfo);
				}
			}

			if (blockElement) CheckBlockElementBoundary(spaceInfo);
		}

		/// <summary>
		/// Resets inline mode and the last-character flag at each block boundary, both on entry and
		/// on exit.
		/// </summary>
		private void CheckBlockElementBoundary(SpaceInfo spaceInfo)
		{
			if (IsBlockElement)
			{
				spaceInfo.InlineMode = false;
				spaceInfo.LastCharIsNotSpace = false;
			}
		}

        public void Clear()
        {
            this.Nodes.Clear();
        }

		/// <summary>
		/// Detaches from the parent and clears Parent; an element without a parent is left as it
		/// is.
		/// </summary>
		public void Remove()
		{
			if (this.Parent != null)
			{
				this.Parent.Nodes.Remove(this);
				this.Parent = null;
			}
		}

		/// <summary>
		/// Repairs Parent links recursively for element children only; text nodes are not visited.
		/// </summary>
		public void SetParents() {
			foreach (Element sel in this.Kids) {
				if (sel.Parent != this)
					sel.Parent = this;
				sel.SetParents();
			}
		}

		/// <summary>
		/// Returns 0 when this element matches, n for the nth ancestor that matches, and -1 when
		/// none does. For a span in a p in a div, testing for div gives 2.
		/// </summary>
		public int DepthFromParent(Func<Element, bool> funIsThisDesiredParent)
		{
			if (funIsThisDesiredParent(this)) return 0;
			if (this.Parent == null) return -1;
			int ret = this.Parent.DepthFromParent(funIsThisDesiredParent);
			if (ret < 0) return ret;
			return ret + 1;
		}


		public IEnumerable<Element> Kids { get { return Nodes.Where(a => a.IsElement).Select(a => a as Element); } }
		public bool HasKidElements { get { return Kids.Any(); } }
		public bool HasKidNodes { get { return Nodes.Any(); } }
		public void CheckNoKid()
		{
			if (HasKidNodes) throw new ExceptionMessage("Prvek <" + this.TagName + "> nesmí mít vnořené prvky ani texty");
		}

		/// <summary>
		/// Yields every descendant element lazily in depth-first pre-order, not just direct
		/// children.
		/// </summary>
		public IEnumerable<Element> AllSubElements
		{
			get
			{
				foreach (Element SubEl in Kids)
				{
					yield return SubEl;
					foreach (Element SubElKid in SubEl.AllSubElements)
						yield return SubElKid;
				}
			}
		}

		/// <summary>
		/// Compares TagName case-sensitively, unlike Is, and searches all descendants.
		/// </summary>
		public IEnumerable<Element> ChildrenOfType(string strName)
		{
			return AllSubElements.Where(a => a.TagName == strName);
		}

		public IEnumerable<T> ChildrenOfType<T>() where T : Element
		{
			foreach (Element elem in AllSubElements)
			{
				var ret = elem as T;
				if (ret != null) yield return ret;
			}
		}

		/// <summary>
		/// Elements of type U are skipped together with their whole subtree; matching T elements
		/// are yielded in pre-order.
		/// </summary>
		public IEnumerable<T> ChildrenOfTypeUntil<T, U>() where T : Element where U : Element
		{
			foreach (Element elem in Kids)
			{
				if (elem is U) continue;
				var ret = elem as T;
				if (ret != null) yield return ret;
				foreach (T elemKid in elem.ChildrenOfTypeUntil<T, U>())
					yield return elemKid;
			}
		}

		/// <summary>
		/// Returns the nearest matching ancestor, never this element, comparing names without case.
		/// </summary>
		public Element FindParentOfType(string strTagName)
		{
			if (this.Parent == null) return null;
			if (this.Parent.TagName.EqualsNoCase(strTagName)) return this.Parent;
			return this.Parent.FindParentOfType(strTagName);
		}

		public Element FindParentOrSelfOfType(string strTagName)
		{
			if (strTagName == null) throw new ArgumentNullException();
			if (TagNameLower == strTagName.ToLower()) return this;
			return FindParentOfType(strTagName);
		}

		/// <summary>
		/// Swaps the two elements' positions, even across different parents. Both indexes are read
		/// before either slot is written, so a swap between siblings of one parent lands each
		/// element in the other's old slot.
		/// </summary>
		public void Exchange(Element elem2)
		{
			if (this == elem2) return;
			Element parent1 = this.Parent;
			Element parent2 = elem2.Parent;
			this.Parent = parent2;
			elem2.Parent = parent1;
			int ix1 = -1;
			int ix2 = -1;
			if (parent1 != null)
				ix1 = parent1.Nodes.IndexOf(this);
			if (parent2 != null)
				ix2 = parent2.Nodes.IndexOf(elem2);
			if (parent1 != null)
				parent1.Nodes[ix1] = elem2;
			if (parent2 != null)
				parent2.Nodes[ix2] = this;
		}

		public static Element Create(Document doc, string strTagName)
		{
			return new Element(doc) { TagName = strTagName };
		}

		/// <summary>
		/// When the document has a FunCreateOutside factory, tags starting with "mex:", "xsl:" or
		/// "?" are built by it; all others become plain elements.
		/// </summary>
		public static Element Create(Document doc, Parser.Token token, Element parent)
		{
			if (doc.FunCreateOutside != null)
			{
				if (token.TagName.StartsWith("mex:") || token.TagName.StartsWith("xsl:") || token.TagName.StartsWith("?"))
					return doc.FunCreateOutside(doc, token, parent);
			}
			return new Element(doc, token, parent);
		}

		/// <summary>
		/// Requires an ElementTag token and a non-null parent, since the new element appends itself
		/// to parent.Nodes after its attributes are parsed.
		/// </summary>
		public Element(Document doc, Parser.Token token, Element parent) :
			this(doc)
		{
			if (token.Typ != Parser.TokenType.ElementTag) throw new ArgumentException();
			TagName = token.TagName;
			TagEndMarked = token.TagEndMarked;
			ParseAttributes(token.Attributes);
			parent.Nodes.Append(this);
		}

		/// <summary>
		/// Creates a detached element with no attributes; it joins a tree only when appended by the
		/// caller.
		/// </summary>
		public Element(string strTagName, Document doc) :
			this(doc)
		{
			TagName = strTagName;
			TagEndMarked = false;
		}

		/// <summary>
		/// Both flags are false here and are meant to be overridden by subclasses.
		/// </summary>
		public virtual bool IsMex { get { return false; } }
		public virtual bool IsMexSelfEndingType { get { return false; } }

		/// <summary>
		/// The setter keeps TagNameLower in step, so the name must not be null.
		/// </summary>
		public string TagName { get { return strTagName; } set { strTagName = value; TagNameLower = strTagName.ToLower(); } }
	}
}
