/*
 * Holds a parsed HTML document. The static Create methods read text from a string, a file or a URI
 * and hand it to ParserEngine, which builds the tree under Root. Element lookups such as Head,
 * Body, the meta tags, Images or Anchors are recomputed on every access by scanning Root's
 * descendants. They therefore reflect later edits, but each access costs a walk. The URL helpers
 * combine the document Uri, the href of a <base> element (cached on first use in BaseUri) and the
 * Path helpers to make links absolute or relative. The content-type meta is split into MIME type,
 * charset and Encoding. ComputeText separates "<%" sections from plain text and routes them
 * through the overridable ComputeTexts.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html.Dom.Parser;
using FentaNex.IO;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FentaNex.FileFormat.Html.Dom
{
    public class Document
    {
        //------------------------------------------------------------------------------
        //ryh,1:1,Tvorba
        //------------------------------------------------------------------------------

        public static Document CreateFromString(string strData, Uri uri, DocumentType type, Func<Document, Token, Element, Element> funCreateMex)
        {
            // Passes the element factory through unchanged; ParserEngine stores it on the new
            // Document as FunCreateOutside before parsing.
            return ParserEngine.CreateDocument(strData, uri, type, funCreateMex);            
        }

        public static Document CreateFromString(string strData, Uri uri = null, DocumentType type = DocumentType.HTML)
        {
            return ParserEngine.CreateDocument(strData, uri, type, null);
        }

        public static Document CreateFromUri(Uri uri, DocumentType type = DocumentType.HTML, Func<Document, Token, Element, Element> funCreateMex = null)
        {
            // The URI's string form is handed to File.ReadAllText, and the same uri then becomes
            // the document Uri used by the URL helpers.
            string strData = File.ReadAllText(uri.ToString());

            return CreateFromString(strData, uri, type, funCreateMex);
        }

        public static Document CreateFromFile(string strFile, DocumentType type = DocumentType.HTML, Func<Document, Token, Element, Element> funCreateMex = null)
        {
            string strData = File.ReadAllText(strFile);

            // new Uri needs an absolute path here, so a relative strFile is resolved first.
            Uri uri = new Uri(System.IO.Path.GetFullPath(strFile));

            // Because the Uri comes from an absolute local path, it carries the file scheme, which
            // MakeURLRelative checks for.
            return CreateFromString(strData, uri, type, funCreateMex);
        }

        // Create Mex elements
        public Func<Document, Token, Element, Element> FunCreateOutside;

        // --------------------------------------------------------------------------------
        //yhh,1:1,Proměnné
        // --------------------------------------------------------------------------------

        public Element Root { get; internal set; }

        public DocumentType DocumentType { get; private set; }

        public bool CompleteIMGAlt { get; set; }

        public Uri Uri { get; set; }
        public Uri UriBaseDir
        {
            get
            {
                string strUriBaseDir = "";
                if (Uri.Scheme.IsNotEmpty()) strUriBaseDir += Uri.Scheme + Uri.SchemeDelimiter;
                strUriBaseDir += Uri.Authority;

                for (int n = 0; n < Uri.Segments.Length - 1; n++)
                    strUriBaseDir += Uri.Segments[n];

                if (Uri.Segments[Uri.Segments.Length - 1] == "/")
                    strUriBaseDir += "/";

                return new Uri(strUriBaseDir);
            }
        }

        // ----------------------------------------------------------------------------
        //yy,1:1,Nejde del funcke, používá jich ZoomIe
        // ----------------------------------------------------------------------------

        public virtual Element Html { get { return AllElements.FirstOrDefault(a => a.TagNameLower == "html"); } }
        /// <summary>
        /// Each of these lookups walks AllElements from the start on every access and returns the
        /// first match or null. Unlike BaseUri, nothing is cached.
        /// </summary>
        public virtual Element Head { get { return AllElements.FirstOrDefault(a => a.TagNameLower == "head"); } }
        public virtual Element Body { get { return AllElements.FirstOrDefault(a => a.TagNameLower == "body"); } }
        public Element Base         { get { return AllElements.FirstOrDefault(a => a.TagNameLower == "base"); } }
        public Element Title        { get { return AllElements.FirstOrDefault(a => a.TagNameLower == "title"); } }

        /// <summary>
        /// The meta lookups search only Head's descendants, and Head is dereferenced directly, so
        /// the document must contain a head element.
        /// </summary>
        public Element MetaUACompatible { get { return Head.AllSubElements.FirstOrDefault(a => (a.TagNameLower == "meta") && a.HasAttribute("x-ua-compatible")); } }

        public Element MetaContentType
        {
            get
            {
                // The descendants are materialized to an array first. The first meta that passes
                // the two-argument http-equiv/content-type test wins.
                Element[] arrSub = Head.AllSubElements.ToArray();
                return arrSub.Where(a => a.TagNameLower == "meta").FirstOrDefault(a => a.HasAttribute("http-equiv", "content-type"));
            }
        }
        public Element MetaViewport    { get { return Head.AllSubElements.FirstOrDefault(a => (a.TagNameLower == "meta") && a.HasAttribute("viewport")); } }
        public Element MetaKeywords    { get { return Head.AllSubElements.FirstOrDefault(a => (a.TagNameLower == "meta") && a.HasAttribute("keywords")); } }
        public Element MetaAuthor      { get { return Head.AllSubElements.FirstOrDefault(a => (a.TagNameLower == "meta") && a.HasAttribute("author")); } }
        public Element MetaDescription { get { return Head.AllSubElements.FirstOrDefault(a => (a.TagNameLower == "meta") && a.HasAttribute("description")); } }

        // ----------------------------------------------------------------------------
        //yq,1:1,GetHTML - výkonné, na stavitelský funkce
        // ----------------------------------------------------------------------------

        public string OuterHTML(NodeStatus status = null) { return Root.OuterHTML(status); }
        public string InnerText(NodeStatus status = null) { return Root.InnerText(status); }

        // ----------------------------------------------------------------------------
        //yp,1:1,GetAll - kvůli None Linq, foreach
        // ----------------------------------------------------------------------------

        public IEnumerable<Element> AllElements     { get { return Root.AllSubElements; } }
        /// <summary>
        /// HeadElements is null, not an empty sequence, when the document has no head element.
        /// </summary>
        public IEnumerable<Element> HeadElements    { get { return Head?.AllSubElements; } }

        public IEnumerable<Element> Images      { get { return AllElements.Where(a => a.TagNameLower == "img"); } }
        public IEnumerable<Element> Anchors     { get { return AllElements.Where(a => a.TagNameLower == "a"); } }
        public IEnumerable<Element> Scripts     { get { return AllElements.Where(a => a.TagNameLower == "script"); } }
        public IEnumerable<Element> SrcHRefs    { get { return AllElements.Where(a => a.HasLink); } }
        public IEnumerable<Element> AllMexElements   { get { return AllElements.Where(a => a.IsMex); } }

        // ----------------------------------------------------------------------------
        //yjh,1:1,Proměnné týkající se bázového adresáře
        // ----------------------------------------------------------------------------

        Uri baseUri = null;
        /// <summary>
        /// Cache for BaseUri: after the first read, bBaseChecked is true and the stored baseUri is
        /// returned as is, even if a &lt;base&gt; element or the Uri changes later.
        /// </summary>
        bool bBaseChecked = false;

        // ----------------------------------------------------------------------------
        //yjh,1:1,Konstruktor
        // ----------------------------------------------------------------------------

        public Document(DocumentType type = DocumentType.HTML)
        {
            // DocumentType is fixed at construction, and HtmlEncodeNormal passes it to Syntax, so
            // text encoding follows the document kind.
            this.DocumentType = type;
        }

        // ------------------------------------------------------------------------------------------
        //ym,1:1,Vytáhne željaný element z BodyParents jm=jméno
        // ------------------------------------------------------------------------------------------

        public IEnumerable<Element> KidsOfType(string strName)
        {
            return Root.ChildrenOfType(strName);
        }

        // ----------------------------------------------------------------------------
        //yy,1:1,PŘÍPRAVA skrytého textarea pro editaci v MSIE
        // ----------------------------------------------------------------------------

        public void PrepareForMSIEEdit()
        {
            Root.PrepareForMSIEEdit();
        }

        // ----------------------------------------------------------------------------

        public string ComputeText(string strText, NodeStatus status)
        {
            // Splits the text into plain runs and "<%" sections. Only pieces that begin with "<%"
            // go to ComputeTexts; every other piece is kept as it is, and all pieces are joined
            // back in their original order. With the base ComputeTexts, which returns its input,
            // each section is re-added as it was split.
            string[] arrSecs = strText.SplitToSections("<%", "%>").ToArray();
            List<string> arrNew = new List<string>();

            foreach (string strSec in arrSecs)
            {
                if (strSec.StartsWith("<%"))
                {
                    string strCom = ComputeTexts(strSec, status);
                    arrNew.Add(strCom);
                }
                else {
                    arrNew.Add(strSec);
                }
            }

            return arrNew.JoinStrings();
        }

        // ------------------------------------------------------------------------------------------

        public string ContentType { get => MetaContentType?.GetAttribute("Content"); }

        /// <summary>
        /// Returns the part of the content-type meta's Content attribute before the first ";". For
        /// example, "text/html; charset=utf-8" gives "text/html". The result is null when there is
        /// no such meta element or attribute.
        /// </summary>
        public string ContentTypeMime
        {
            get
            {
                string strContent = ContentType;
                string[] arr = strContent?.SplitByFirstDelim(";");
                if (arr == null || arr.Length == 0) return null;

                return arr[0];
            }
        }

        /// <summary>
        /// Requires exactly two parts around the first ";". The trimmed remainder must then have
        /// "charset", in any case, before its first "=". Example: "text/html; charset=utf-8" gives
        /// "utf-8". Any other shape gives null, and the value is returned exactly as it follows the
        /// "=".
        /// </summary>
        public string ContentTypeCharset
        {
            get
            {
                string strContent = ContentType;
                string[] arr = strContent?.SplitByFirstDelim(";");
                if (arr == null || arr.Length != 2) return null;

                string[] arr2 = arr[1].Trim().SplitByFirstDelim("=");
                if (arr2 == null || arr2.Length != 2) return null;
                if (arr2[0].EqualsNoCase("charset") == false) return null;

                return arr2[1];
            }
        }

        public System.Text.Encoding ContentTypeEncoding
        {
            get
            {
                string strEnc = this.ContentTypeCharset;
                // A missing or empty charset gives null. A name that Encoding.GetEncoding does not
                // know raises ArgumentException, which GetHtmlByContentTypeEncoding catches.
                if (strEnc.IsEmpty()) return null;

                return Encoding.GetEncoding(strEnc);
            }
        }

        // ----------------------------------------------------------------------------

        public string MakeURLRelative(Uri uri)
        {
            // The uri is normalized through MakeURLAbsolute first. For a file URI, the path is
            // made relative to UriBaseDir's path. For any other scheme only AbsolutePath is kept,
            // so the scheme, host and query are dropped.
            if (uri == null) return null;

            uri = new Uri(MakeURLAbsolute(uri));

            if (uri.Scheme == "file") return Path.GetRelativePathFromTo(this.UriBaseDir.AbsolutePath, uri.AbsolutePath);
            return uri.AbsolutePath;
        }

        public string MakeURLAbsolute(string strUrl)
        {
            // A string that starts with "/" and a string whose protocol Path cannot identify are
            // both joined onto the document's base directory before parsing. A string with a known
            // protocol is parsed as is. Either way, the result then goes through the Uri overload.
            if (strUrl.StartsWith("/"))
            {
                strUrl = Path.JoinPaths(UriBaseDir.AbsoluteUriForIO(), strUrl);
            }
            else if (Path.GetProtocolType(strUrl) == Path.ProtocolType.Unknown)
            {
                strUrl = Path.JoinPaths(this.UriBaseDir.AbsoluteUriForIO(), strUrl);
            }

            Uri uri = new Uri(strUrl);
            return MakeURLAbsolute(uri);
        }

        public string MakeURLAbsolute(Uri uri)
        {
            if (uri == null) return null;

            string strURLWorking = uri.OriginalString;

            // A query-only reference such as "?p=1" is attached to the document's own path with
            // any parameters removed, so a document at /a/page yields /a/page?p=1.
            if (strURLWorking.StartsWith("?"))
                strURLWorking = Path.GetURLWithoutParams(this.Uri.AbsolutePath) + strURLWorking;
            else
            {
                // Pokud je dostupná Base, má přednost
                Uri uriBase = this.BaseUri;

                // Hack: /mexplorer/cms/fulldoc/4?cmd=start&lng=cs //localhost:3998/mexplorer/cms/fulldoc/4
                if (uriBase != null && uriBase.AbsolutePath.Contains("//localhost:") && strURLWorking.StartsWith("/"))
                {
                    // When the base path itself contains "//localhost:" and the reference is
                    // root-relative, the two are joined directly instead of going through
                    // CompleteURL.
                    strURLWorking = Path.JoinPaths(uriBase.AbsolutePath, strURLWorking);
                }
                else
                strURLWorking = Path.CompleteURL(strURLWorking, uriBase.AbsolutePath, Path.ProtocolType.FILE);
            }

            // Returns a string, not a Uri, so callers such as MakeURLRelative parse it again.
            return strURLWorking;
        }

        public Uri BaseUri
        {
            get
            {
                // Computed only once. The source is the href of the first <base> element if there
                // is one, otherwise the document Uri, and it is then reduced by AbsoluteUriDir.
                // The href is parsed with new Uri(string), which only accepts an absolute URI.
                if (bBaseChecked == false)
                {
                    if (Base != null)
                    {
                        string strUrl = Base.Attribute("href");
                        baseUri = new Uri(strUrl);
                    }

                    bBaseChecked = true;

                    if (baseUri == null)
                        baseUri = this.Uri;

                baseUri = baseUri.AbsoluteUriDir();

                }

                return baseUri;
            }
        }

        // ----------------------------------------------------------------------------
        //yr,1:1,Dokument je kompletní 
        // ----------------------------------------------------------------------------

        public virtual void CheckOnDocComplete()
        {
        }

        // ----------------------------------------------------------------------------
        //ye,1:1,Ošetření textu pro správný zápis v DocumentType
        // ----------------------------------------------------------------------------

        public string HtmlEncodeNormal(string strText)
        {
            // The encoding rules live in Syntax and depend on this document's DocumentType.
            return Syntax.HtmlEncodeNormal(strText, DocumentType);
        }

        // ----------------------------------------------------------------------------
        //yj,1:1,Vypočítá kúsky textu oddělené <% %>
        // ----------------------------------------------------------------------------

        protected virtual string ComputeTexts(string strText, NodeStatus status)
        {
            // The default leaves each "<%" section unchanged. A derived Document can override this
            // to evaluate the sections; within this class it is called only from ComputeText.
            return strText;
        }

        // ----------------------------------------------------------------------------
        //yd,1:1,CheckPoint() - break
        // ----------------------------------------------------------------------------

        public virtual void CheckPoint(string strMessage)
        {
        }

        // --------------------------------------------------------------------------------
        //yr,1:1,SetParents()
        // --------------------------------------------------------------------------------

        public void SetParents()
        {
            Root.SetParents();
        }

        // ----------------------------------------------------------------------------
        //ya,1:1,┌ Calculate
        // ----------------------------------------------------------------------------

        public static string GetHtmlByContentTypeEncoding(byte[] arrData)
        {
            // The bytes are decoded as UTF-8 first, only to parse the document and read its
            // content-type charset. If that charset is missing, the UTF-8 text is returned.
            // Otherwise the same bytes are decoded again with the declared encoding.
            string strHtml = UTF8Encoding.UTF8.GetString(arrData);

            Document doc = Document.CreateFromString(strHtml);

            System.Text.Encoding encoding;
            // Only ArgumentException is caught, so an unrecognized charset name also falls back to
            // the UTF-8 string.
            try { encoding = doc.ContentTypeEncoding; }
            catch (ArgumentException) { return strHtml; }
            if (encoding == null) return strHtml;

            return encoding.GetString(arrData);
        }
    }
}
