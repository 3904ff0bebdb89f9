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

        /// <summary>
        /// Pravé tlačítko nabídne UI handleru (WebEngine) kontextové menu prvku. Stránka se
        /// nevykresluje, proto menu patří prvku, ve kterém stojí výběr.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != System.Windows.Forms.MouseButtons.Right || !(AxDoc is Document doc) || doc.UIHandler == null)
                return;
            object range = AxDoc.selection?.createRange();
            IHTMLElement elem = range is IHTMLControlRange controls && controls.length > 0 ? controls.item(0)
                : (range as IHTMLTxtRange)?.parentElement() ?? AxDoc.body;
            System.Drawing.Point p = PointToScreen(e.Location);
            doc.UIHandler.ShowContextMenu(0, new ME.NativeMethods.POINT { x = p.X, y = p.Y }, null, elem);
        }

        /// <summary>
        /// Po klávese nebo kliknutí uživatele dostane UI handler UpdateUI, jako od MSHTML.
        /// </summary>
        protected override void OnUpdateUI()
        {
            (AxDoc as Document)?.UIHandler?.UpdateUI();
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
