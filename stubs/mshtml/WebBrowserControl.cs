// Stands in for the Internet Explorer browser control (System.Windows.Forms.WebBrowser hosting MSHTML),
// which can't be had here (Mono's WebBrowser creates but never loads a document): a control with the
// WebBrowser members the program uses, that loads pages over HTTP (e.g. from the shop-server
// stand-in) into an HTMLDocumentClass and shows the page's text, with the caret and selection that the
// mouse and keyboard give (WebBrowserControl.Editing.cs). There is no rendering and no script.
// Refresh() is Control's repaint (Mono calls it whenever Enabled changes, e.g. around each modal
// dialog); a page is loaded again by navigating to its address, as the program's Obnovit does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace mshtml
{
    public partial class WebBrowserControl : Control
    {
        readonly List<Uri> history = new List<Uri>();
        int historyIndex = -1;
        string documentText;

        public WebBrowserControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
            InitEditing();
        }

        /// <summary>Raised before a page is loaded; setting Cancel stops the navigation.</summary>
        public event WebBrowserNavigatingEventHandler Navigating;

        /// <summary>Raised when the page has been loaded and parsed (after Navigate returns, when the control has a window).</summary>
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        /// <summary>Like WebBrowser: when false, no navigation away from a loaded page.</summary>
        public bool AllowNavigation { get; set; } = true;

        public WebBrowserReadyState ReadyState { get; private set; } = WebBrowserReadyState.Uninitialized;

        /// <summary>The loaded page's document (MSHTML's IHTMLDocument2 and the rest); null before the first page.</summary>
        public HTMLDocumentClass DomDocument { get; private set; }

        public WebBrowserDocument Document => DomDocument == null ? null : new WebBrowserDocument(DomDocument);

        public Uri Url
        {
            get => DomDocument != null && Uri.TryCreate(DomDocument.url, UriKind.Absolute, out Uri uri) ? uri : null;
            set => Navigate(value);
        }

        /// <summary>The HTML of the page as loaded; setting it shows that HTML as an about:blank page.</summary>
        public string DocumentText
        {
            get => documentText ?? "";
            set => Load(new Uri("about:blank"), value ?? "");
        }

        bool CanGoBack => historyIndex > 0;

        bool CanGoForward => historyIndex < history.Count - 1;

        public void Navigate(string urlString) => Navigate(new Uri(urlString, UriKind.RelativeOrAbsolute));

        public void Navigate(Uri url)
        {
            if (url == null)
                return;
            if (!url.IsAbsoluteUri && Url != null)
                url = new Uri(Url, url);
            // as IE: navigating to the address of the current entry loads it again in place.
            // The history moves before the page loads, as the document-completed handlers see it.
            if (historyIndex >= 0 && history[historyIndex] == url)
            {
                Open(url);
                return;
            }
            List<Uri> before = new List<Uri>(history);
            int beforeIndex = historyIndex;
            history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
            history.Add(url);
            historyIndex = history.Count - 1;
            if (!Open(url))
            {
                history.Clear();
                history.AddRange(before);
                historyIndex = beforeIndex;
            }
        }

        public bool GoBack() => CanGoBack && Go(-1);

        public bool GoForward() => CanGoForward && Go(+1);

        bool Go(int step)
        {
            historyIndex += step;
            if (Open(history[historyIndex]))
                return true;
            historyIndex -= step;
            return false;
        }

        bool Open(Uri url)
        {
            if (!AllowNavigation && DomDocument != null)
                return false;
            var e = new WebBrowserNavigatingEventArgs(url, null);
            Navigating?.Invoke(this, e);
            if (e.Cancel)
                return false;
            ReadyState = WebBrowserReadyState.Loading;
            string html;
            Uri finalUrl = url;
            try
            {
                html = Fetch(url, out finalUrl);
            }
            catch (WebException ex)
            {
                // As IE: the server's error page when it sent one, else the error's message.
                html = "<html><head><title>Error</title></head><body><h1>" + HTMLDocumentClass.EncodeText(ex.Message) + "</h1></body></html>";
                if (ex.Response != null)
                    using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        string body = reader.ReadToEnd();
                        if (body.Length > 0)
                            html = body;
                    }
            }
            Load(finalUrl, html);
            return true;
        }

        /// <summary>Reads a page over HTTP (or a file); the character set is the response's, else UTF-8.</summary>
        static string Fetch(Uri url, out Uri finalUrl)
        {
            finalUrl = url;
            if (url.Scheme == "about")
                return "";
            if (url.IsFile)
                return File.ReadAllText(url.LocalPath);
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/7.0)";
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                finalUrl = response.ResponseUri ?? url;
                // as IE: a picture is shown in a page of its own, not as text
                if (response.ContentType.StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                    return "<html><head><title></title></head><body><img src=\"" + HTMLDocumentClass.EncodeAttribute(finalUrl.AbsoluteUri) + "\"></body></html>";
                Encoding encoding = Encoding.UTF8;
                try
                {
                    if (!string.IsNullOrEmpty(response.CharacterSet))
                        encoding = Encoding.GetEncoding(response.CharacterSet);
                }
                catch (ArgumentException)
                {
                }
                return encoding.GetString(memory.ToArray());
            }
        }

        void Load(Uri url, string html)
        {
            documentText = html;
            DomDocument = CreateDocument(html, url.AbsoluteUri);
            scrollLine = 0;
            ReadyState = WebBrowserReadyState.Complete;
            Invalidate();
            var e = new WebBrowserDocumentCompletedEventArgs(url);
            if (IsHandleCreated)
                BeginInvoke(() => DocumentCompleted?.Invoke(this, e));
            else
                DocumentCompleted?.Invoke(this, e);
        }

        /// <summary>Makes the document of a loaded page; a subclass may give its own document class.</summary>
        protected virtual HTMLDocumentClass CreateDocument(string html, string url) => new HTMLDocumentClass(html, url);
    }

    /// <summary>What WebBrowser.Document gives: the MSHTML document, and hit testing (no layout here).</summary>
    public class WebBrowserDocument
    {
        internal WebBrowserDocument(HTMLDocumentClass doc)
        {
            DomDocument = doc;
        }

        public object DomDocument { get; }

        /// <summary>There is no layout, so no element stands at a point of the window.</summary>
        public HtmlElement GetElementFromPoint(Point point) => null;
    }
}
