/*
 * Turns HTML text into a Document tree in two passes. First, a ParserBase<Token> driven by
 * GetNextToken cuts the whole string into tokens. Then LoadDocumentInternal walks those tokens,
 * attaching doctype, element, comment and text nodes under a current element that moves down on
 * open tags and up on end tags. While tokenizing, lastParsedToken is the token just read. It
 * decides whether the content of script, style, title, textarea or a template-token element is
 * read as raw text up to its closing tag. Mex elements are checked strictly. Problems raise
 * ExceptionMessage, except that a missing closing tag is passed to FunThrowError when one is set.
 */
using FentaNex.FileFormat.Css;
using FentaNex.IO;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FentaNex.FileFormat.Html.Dom.Parser
{
    public class ParserEngine
    {
        // ----------------------------------------------------------------------------
        //ye,1:1,Properties
        // ----------------------------------------------------------------------------

        internal int    Alokuj          { get; set; }

        // ----------------------------------------------------------------------------
        //yr,1:1,Interní proměnné
        // ----------------------------------------------------------------------------

        private FentaNex.Collections.Generic.Mnozina<string> ArrTemplateTokens { get; }
        private Action<Element, string> FunThrowError { get; }

        private Token lastParsedToken;
        private ParserBase<Token> parser;

        // --------------------------------------------------------------------------------
        //ye,1:1,CreateDocument - nový handler - pomocí ProcessHandler parsování
        // --------------------------------------------------------------------------------

        public static Document CreateDocument(string strData, Uri uri, DocumentType type, Func<Document, Token, Element, Element> funCreateMex)
        {
            Document doc = new Document(type);
            doc.Uri = uri;
            doc.FunCreateOutside = funCreateMex;

            NodeStatus status = new NodeStatus();

            // No template tokens and no error callback are supplied, so mex end-tag problems throw
            // instead of being reported.
            string[] arr = new string[0];
            LoadDocument(doc, strData, arr, null);

            return doc;
        }

        // ----------------------------------------------------------------------------

        public static void LoadDocument(Document doc, string strData, IEnumerable<string> arrTemplateTokens, Action<Element, string> funThrowError)
        {
            // Each load gets a fresh engine, because the tokenizer and lastParsedToken are
            // instance state.
            ParserEngine parser = new ParserEngine(arrTemplateTokens, funThrowError);
            parser.LoadDocumentInternal(doc, strData);
        }

        // ----------------------------------------------------------------------------
        //yu,1:1,Konstruktor
        // ----------------------------------------------------------------------------

        public ParserEngine(IEnumerable<string> arrTemplateTokens, Action<Element, string> funThrowError)
        {
            // Template token names determine which additional elements are read as raw text up to
            // their end tag (see GetNextToken).
            this.ArrTemplateTokens = new Collections.Generic.Mnozina<string>(arrTemplateTokens);
            FunThrowError = funThrowError;
        }

        // ----------------------------------------------------------------------------
        //ih,1:1,Parsuje doporučenou cestu
        // ----------------------------------------------------------------------------

        private Document LoadDocumentInternal(Document doc, string strData)
        {
            // Root is created with the name "Root"; every parsed node is placed below it, and
            // currElem starts there.
            doc.Root = Element.Create(doc, "Root");
            Element currElem = doc.Root;

            Alokuj = strData.Length + 1000;

            // GetNextToken reads the parser field, so parser must be assigned before Tokens() is
            // enumerated.
            parser = ParserBase<Token>.LoadFromString(strData, GetNextToken);

            // Cleared before tokenizing so the first token is not treated as following an open
            // raw-text element.
            lastParsedToken = null;
            // The whole input is tokenized before any node is built.
            Token[] arr = parser.Tokens().ToArray();

            foreach (Token token in arr)
            {
                switch (token.Typ)
                {
                    case TokenType.Doctype:     Doctype.Create(doc, token, currElem);    break;
                    case TokenType.ElementTag:
                        {
                            Element cNew = Element.Create(doc, token, currElem);
                            // A mex element of a self-ending type must be written with "/>".
                            // Otherwise loading stops with ExceptionMessage directly, without
                            // consulting FunThrowError.
                            if (cNew.IsMex && cNew.IsMexSelfEndingType && token.TagEndMarked == false)
                                throw new ExceptionMessage("Prvek <" + cNew.TagName + "> není uzavřen koncovou />");

                            // The new element becomes the insertion point only if it was not
                            // written with "/>" and Syntax.IsSelfEnding rejects its name. So <div>
                            // opens a level and <div/> does not.
                            if ((token.TagEndMarked == false) && (Syntax.IsSelfEnding(cNew.TagNameLower) == false)) currElem = cNew;
                            break;
                        }
                    case TokenType.Remark:      Comment.Create(doc, token, currElem);      break;
                    case TokenType.Text:
                    {
                        // Empty text tokens produce no node.
                        if (token.Text.IsNotEmpty()) HText.Create(doc, token, currElem);
                        break;
                    }
                    case TokenType.EndTag:
                    {
                        SetEndTag(token, ref currElem);
                        break;
                    }
                    default:
                        throw new NotImplementedException();
                }

                lastParsedToken = token;
            }
            // Lets a derived Document run its completion hook once the whole tree has been built.
            doc.CheckOnDocComplete();

            return doc;
        }

        // ----------------------------------------------------------------------------

        private void SetEndTag(Token token, ref Element currElem)
        {
            // Accepts only EndTag tokens; anything else raises ArgumentException.
            if (token.Typ != TokenType.EndTag) throw new ArgumentException();
            // An end tag closes something only when an element with that name is found at or above
            // the current element. Otherwise currElem is left unchanged.
            string strTagName = token.TagName;

            // Běžný uzavrerací tag

            // Najdi elementu v aktuálních Parents, které odpovídá EndTag
            if (currElem.FindParentOrSelfOfType(token.TagName) != null)
            {
                // Chybně uzavřené prvky
                for (Element curr = currElem; curr != null; curr = curr.Parent)
                {
                    // Nenalezený uzavírací element
                    if (curr.IsMex && (curr.TagName.EqualsNoCase(token.TagName) == false) && (curr.TagName != "mex:TemplateMark"))
                    {
                        // Walking up from the current element, every mex element passed before the
                        // matching one is reported as missing its end tag, except
                        // mex:TemplateMark. When FunThrowError is set, the walk continues after
                        // reporting.
                        string strMessage = "Prvku <" + curr.TagName + "> chybí uzavírací tag";
                        if (FunThrowError != null)
                            FunThrowError(curr, strMessage);
                        else
                            throw new ExceptionMessage(strMessage);
                    }

                    // Správně uzavřený prvek
                    if (curr.TagName.EqualsNoCase(strTagName))
                    {
                        // Names compare case-insensitively. The matching element is closed by
                        // moving to its parent, and Root, which has no parent, stays current.
                        // Example: inside <div><span>, the end tag </DIV> closes both elements,
                        // and currElem becomes div's parent.
                        currElem = curr.Parent;
                        if (currElem == null)
                            currElem = curr;

                        return;
                    }
                }
            }
            else
            {
                // An unmatched non-mex end tag only writes a debug line. An unmatched mex end tag
                // throws just below.
                Debug.WriteLine($"HParser.SetEndTag: ");
            }

            // Nový uzavírací tag Mex
            if (token.Typ == TokenType.EndTag && token.TagName.StartsWith("mex:"))
                throw new ExceptionMessage("Nespárovaný uzavírací prvek: </" + token.TagName + ">");
        }
        
        // ----------------------------------------------------------------------------
        //yd,1:1,GetNextToken
        // ----------------------------------------------------------------------------

        private Token GetNextToken()
        {
            // Returning null ends tokenization, both at EOF and when no token could be read.
            if (parser.EOF == true) return null;

            string strPokud = null;

            // Ignoruj element - do uzavření
            if (lastParsedToken != null && lastParsedToken.Typ == TokenType.ElementTag && lastParsedToken.TagEndMarked == false)
            {
                // If the previous token opened an element not closed with "/>", a raw-text element
                // has its whole content read up to its end tag as one token, so markup inside a
                // script or style is not parsed. strPokud holds that end-tag prefix.
                string strLastElementName = lastParsedToken.TagName;
                switch (strLastElementName.ToLowerSafe())
                {
                    case "script": { strPokud = "</script"; break; }
                    case "title": { strPokud = "</title"; break; }
                    case "textarea": { strPokud = "</textarea"; break; }
                    case "style": { strPokud = "</style"; break; }
                    default:
                        // Template tokens are looked up with the tag name as written, not
                        // lowercased like the fixed names above.
                        if (ArrTemplateTokens != null && ArrTemplateTokens.Contains(strLastElementName)) strPokud = "</" + strLastElementName;
                        break;
                }
            }

            string strToken;

            if (strPokud.IsNotEmpty())
            {
                strToken = parser.ReadTokenBeforeNoCase(strPokud);
            }
            else
            {
                var ch = parser.CurrentChar;
                switch (ch)
                {
                    case '<':
                    {
                        // Comments and "<%" blocks are tested before general tags, so each is read
                        // up to its own terminator rather than to ">".
                        if (parser.CurrentMatches("<!--"))
                            strToken = parser.ReadTokenUpTo("-->");      // Komentář
                        else if (parser.CurrentMatches("<%"))
                            strToken = parser.ReadTokenUpTo("%>");       // Kontrolní syntex
                        else
                            strToken = parser.ReadTokenUpToButNot(">", "%>");

                        break;
                    }
                    default:
                        // Anything not starting with "<" is read as a text token.
                        strToken = parser.ReadTokenBeforeButNot("<", "<%");
                        break;
                }
            }

            if (strToken == null) return null;

            // The token is remembered so the next call can see whether a raw-text element has just
            // been opened.
            lastParsedToken = new Token(strToken);

            return lastParsedToken;
        }
    }
}
