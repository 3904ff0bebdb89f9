using System;
using System.Linq;
using FentaNex.FileFormat.Html.Dom.Parser;
using FentaNex.Sys;
using HDocumentType = FentaNex.FileFormat.Html.Dom.DocumentType;
using HToken = FentaNex.FileFormat.Html.Dom.Parser.Token;
using HTokenType = FentaNex.FileFormat.Html.Dom.Parser.TokenType;

namespace ME.Html
{
	/// <summary>
	/// Parsed HTML document: the nodes hang under Root, an element that writes no tag of its own.
	/// The document gives its nodes the address for links and the type for encoding.
	/// </summary>
	public class HDocument
	{
		public HElement Root { get; private set; }
		public HDocumentType DocumentType { get; private set; }
		public Uri Uri { get; set; }
		/// <summary>
		/// The folder of the document's Uri, for example http://a.test/cz/ for
		/// http://a.test/cz/index.html; null without a Uri.
		/// </summary>
		public Uri UriBaseDir { get { return this.Uri == null ? null : new Uri(this.Uri, "."); } }
		/// <summary>
		/// Makes img elements without alt get an empty alt when written.
		/// </summary>
		public bool CompleteIMGAlt { get; set; }
		/// <summary>
		/// Builds elements whose tag starts with "mex:".
		/// </summary>
		public Func<HDocument, HToken, HElement, HElement> FunCreateMex { get; set; }

		public HDocument(HDocumentType type)
		{
			this.DocumentType = type;
		}

		/// <summary>
		/// A file Uri is read from disk, an http(s) one is downloaded.
		/// </summary>
		public static HDocument CreateFromUri(Uri uri, HDocumentType type, Func<HDocument, HToken, HElement, HElement> funCreateMex)
		{
			string strData = FentaNex.IO.File.ReadAllText(uri);
			return CreateFromString(strData, uri, type, funCreateMex);
		}

		public static HDocument CreateFromString(string strData, Uri uri, HDocumentType type, Func<HDocument, HToken, HElement, HElement> funCreateMex)
		{
			HDocument doc = new HDocument(type) { Uri = uri, FunCreateMex = funCreateMex };
			doc.Load(strData);
			return doc;
		}

		/// <summary>
		/// Text with "&lt;% %&gt;" sections is left as it is here; a document that evaluates the
		/// sections overrides this.
		/// </summary>
		public virtual string ComputeText(string strText, HNodeStatus status)
		{
			return strText;
		}

		/// <summary>
		/// A relative address is resolved against the document's folder.
		/// </summary>
		public string MakeURLAbsolute(Uri uri)
		{
			if (uri == null) return null;
			if (uri.IsAbsoluteUri) return uri.AbsoluteUri;
			return new Uri(this.UriBaseDir, uri).AbsoluteUri;
		}

		#region Parsing
		ParserBase<HToken> parser;
		HToken lastParsedToken;

		/// <summary>
		/// Tokens are read first, then the tree is built: an element without an end mark (and
		/// not self-ending) takes the following nodes until its end tag; an end tag closes the
		/// nearest open element of that name and those inside it, one with no open element of
		/// its name is ignored.
		/// </summary>
		void Load(string strData)
		{
			this.Root = HElement.Create(this, "Root");
			HElement currElem = this.Root;
			parser = ParserBase<HToken>.LoadFromString(strData, GetNextToken);
			lastParsedToken = null;
			HToken[] arrTokens = parser.Tokens().ToArray();
			foreach (HToken token in arrTokens)
			{
				switch (token.Typ)
				{
					case HTokenType.Doctype:
						currElem.Nodes.Append(new HDoctype(this) { Text = token.Attributes });
						break;
					case HTokenType.ElementTag:
						{
							HElement elNew = HElement.Create(this, token, currElem);
							if (elNew.IsMex && elNew.IsMexSelfEndingType && !token.TagEndMarked)
								throw new ExceptionMessage("Prvek <" + elNew.TagName + "> není uzavřen koncovou />");
							if (!token.TagEndMarked && !HSyntax.IsSelfEnding(elNew.TagNameLower))
								currElem = elNew;
							break;
						}
					case HTokenType.Remark:
						currElem.Nodes.Append(new HComment(this) { Text = token.Text });
						break;
					case HTokenType.Text:
						if (token.Text.IsNotEmpty())
							currElem.Nodes.Append(new HText(this) { Text = token.Text });
						break;
					case HTokenType.EndTag:
						{
							HElement elClosed = currElem.FindParentOrSelfOfType(token.TagName);
							if (elClosed != null && elClosed.Parent != null)
								currElem = elClosed.Parent;
							break;
						}
				}
			}
			parser = null;
		}

		/// <summary>
		/// The content of script, style, title and textarea is one text token up to its end tag.
		/// </summary>
		HToken GetNextToken()
		{
			if (parser.EOF) return null;
			string strUntil = null;
			if (lastParsedToken != null && lastParsedToken.Typ == HTokenType.ElementTag && !lastParsedToken.TagEndMarked)
			{
				switch (lastParsedToken.TagName.ToLowerSafe())
				{
					case "script":
					case "style":
					case "title":
					case "textarea":
						strUntil = "</" + lastParsedToken.TagName;
						break;
				}
			}
			string strToken;
			if (strUntil != null)
				strToken = parser.ReadTokenBeforeNoCase(strUntil);
			else if (parser.CurrentChar == '<')
			{
				if (parser.CurrentMatches("<!--"))
					strToken = parser.ReadTokenUpTo("-->");
				else if (parser.CurrentMatches("<%"))
					strToken = parser.ReadTokenUpTo("%>");
				else
					strToken = parser.ReadTokenUpToButNot(">", "%>");
			}
			else
				strToken = parser.ReadTokenBeforeButNot("<", "<%");
			if (strToken == null) return null;
			lastParsedToken = new HToken(strToken);
			return lastParsedToken;
		}
		#endregion
	}
}
