using System;
using mshtml;

namespace ME.WebBrowser
{
    /// <summary>
    /// Prohlížeč stránek editoru, který ovládá WebEngine: dokument stránky jako IHTMLDocument2
    /// (AxDoc) a adresa načtené stránky (LocationURL). Dokument přijímá UI handler WebEngine přes
    /// ICustomDoc.SetUIHandler.
    /// </summary>
    public class WebBrowserEx : WebBrowserControl
    {
        /// <summary>
        /// Dokument načtené stránky; null před první stránkou.
        /// </summary>
        public IHTMLDocument2 AxDoc
        {
            get { return this.DomDocument; }
        }

        /// <summary>
        /// Adresa načtené stránky; prázdný řetězec před první stránkou.
        /// </summary>
        public string LocationURL
        {
            get { return this.Url?.AbsoluteUri ?? ""; }
        }

        protected override HTMLDocumentClass CreateDocument(string html, string url)
        {
            return new Document(html, url);
        }

        private class Document : HTMLDocumentClass, ME.ICustomDoc
        {
            public ME.UnsafeNativeMethods.IDocHostUIHandler UIHandler;

            public Document(string html, string url)
                : base(html, url)
            {
            }

            public void SetUIHandler(ME.UnsafeNativeMethods.IDocHostUIHandler pUIHandler)
            {
                this.UIHandler = pUIHandler;
            }
        }
    }
}
