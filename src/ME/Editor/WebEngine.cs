/*
 * Hosts an embedded HTML editor inside the browser control of AppForm: it registers itself as the
 * document's UI handler and as an application message filter, and receives completed loads,
 * navigations, context menus, and keyboard and mouse messages. Each completed load normalizes the
 * DOM, resolves the current Url, refreshes toolbar items and snapshots the editable regions. Later
 * comparisons against that snapshot decide whether to prompt for saving before navigating,
 * reloading, switching language or closing. Saving cleans redundant inline styles, writes each
 * region and takes a new snapshot. The remaining members resolve page templates, drop files or
 * links at the caret and wrap edits in undo steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using mshtml;
using FentaNex.Cms.WebServer;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Windows.Forms;
using ME.DataEx;
using ME.EShop;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using ME.WebBrowser;
using ME.WinForm;
using Menu = ME.EShop.DataEx.Menu;
using Image = System.Drawing.Image;
using FileHolder = ME.EShop.ScriptManager.FileHolder;

namespace ME.Editor
{
    /// <summary>
    /// Hlasi vsechny udalosti, ktere se tykaji commandu klienta (respektive okna)
    /// </summary>
    public class WebEngine : ME.UnsafeNativeMethods.IDocHostUIHandler, IHTMLChangeSink, IMessageFilter, IDisposable
    {
        /// <summary>
        /// Rebuilt for every completed document in AxWebBrowser_DocumentCompleted and bound to that
        /// document; it stays null until the first load, which is why the Ctrl+Shift+O handler
        /// reaches it through a null-conditional call and then returns false.
        /// </summary>
        KlientDirectiveManager klientDirectiveManager = null;

        /// <summary>
        /// Created as the last step of the constructor; ShowContextMenu passes it the clicked
        /// element and screen point.
        /// </summary>
        public readonly ContextMenuManager ContextMenuManager;

        /// <summary>
        /// Cache behind CurrentCurrency; it stays null until the getter first copies the value from
        /// StatusFeederData or the setter assigns it.
        /// </summary>
        private Currency _CurrentCurrency;

        //-------------------------------------------------------------------
        #region 1. Udalosti weboveho enginu
        //==========
        // OBSAH
        // 1.1 Vlastni udalosti
        // 1.2 Implementace IDocHostUIHandler
        //==========

        //!! PROHLIZENI

        public void AxWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs on every completion event, including those raised for frames. The finally
            // restores the default cursor on every exit, including the early returns, which ends
            // the wait cursor set by TranslateUrlInternal before navigation.
            try
            {
                //Pokud tuto URL ma prohlizet jiny prohlizec, tak ji mame ignorovat
                if (JeToCiziURL(e.Url, this.Browser))
                    return;

                if (this.Browser.ReadyState != WebBrowserReadyState.Complete) //test complete, jinak se občas CURRENT_URL_ID chytá na prázdnou stránku
                {
                    System.Diagnostics.Debug.WriteLine("Not complete: " + e.Url?.ToString());
                    return;
                }

                // GoBack and GoForward set this flag, so the first full completion after a history
                // step navigates once more to the same address. NavigateReload clears the flag
                // before navigating, so the completion of that reload does not trigger another
                // one; the rest of this method still runs for the current document.
                if (ReloadOrdered)
                    NavigateReload();

                // The UI handler is set again on each completed document, so that ShowContextMenu,
                // TranslateUrl, GetExternal and the other interface members below receive the
                // calls for the page now loaded.
                ME.ICustomDoc doc = (ICustomDoc)this.Browser.AxDoc;
                doc.SetUIHandler(this);

                // Normalizes every element, not just editable regions; Notify later uses the
                // editable-only variant.
                FentaNex.FileFormat.Html.IHTMLDocument2_Extensions.NormalizeDOM(this.Browser.AxDoc, bOnlyEditables: false);

                FentaNex.FileFormat.Html.IHTMLDocument2_Extensions.OdstranEditovaciZadrhele(this.Browser.AxDoc);
                // Order matters here: JustLoading is cleared before SetTitle runs further down,
                // CurrentUrl must be resolved before the toolbar setup that reads it, and the
                // snapshot is taken after normalization, so the normalized DOM is the baseline and
                // normalization alone is never counted as an unsaved change.
                this.JustLoading = false;
                this.CurrentUrl = ME.EShop.DataEx.Url.FindByURLNoParams(this.Browser.LocationURL, DataManagerCached);
                this.RememberEditableContent();

                // The language comes from the URL parameter of the loaded address, read against
                // the web's base URL, and the language menu is set to match it.
                this.LastLanguage = ME.EShop.DataEx.Url.GetLanguageFromURLParam(this.Browser.LocationURL, DataManagerCached, DataManagerCached.Status.WebURL_WithProtocol);
                LanguageMenuHelper.SetLanguage(LastLanguage);

                // Clearing undo history on each load keeps Undo from stepping back into edits made
                // on the previous page.
                this.IUndo.Reset();

                NastavButtonsOnDocComplete();
                SetTitle();

                // The new directive manager is built from the document just loaded, so hot-key
                // directives always refer to the current page.
                this.klientDirectiveManager = new KlientDirectiveManager(this.Browser.AxDoc);
                InitPageNotification();
            }
            finally
            {
                AppForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when the domain of the completed address differs, ignoring case, from the
        /// domain of the browser's own location. For example, a frame from another domain raises
        /// its own completion event; its domain does not match the top-level location, so the
        /// handler above returns early and leaves the state of the main page untouched.
        /// </summary>
        private bool JeToCiziURL(Uri url, WebBrowserEx pWebBrowser)
        {
            String loadedDomain = FentaNex.IO.Path.GetDomain(url.AbsoluteUri);
            //Nekdy je zde ten http telo, nekdy ne, naopak dms ma zase ten protokol ktery nema loadedDomain
            //Napriklad pri iframe NextRow je u url ze je to proohlizeni stranky a v pWebbroweru ze je to fotobanka, tak bysme je meli ignorovat

            String dms_domain = FentaNex.IO.Path.GetDomain(pWebBrowser.LocationURL);           

            if (loadedDomain.EqualsNoCase(dms_domain))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Refills the toolbar after a load. SetupPhase is true while the items are refilled and is
        /// cleared in finally even if a step throws. Publishing is disabled when no Url record
        /// matches the page; otherwise index 1 is selected when the Url has Nepublikovat set and
        /// index 0 when it does not. The CSS button is enabled only if the list has items, and the
        /// template button only if VnitrniSablona resolves to a template.
        /// </summary>
        public void NastavButtonsOnDocComplete()
        {
            try
            {
                this.SetupPhase = true;

                NastavCurrentIcon();
                NastavMenuList();

                AppForm.toolbox_SMS.Enabled = DataManagerCached.Status.Modules.MaModulSms;

                if (this.CurrentUrl == null)
                {
                    AppForm.toolbox_Publikovat.Enabled = false;
                }
                else
                {
                    AppForm.toolbox_Publikovat.Enabled = true;
                    AppForm.toolbox_Publikovat.SelectedIndex = CurrentUrl.Nepublikovat ? 1 : 0;
                }

                NastavCSSList();
                AppForm.toolbox_CSS.Enabled = AppForm.toolbox_CSS.DropDownItems.Count > 0;
                AppForm.toolbox_VnitrniSablona.Enabled = this.VnitrniSablona != null;

                this.SetToolStripURL();
            }
            finally
            {
                this.SetupPhase = false;
            }
        }

        /// <summary>
        /// URLToShow has the protocol removed, so a page served locally reads like
        /// "localhost:3768/..." and gets a green background; every other address resets it to
        /// white.
        /// </summary>
        private void SetToolStripURL()
        {
            AppForm.ToolStripTextBox_URL.Text = this.URLToShow;
            if (AppForm.ToolStripTextBox_URL.Text.StartsWith("localhost:"))
                AppForm.ToolStripTextBox_URL.BackColor = Color.LightGreen;
            else
                AppForm.ToolStripTextBox_URL.BackColor = Color.White;
        }

        /// <summary>
        /// Clears the drop-down first so repeated loads do not pile up items, then adds one item
        /// per Menu record, sorted ascending by Nazev. The Tag carries the Menu object for
        /// AppForm.Menu_Click, and the item name includes the record ID.
        /// </summary>
        private void NastavMenuList()
        {
            AppForm.toolbox_SeznamMenu.DropDownItems.Clear();
            var list = DataManagerCached.SelectAll<Menu>().GetSortAsc(a => a.Nazev);

            foreach (Menu menu in list)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
                {
                    Name = "ToolStripMenuItem" + menu.ID,
                    Size = new Size(152, 22),
                    Text = menu.Nazev,
                    Tag = menu,
                };
                toolStripMenuItem.Click += AppForm.Menu_Click;
                AppForm.toolbox_SeznamMenu.DropDownItems.Add(toolStripMenuItem);
            }
        }

        /// <summary>
        /// Rebuilt on each load in the same way as the menu list. Each CSS name returned by
        /// Shopconnect becomes both the text and the Tag read by AppForm.CSS_Click, and the item
        /// name is built from the string itself.
        /// </summary>
        private void NastavCSSList()
        {
            AppForm.toolbox_CSS.DropDownItems.Clear();

            String[] arrCss = DataManagerCached.Shopconnect.ProcessCssList();

            foreach (String css in arrCss)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
                {
                    Name = "ToolStripMenuItem" + css,
                    Size = new Size(152, 22),
                    Text = css,
                    Tag = css,
                };
                toolStripMenuItem.Click += AppForm.CSS_Click;
                AppForm.toolbox_CSS.DropDownItems.Add(toolStripMenuItem);
            }

        }

        /// <summary>
        /// Language-specific Url types share the icon and label of their base type. Any type not
        /// listed disables the button and blanks its text. When no Url matched, the button is only
        /// disabled, so its previous image and text remain.
        /// </summary>
        private void NastavCurrentIcon()
        {
            Url currentURL = this.CurrentUrl;
            if (currentURL != null)
            {
                AppForm.toolbox_CurrentURL.Enabled = true;
                switch (currentURL.Typ)
                {
                    case UrlType.EType.Page:
                    case UrlType.EType.PageLangSpec:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.stranka;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální stránka";
                        break;
                    case UrlType.EType.Clanek:
                    case UrlType.EType.ClanekLangSpec:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.clanek;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální článek";
                        break;
                    case UrlType.EType.Akce:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.akce;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální akce";
                        break;
                    case UrlType.EType.Kategorie:
                    case UrlType.EType.KategorieLangSpec:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.category1;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální kategorie";
                        break;
                    case UrlType.EType.Produkt:
                    case UrlType.EType.ProduktLangSpec:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.produkt;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální produkt";
                        break;
                    case UrlType.EType.Vyrobce:
                        AppForm.toolbox_CurrentURL.Image = ME.EShop.Properties.Resources.vyrobce;
                        AppForm.toolbox_CurrentURL.Text = "Aktuální výrobce";
                        break;
                    default:
                        AppForm.toolbox_CurrentURL.Enabled = false;
                        AppForm.toolbox_CurrentURL.Text = "";
                        break;
                }
            }
            else
            {
                AppForm.toolbox_CurrentURL.Enabled = false;
            }
        }

        #endregion

        #region 1.2 Implementace IDocHostUIHandler

        /// <summary>
        /// Returning S_OK without doing anything lets the browser go on with its own handling of
        /// modeless dialogs.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.EnableModeless(bool fEnable)
        {
            return ME.COM.HRESULT.S_OK;
        }

        /// <summary>
        /// The null output with S_OK means the browser keeps its own data object for clipboard and
        /// drag operations.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.FilterDataObject(System.Runtime.InteropServices.ComTypes.IDataObject pDO, out System.Runtime.InteropServices.ComTypes.IDataObject ppDORet)
        {
            ppDORet = null;
            return ME.COM.HRESULT.S_OK;
        }

        /// <summary>
        /// S_FALSE with a null target leaves the browser's own drop target in place.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.GetDropTarget(ME.UnsafeNativeMethods.IOleDropTarget pDropTarget, out ME.UnsafeNativeMethods.IOleDropTarget ppDropTarget)
        {
            ppDropTarget = null;
            return ME.COM.HRESULT.S_FALSE;
        }

        /// <summary>
        /// Exposes ScriptManager to page script as the external object. On failure the error is
        /// reported, the output is null and E_FAIL is returned.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.GetExternal(out object ppDispatch)
        {
            try
            {
                ppDispatch = this.ScriptManager;
                return ME.COM.HRESULT.S_OK;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                ppDispatch = null;
                return ME.COM.HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// The structure passed in is returned without being filled, so the browser keeps whatever
        /// values it already holds.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.GetHostInfo(ME.NativeMethods.DOCHOSTUIINFO info)
        {
            return ME.COM.HRESULT.S_OK;
        }

        int ME.UnsafeNativeMethods.IDocHostUIHandler.GetOptionKeyPath(string[] pbstrKey, int dw)
        {
            return ME.COM.HRESULT.S_FALSE;
        }

        int ME.UnsafeNativeMethods.IDocHostUIHandler.HideUI()
        {
            return ME.COM.HRESULT.S_OK;
        }


        int ME.UnsafeNativeMethods.IDocHostUIHandler.OnDocWindowActivate(bool fActivate)
        {
            return ME.COM.HRESULT.S_OK;
        }

        int ME.UnsafeNativeMethods.IDocHostUIHandler.OnFrameWindowActivate(bool fActivate)
        {

            return ME.COM.HRESULT.S_OK;
        }

        int ME.UnsafeNativeMethods.IDocHostUIHandler.ResizeBorder(ME.NativeMethods.COMRECT rect, ME.UnsafeNativeMethods.IOleInPlaceUIWindow doc, bool fFrameWindow)
        {
            return ME.COM.HRESULT.S_FALSE;
        }

        /// <summary>
        /// pdispReserved carries the element under the cursor. The custom menu opens only when that
        /// object is an IHTMLElement, but S_OK is returned either way, which tells the browser the
        /// host handled the request, so the built-in menu never shows.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.ShowContextMenu(int dwID, ME.NativeMethods.POINT pt, object pcmdtReserved, object pdispReserved)
        {
            try
            {
                Object elementObject = pdispReserved;
                IHTMLElement curElement = elementObject as IHTMLElement;

                if (curElement != null)
                {
                    Point p = new Point(pt.x, pt.y);
                    this.ContextMenuManager.ShowContextMenu(p, curElement);
                }

                return ME.COM.HRESULT.S_OK;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                return ME.COM.HRESULT.E_FAIL;
            }
        }      

        /// <summary>
        /// Runs when the browser activates its UI; it refreshes the undo and redo buttons and asks
        /// Selection to re-read the current selection.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.ShowUI(int dwID, ME.UnsafeNativeMethods.IOleInPlaceActiveObject activeObject, ME.NativeMethods.IOleCommandTarget commandTarget, ME.UnsafeNativeMethods.IOleInPlaceFrame frame, ME.UnsafeNativeMethods.IOleInPlaceUIWindow doc)
        {
            try
            {
                UpdateUndoButtons();

                this.Selection?.CheckNewSelection();  //Muzem se zeptat, jestli je nejaky selection, SetCurrentSelection to tak nebude vypouštět null                

                return ME.COM.HRESULT.S_OK;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                return ME.COM.HRESULT.E_FAIL;
            }
        }

        int ME.UnsafeNativeMethods.IDocHostUIHandler.TranslateAccelerator(ref ME.NativeMethods.MSG msg, ref Guid group, int nCmdID)
        {
            // TranslateAccelerator returns S_OK to indicate that the host processes the keystroke and does not dispatch it further,
            // or returns S_FALSE to specify further processing of the keystroke by the container application.
            return ME.COM.HRESULT.S_FALSE;
        }

        /// <summary>
        /// Every navigation passes through here, and the checks run in order. A URL containing any
        /// ForbiddenUrlParts entry, ignoring case, is replaced with about:blank; about:blank itself
        /// is listed, so it stops at this first check. Javascript URLs and URLs on another domain
        /// pass through unchanged. Only same-domain addresses reach TranslateUrlInternal, which may
        /// ask to save. If any step throws, the output is null and E_FAIL is returned.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.TranslateUrl(int dwTranslate, string strURLIn, out string strURLOut)
        {
            try
            {   
                Debug.Write("TRANSLATE URL: " + strURLIn + " ");

                if (this.Browser != null) //muze byt null pokud to padne uz v konstruktoru. Napr. neni bankovni moduk
                    this.Browser.AllowNavigation = true;

                //Hlídač forbidden URL
                if (strURLIn.ContainsAnyNoCase(this.ForbiddenUrlParts))
                {
                    strURLOut = "about:blank";
                    System.Diagnostics.Debug.WriteLine(" => " + strURLOut);
                    return ME.COM.HRESULT.S_OK;
                }

                if (strURLIn.ContainsNoCase("javascript:") || this.IsExternal(strURLIn))
                {
                    //Nastav o cizi URL
                    strURLOut = strURLIn;
                    System.Diagnostics.Debug.WriteLine(" => " + strURLOut);
                    return ME.COM.HRESULT.S_OK;
                }

                TranslateUrlInternal(strURLIn, out strURLOut);
                System.Diagnostics.Debug.WriteLine(" => " + strURLOut);
                return ME.COM.HRESULT.S_OK;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                strURLOut = null;

                System.Diagnostics.Debug.WriteLine(" => ERROR: " + ex.Message);

                return ME.COM.HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Called often by the browser, for example whenever the selection or caret moves. It keeps
        /// the undo buttons and the selection current, and clears SaveUndoOnNextUpdateUI, which was
        /// set by a key-up or left-button-up in PreFilterMessage.
        /// </summary>
        int ME.UnsafeNativeMethods.IDocHostUIHandler.UpdateUI()
        {
            try
            {
                this.UpdateUndoButtons();
                this.Selection?.CheckNewSelection();

                if (this.SaveUndoOnNextUpdateUI)
                {
                    //Pri mene presne urcene udalosti se UNDO neuklada, protoze jinak by se ukladaly snad vsehcny zmeny, tj klik o centimetr vedle, ...
                    this.SaveUndoOnNextUpdateUI = false;
                }

                return ME.COM.HRESULT.S_OK;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                return ME.COM.HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Compares the full domain of the configured web URL with that of the target. A target on
        /// the same domain returns false and goes to internal URL mapping, while any other domain,
        /// or about:blank, returns true and is passed through untouched.
        /// </summary>
        private bool IsExternal(string strUrlIn)
        {
            if (strUrlIn == "about:blank")
                return true;

            String localDomain = Path.GetDomain(DataManagerCached.Status.WebURL_WithProtocol);
            String loadedDomain = Path.GetDomain(strUrlIn);

            localDomain = Path.GetFullDomain(localDomain);

            loadedDomain = Path.GetFullDomain(loadedDomain);

            return localDomain != loadedDomain;
        }

        /// <summary>
        /// Asks whether to save any unsaved change. Yes saves and No discards, and both go on to
        /// show the wait cursor, set JustLoading so SetTitle shows the loading text, and map the
        /// address through GetURLForAnyDebug_WithProtocol. When nothing changed,
        /// StoreCurrentContentsYNC returns No without asking, so navigation goes ahead at once.
        /// </summary>
        private void TranslateUrlInternal(string strURLIn, out string strURLOut)
        {
            System.Windows.Forms.DialogResult result;

            //vyzkoušíme uložit před proklikem na novou stránku...
            result = this.StoreCurrentContentsYNC(true);
            switch (result)
            {
                case System.Windows.Forms.DialogResult.Yes:
                case System.Windows.Forms.DialogResult.No:
                    {
                        AppForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        { 
                            this.JustLoading = true;
                            this.SetTitle();
                            strURLOut = DataEx.EShopCoreUtils.GetURLForAnyDebug_WithProtocol(strURLIn, DataManagerCached);
                            return;
                        }
                    }
            }

            //pokud je výsledek Cancel, tak prohlížeč klientu prázdnou adresu
            this.Browser.AllowNavigation = false;
            strURLOut = "about:blank";
        }

        /// <summary>
        /// Read and cleared in AxWebBrowser_DocumentCompleted and NavigateReload; set only by the
        /// history navigation methods.
        /// </summary>
        private bool ReloadOrdered { get; set; }

        public void ShowURLForAnyDebug(string strURL)
        {
            strURL = EShopCoreUtils.GetURLForAnyDebug_WithProtocol(strURL, DataManagerCached);
            this.ShowURL(strURL);
        }

        /// <summary>
        /// An empty redirect target is ignored; any other value is mapped to its debug URL before
        /// it is shown.
        /// </summary>
        public void RedirectIfUrl(string strRedirectURL)
        {
            if (strRedirectURL.IsNotEmpty())
                this.ShowURLForAnyDebug(strRedirectURL);
        }

        /// <summary>
        /// Each of the navigation commands checks for unsaved changes first and does nothing if the
        /// user chooses Cancel.
        /// </summary>
        public void NavigateGoHome()
        {
            if (this.StoreCurrentContentsYNC(true) == System.Windows.Forms.DialogResult.Cancel)
                return;
            this.ShowHomePage();
        }

        /// <summary>
        /// ReloadOrdered makes the page reached through history load once more after its completion
        /// event. AllowNavigation is turned on because TranslateUrlInternal may have turned it off
        /// after an earlier Cancel.
        /// </summary>
        public void NavigateGoBack()
        {
            if (this.StoreCurrentContentsYNC(true) == System.Windows.Forms.DialogResult.Cancel)
                return;
            this.ReloadOrdered = true;
            this.Browser.AllowNavigation = true;
            this.Browser.GoBack();
        }

        public void NavigateGoForward()
        {
            if (this.StoreCurrentContentsYNC(true) == System.Windows.Forms.DialogResult.Cancel)
                return;
            this.ReloadOrdered = true;
            this.Browser.AllowNavigation = true;
            this.Browser.GoForward();
        }

        /// <summary>
        /// The flag is cleared before navigating, so the completion of this reload does not order
        /// another one.
        /// </summary>
        public void NavigateReload()
        {
            this.ReloadOrdered = false;
            this.Browser.AllowNavigation = true;
            this.Browser.Navigate(this.Browser.LocationURL);
        }

        /// <summary>
        /// Sends the current address, with the protocol added back, as the doc parameter of a query
        /// to an external HTML validator. The browser executable comes from the ME_BROWSER
        /// environment variable when it is set, and otherwise from the default name shown.
        /// </summary>
        public void RunW3C()
        {
            UrlBuilder creator = new UrlBuilder(@"https://validator.w3.org/nu/");
            string url = FentaNex.IO.Path.AddHTTPtoURL(this.URLToShow);
            creator.AddParam("doc", url);

            string finalUrl = creator.URL;

            Process.Start(Environment.GetEnvironmentVariable("ME_BROWSER") ?? "chrome.exe", finalUrl);
        }

        /// <summary>
        /// Each of these wrappers turns any failure to start the process into an ExceptionMessage
        /// with a user-facing text; the original exception is dropped.
        /// </summary>
        public void ShowPageInExplorer()
        {
            try
            {
                this.ShowPageIn("iexplore.exe");
            }
            catch (Exception)
            {
                throw new ExceptionMessage("Prohlížeč Internet Explorer je nedostupný");
            }
        }

        public void ShowPageInFirefox()
        {
            try
            {
                this.ShowPageIn("firefox.exe");
            }
            catch (Exception)
            {
                throw new ExceptionMessage("Prohlížeč Firefox je nedostupný");
            }
        }

        public void ShowPageInChrome()
        {
            try
            {
                this.ShowPageIn("chrome.exe");
            }
            catch (Exception)
            {
                throw new ExceptionMessage("Prohlížeč Chrome je nedostupný");
            }
        }

        /// <summary>
        /// When ME_BROWSER is set, ShowPageIn is called with null, and the null is never used
        /// because the environment variable takes its place. Otherwise the address, with the dmnt
        /// and debug parameters removed, is started as a protocol URI through a single-string
        /// Process.Start.
        /// </summary>
        public void ShowPageInMSEdge()
        {
            try
            {
                if (Environment.GetEnvironmentVariable("ME_BROWSER") != null) { this.ShowPageIn(null); return; }
                string url = Browser.Url.AbsoluteUri;
                url = Path.RemoveURLParam(url, "dmnt");
                url = Path.RemoveURLParam(url, "debug");
                string strInstruction = "microsoft-edge:" + url;
                Process.Start(strInstruction);
            }
            catch (Exception)
            {
                throw new ExceptionMessage("Prohlížeč Microsoft Edge je nedostupný");
            }
        }

        /// <summary>
        /// Removes the unique dmnt value added by ReloadCurrentPage and the debug parameter, so the
        /// outside browser opens the plain page address.
        /// </summary>
        private void ShowPageIn(string strProgram)
        {
            string url = Browser.Url.AbsoluteUri;
            url = Path.RemoveURLParam(url, "dmnt");
            url = Path.RemoveURLParam(url, "debug");
            Process.Start(Environment.GetEnvironmentVariable("ME_BROWSER") ?? strProgram, url);
        }

        /// <summary>
        /// Besides loading about:blank, clears the window title, which no later completion restores
        /// until a real page loads.
        /// </summary>
        public void ShowEmptyPage()
        {
            ME.DataEx.EShopCoreUtils.ShowURL("about:blank", this.Browser);
            AppForm.Text = "";
        }

        public void ShowURL(string strURL)
        {
            EShopCoreUtils.ShowURL(strURL, this.Browser);
        }

        /// <summary>
        /// Each Show method turns an entity into its debug URL with protocol and loads it in the
        /// browser; they do not check for unsaved changes themselves.
        /// </summary>
        public void ShowUrl(ME.EShop.DataEx.Url url)
        {
            String strURL = EShopCoreUtils.GetURLForUrlDebug_WithProtocol(url);
            this.ShowURL(strURL);
        }

        public void ShowPage(ME.EShop.DataEx.Page page)
        {
            String strURL = EShopCoreUtils.GetURLForPageDebug_WithProtocol(page);
            ME.DataEx.EShopCoreUtils.ShowURL(strURL, this.Browser);
        }

        public void ShowClanek(ME.EShop.DataEx.Clanek clanek)
        {
            String strURL = EShopCoreUtils.GetURLForClanekDebug_WithProtocol(clanek);
            ME.DataEx.EShopCoreUtils.ShowURL(strURL, this.Browser);
        }

        public void ShowHomePage()
        {
            String strURL = EShopCoreUtils.GetURLForWebDebug_WithProtocol(DataManagerCached);
            ME.DataEx.EShopCoreUtils.ShowURL(strURL, this.Browser);
        }

        /// <summary>
        /// Reloads only if Shopconnect has made requests since the caller read the counter. For
        /// example, a caller that saw 5 and finds 7 now triggers a reload attempt, while finding 5
        /// again does nothing.
        /// </summary>
        public void ReloadCurrentPageIfPossible(int nReqCount)
        {
            if (nReqCount != DataManagerCached.Shopconnect.RequestCount)
                this.ReloadCurrentPageIfPossible();
        }

        /// <summary>
        /// A page with unsaved edits is never reloaded, so the user's changes are not overwritten.
        /// Because HasContentChanged is false while the snapshot is empty, a page that is still
        /// loading counts as unchanged here.
        /// </summary>
        public void ReloadCurrentPageIfPossible()
        {
            bool changed = this.HasContentChanged();
            if (!changed)
                this.ReloadCurrentPage();
        }

        /// <summary>
        /// Does nothing while the browser is still loading. Otherwise any dmnt parameter is
        /// replaced with a freshly generated unique ID, so the address always differs from the
        /// current one; for example "...?dmnt=A" becomes "...?dmnt=B".
        /// </summary>
        private void ReloadCurrentPage()
        {
            if (this.Browser.ReadyState != WebBrowserReadyState.Complete)
                return;

            string url = this.Browser.AxDoc.url;
            string id = Ut.Random.GenerateUniqueID();
            url = Path.RemoveURLParam(url, "dmnt");
            url = Path.AddURLParam(url, "dmnt", id);

            ME.DataEx.EShopCoreUtils.ShowURL(url, this.Browser);
        }

        /// <summary>
        /// Pumps pending window messages. An exception only triggers a debug assertion, which is
        /// compiled out of release builds, so there it is silently swallowed.
        /// </summary>
        public void SafeDoEvents()
        {
            try
            {
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Debug.Assert(false, ex.Message + "\n\nStack:\n" + ex.StackTrace);
            }
        }

        #region Sablony
        /// <summary>
        /// Both Run methods open the template form without blocking, and do nothing when no
        /// template resolves for the current page.
        /// </summary>
        public void RunVnejsiSablona()
        {
            Sablona t = this.VnejsiSablona;
            if (t != null)
                ME.Editor.Forms.SablonaForm.RunFormModeless(DataManagerCached, t);
        }

        public void RunVnitrniSablona()
        {
            Sablona t = this.VnitrniSablona;
            if (t != null)
                ME.Editor.Forms.SablonaForm.RunFormModeless(DataManagerCached, t);
        }

        /// <summary>
        /// Resolves the outer template. A template set on the current Url record wins. Otherwise a
        /// fixed list of special page paths maps to settings fields, "/" uses the title-page chain,
        /// and anything else returns null. For example, a URLToShow of
        /// "localhost:3768/eshop.cz/cart.aspx?x=1" normalizes to "/cart.aspx" and returns
        /// SablonaKosik.
        /// </summary>
        public Sablona VnejsiSablona
        {
            get
            {
                #region Nastaveni pro URL
                Sablona s = this.CurrentUrl?.SablonaVnejsi;
                if (s != null)
                    return s;
                #endregion

                #region Nastaveni pro predvolene URL
                NastaveniEshop nastaveni = DataManagerCached.Status.Nastaveni;  

                switch (this.GetNormalizedURL().ToLowerSafe())
                {
                    case "/customer-new.aspx": return nastaveni.CustomerNew_SablonaVnejsi;
                    case "/customer-login.aspx": return nastaveni.CustomerLogin_SablonaVnejsi;
                    case "/customer-forgot-pwd.aspx": return nastaveni.CustomerForgotPwd_SablonaVnejsi;
                    case "/customer-renew-pwd.aspx": return nastaveni.CustomerRenewPwd_SablonaVnejsi;
                    case "/admin-confirm-user.aspx": return nastaveni.AdminConfirmUser_SablonaVnejsi;
                    case "/objednavka.aspx": return nastaveni.SablonaObjednavka;
                    case "/cart.aspx": return nastaveni.SablonaKosik;
                    case "/potvrzeniobjednavky.aspx": return nastaveni.SablonaObjednavkaPotvrzeni;
                    case "/productsearch.aspx": return nastaveni.ProductSearch_SablonaVnejsi;
                    case "/": return this.SablonaVnejsiTitulniStrana;
                    default: return null;
                }
                #endregion
            }
        }

        /// <summary>
        /// Fallback chain for the title page's outer template: the template of the title Url's
        /// Page, then the settings field SablonaKategorie, and last a template found by the name
        /// "default", which may itself be null.
        /// </summary>
        private Sablona SablonaVnejsiTitulniStrana
        {
            get
            {
                NastaveniEshop nastaveni = DataManagerCached.Status.Nastaveni;
                Page page = nastaveni.TitleUrl?.Page;
                Sablona s = page?.Sablona;
                if (s == null)
                    s = nastaveni.SablonaKategorie;

                if (s == null) //je jen nahrazka
                    s = Sablona.FindByNazev("default", DataManagerCached);
                
                return s;
            }
        }

        /// <summary>
        /// Mirrors the outer chain using the content templates, ending with a lookup by the name
        /// "kategorie".
        /// </summary>
        private Sablona SablonaVnitrniTitulniStrana
        {
            get
            {
                NastaveniEshop nastaveni = DataManagerCached.Status.Nastaveni;
                Page page = nastaveni.TitleUrl?.Page;
                Sablona s = page?.SablonaContent;
                if (s == null)
                    s = nastaveni.SablonaKategorieContent;

                if (s == null) //je jen nahrazka
                    s = Sablona.FindByNazev("kategorie", DataManagerCached);

                return s;
            }
        }

        /// <summary>
        /// Same precedence as VnejsiSablona, but every branch returns the inner (content) template;
        /// its result also decides whether the template toolbar button is enabled.
        /// </summary>
        public Sablona VnitrniSablona
        {
            get
            {
                #region Nastaveni pro URL
                Sablona s = this.CurrentUrl?.SablonaVnitrni;
                if (s != null)
                    return s;
                #endregion

                #region Nastaveni pro predvolene URL
                NastaveniEshop nastaveni = DataManagerCached.Status.Nastaveni;

                switch (this.GetNormalizedURL().ToLowerSafe())
                {
                    case "/customer-new.aspx": return nastaveni.CustomerNew_SablonaVnitrni;
                    case "/customer-login.aspx": return nastaveni.CustomerLogin_SablonaVnitrni;
                    case "/customer-forgot-pwd.aspx": return nastaveni.CustomerForgotPwd_SablonaVnitrni;
                    case "/customer-renew-pwd.aspx": return nastaveni.CustomerRenewPwd_SablonaVnitrni;
                    case "/admin-confirm-user.aspx": return nastaveni.AdminConfirmUser_SablonaVnitrni;
                    case "/objednavka.aspx": return nastaveni.SablonaObjednavkaContent;
                    case "/cart.aspx": return nastaveni.SablonaKosikContent;
                    case "/potvrzeniobjednavky.aspx": return nastaveni.SablonaObjednavkaPotvrzeniContent;
                    case "/productsearch.aspx": return nastaveni.ProductSearch_SablonaVnitrni;
                    case "/": return this.SablonaVnitrniTitulniStrana;
                    default: return null;
                }
                #endregion
            }
        }

        private string GetNormalizedURL()
        {
            string url = this.URLToShow;
            string localhost = "localhost:3768/eshop.cz/";
            if (url != null && url.StartsWith(localhost))
                url = url.Substring(localhost.Length - 1);
            else if (!url.StartsWith("/") && !url.StartsWith("\\"))
            {
                int pos = url.IndexOf("/");
                if (pos > 0)
                    url = url.Substring(pos);
            }

            url = Path.GetURLWithoutParams(url);

            return url;
        }

        #endregion

        #region Automanticka notifikace v editoru

        /// <summary>
        /// Runs through AppForm.TryFun and normalizes only the editable parts of the loaded
        /// document.
        /// </summary>
        public void Notify()
        {
            this.TryFun(NormalizeCurrentDocument);
        }

        public void InitPageNotification()
        {
            IHTMLDocument2 doc = this.Browser.AxDoc;
            if (doc is IMarkupContainer2)
            {
            }
        }

        /// <summary>
        /// Does nothing when there is no browser or no document yet.
        /// </summary>
        private void NormalizeCurrentDocument()
        {
            WebBrowserEx browser = this.Browser;
            IHTMLDocument2 doc = browser?.AxDoc;
            if (doc != null)
                FentaNex.FileFormat.Html.IHTMLDocument2_Extensions.NormalizeDOM(doc, true);
        }
        #endregion

        /// <summary>
        /// Special URLs such as video links are tried first. An http or https address is downloaded
        /// in full, and its last path segment and Content-Type become the name and MIME type handed
        /// to the file drop path; DropFileElement throws for unsupported types. Any other string is
        /// pasted at the caret as HTML.
        /// </summary>
        internal void DropUriToCaret(string strUri)
        {
            if (this.TryProcessSpecialURL(strUri))
                return;

            if (strUri.StartsWith("http://") || strUri.StartsWith("https://"))
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(strUri);
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                byte[] arrData = httpResponse.GetResponseData();

                string strFileNameCzesky = System.IO.Path.GetFileName(strUri);  //jmeno nemusi byt cesky, je to tempfile
                string strMimeType = httpResponse.ContentType;

                FileHolder film = new FileHolder(strFileNameCzesky, strMimeType, arrData);
                this.DropFileToCaret(film);
            }
            else
                this.PasteText(strUri);
        }

        /// <summary>
        /// The string is inserted as HTML, so any markup in it is interpreted, not shown as literal
        /// text.
        /// </summary>
        private void PasteText(String strHTML)
        {
            IHTMLDocument2 doc = this.Browser.AxDoc;
            doc.PasteHTMLAtCaretPosition(strHTML);
        }

        /// <summary>
        /// Dispatch point for URLs that become embedded content instead of files; the video check
        /// is the only one tried.
        /// </summary>
        private bool TryProcessSpecialURL(string strUri)
        {
            if (TryYoutubeVideo(strUri))
                return true;

            return false;
        }

        private bool TryYoutubeVideo(string strUri)
        {
            string strDomain = Path.GetDomain(strUri);
            if (strDomain != "www.youtube.com")
                return false;

            string strVideoID = FentaNex.IO.Path.GetURLParam(strUri, "v");
            if (FentaNex.Sys.String_Extensions.IsEmptyTrim(strVideoID))
                return false;

            string strHTML = "<iframe width = \"560\" height = \"315\" src = \"https://www.youtube.com/embed/" + Uri.EscapeDataString(strVideoID) + "\" frameborder = \"0\" allow = \"accelerometer; autoplay; encrypted-media; gyroscope; picture-in-picture\" allowfullscreen=\"1\" ></iframe>";
            TryUndoFun(() =>
            {
                this.Browser.AxDoc.PasteHTMLAtCaretPosition(strHTML);
            });
            return true;
        }

        /// <summary>
        /// Wraps a single file in a list and calls the batch method with no progress callback, so
        /// it cannot be cancelled.
        /// </summary>
        internal void DropFileToCaret(FileHolder film)
        {
            List<FileHolder> arrHolders = new List<FileHolder>() { film };

            DropFilesToCaret(arrHolders, null);
        }

        /// <summary>
        /// All files are inserted inside one undo step. After each file the callback receives an
        /// integer percentage; with three files it gets 33, 66 and 100. If the callback returns
        /// true, the loop stops and the single Undo afterwards reverts the whole step, including
        /// the files already inserted.
        /// </summary>
        internal void DropFilesToCaret(IEnumerable<FileHolder> arrFiles, Func<int, bool> funProgressProcento)
        {
            bool bCanceled = false;
            TryUndoFun(() =>
            {
                List<FileHolder> l = arrFiles.ToList();
                for (int i = 0; i < l.Count; i++)
                {
                    FileHolder film = l[i];
                    DropFileElement(film.Name, film.MimeType, film.Data);

                    if (funProgressProcento != null)
                    {
                        int nPercent = (i + 1) * 100 / l.Count;
                        if (funProgressProcento(nPercent))
                        {
                            bCanceled = true;
                            return;
                        }
                    }
                }                
            });

            if (bCanceled)
            {
                this.IUndo.Undo();  //Potrebujeme zrusit i posledni akci, ktera je ulozena v undu
            }
        }


        /// <summary>
        /// The MIME type must match one of these lowercase strings exactly: the three image types
        /// go to the image path, PDF goes to the attachment path, and anything else throws a
        /// user-facing ExceptionMessage that names the type.
        /// </summary>
        internal void DropFileElement(string strFileName, string strMimeType, byte[] arrData)
        {
            switch (strMimeType)
            {
                case "image/jpeg":
                case "image/png":
                case "image/gif":
                    DropImageElement(strFileName, arrData);
                    break;
                case "application/pdf":
                    this.DropPdfElement(strFileName, arrData, strMimeType);
                    break;
                default:
                    throw new ExceptionMessage("Tento typ souboru bohužel není pro tuto akci podporován: " + strMimeType);
            }
        }

        /// <summary>
        /// Stores the PDF as a Priloha for the current language and pastes an empty link at the
        /// selection. The link then receives the attachment's web URL and a _blank target, a PDF
        /// icon image and the file name as text, and a line break is inserted after it.
        /// </summary>
        private void DropPdfElement(string strFileName, byte[] arrData, string strMimeType)
        {
            Language lang = DataManagerCached.Status.CurrentLanguage;
            string relativeUrl = Priloha.MakeRelativeUrl(strFileName, strMimeType, lang);
            Priloha p = Priloha.CreateAndInsert(relativeUrl, arrData, lang, DataManagerCached);

            IHTMLAnchorElement a = this.Browser.AxDoc.createElement("A") as IHTMLAnchorElement;
            IHTMLElement aEl = a.AsElement();

            aEl.PasteToSelection(this.Browser.AxDoc);
            a.href = p.Url.URLForWeb;          // Ziskani relativní URL
            a.target = "_blank";

            IHTMLImgElement img = this.Browser.AxDoc.createElement("img") as IHTMLImgElement;
            IHTMLElement iEl = img as IHTMLElement;
            aEl.AppendChild(iEl);
            img.src = @"/glm/Files/Images/pdf-48x48.png";

            aEl.AppendChildTextNode(strFileName);
            IHTMLElement br_after = this.Browser.AxDoc.createElement("br");
            br_after.InsertMeAfter(aEl);
        }

        /// <summary>
        /// Registers the raw image data as an original, then asks for a version that fits inside
        /// 600 by 300. The IMG is pasted at the selection first and then given the version's URL
        /// and its true pixel width and height; SetFancybox ties it to the original image.
        /// </summary>
        private void DropImageElement(string strFileName, byte[] arrData)
        {
            //Vytvori master s RAW daty a reference na to
            ImageOriginal image = ImageOriginal.RegisterImageByDataOnClient(strFileName, arrData, DataManagerCached);

            //To co to musi dostat, autor musi umet zobrazit
            //Vytvori nove (original/view pri potrebe) rozmery, jestlize existuji, vrati IDcko, pokud ne, tak ho uploadne
            ME.EShop.DataEx.ImageVersion imgVersion = image.FindOrCreateVersion_FitInner_OnKlient(new Size(600, 300));

            //Ted by mel propadnout rovnou na uploaded soubor, ktery ma url na serveru.
            IHTMLImgElement newImg = this.Browser.AxDoc.createElement("IMG") as IHTMLImgElement;
            newImg.AsElement()
                    .PasteToSelection(this.Browser.AxDoc);

            newImg.src = imgVersion.URLForWeb;
            newImg.SetPixelWidth(imgVersion.TrueWidth);
            newImg.SetPixelHeight(imgVersion.TrueHeight);
            newImg.SetFancybox(image);
        }

        #endregion

        #region Zpracovani zprav klavesnice a mysi

        /// <summary>
        /// Set by key-up and several mouse messages and consumed by the next WM_TIMER, so the
        /// selection is re-read only after the browser has already processed the input.
        /// </summary>
        private bool CheckSelectionOnTimer { get; set; }

        /// <summary>
        /// Set on key-up and left-button-up and cleared by UpdateUI.
        /// </summary>
        private bool SaveUndoOnNextUpdateUI { get; set; }

        /// <summary>
        /// Follows the IMessageFilter contract: returning true swallows the message, false lets it
        /// through. Every message first goes through KeyboardStatus.ProcessMessage. Messages are
        /// then ignored when the form is inactive, the handle is zero or the target lies outside
        /// the browser window. While a page loads, all keyboard and mouse actions are swallowed.
        /// Any exception is reported, and the message that caused it is swallowed.
        /// </summary>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            try
            {
                MessageInfo info = this.KeyboardStatus.ProcessMessage(m);
                DumpMessage(info);

                if (ShallBeIgnored(info))
                    return false;

                //Behem nacitani stranky se klavesnice ani mys nepousti dal
                if (this.Browser.ReadyState != WebBrowserReadyState.Complete)
                {
                    if (info.IsKeyboardMessage || info.IsMouseActionMessage)
                        return true;
                }

                if (info.RepeatCount.GetValueOrDefault() > 1)
                    Debug.WriteLine("KEY REPEAT > 1");

                Func<MessageInfo, bool> handler = null;
                switch (info.Typ)
                {
                    case EWinMsgType.WM_TIMER:
                        handler = Handle_WM_TIMER;
                        break;
                    case EWinMsgType.WM_SYSKEYDOWN:
                        handler = Handle_WM_SYSKEYDOWN;
                        break;
                    case EWinMsgType.WM_KEYDOWN:
                        handler = Handle_WM_KEYDOWN;
                        break;
                    case EWinMsgType.WM_XBUTTONUP:
                        handler = Handle_WM_XBUTTONUP;
                        break;
                    case EWinMsgType.WM_CHAR:
                        handler = Handle_WM_CHAR;
                        break;
                    // Key-up is passed to the undo manager and sets both flags, but no handler is
                    // chosen, so the message still reaches the browser.
                    case EWinMsgType.WM_KEYUP:
                    case EWinMsgType.WM_SYSKEYUP:
                        this.IUndo.CatchKeyUp(info.VirtualKeyCode.Value);
                        this.SaveUndoOnNextUpdateUI = true;
                        this.CheckSelectionOnTimer = true;
                        break;
                    case EWinMsgType.WM_LBUTTONUP:
                        this.SaveUndoOnNextUpdateUI = true;
                        this.CheckSelectionOnTimer = true;
                        break;
                    case EWinMsgType.WM_MOUSEACTIVATE:
                    case EWinMsgType.WM_LBUTTONDBLCLK:
                    case EWinMsgType.WM_RBUTTONUP:
                    case EWinMsgType.WM_RBUTTONDBLCLK:
                        this.CheckSelectionOnTimer = true;
                        break;
                    case EWinMsgType.WM_LBUTTONDOWN:
                        handler = Handle_WM_LBUTTONDOWN;
                        break;
                }

                // A handler returns true only when it fully handled the input, so the browser
                // never sees that message.
                if (handler != null && handler(info))
                    return true;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
                return true;
            }

            return false;
        }

        private void DumpMessage(MessageInfo info)
        {
        }

        /// <summary>
        /// Ctrl+left-click follows a link instead of placing the caret, and the click is swallowed.
        /// Only the deepest element at the point is checked, so a click on an image inside a link
        /// finds an IMG tag and falls through to normal editing. Missing cursor coordinates become
        /// -1.
        /// </summary>
        private bool Handle_WM_LBUTTONDOWN(MessageInfo arg)
        {
            //Ctrl + klik na odkaz prejde na odkaz
            if (this.KeyboardStatus.CtrlPressed)
            {
                Point point = new Point(arg.CursorX.GetValueOrDefault(-1), arg.CursorY.GetValueOrDefault(-1));
                HtmlElement element = this.Browser.Document.GetElementFromPoint(point);
                if (element != null && element.TagName.EqualsNoCase("a"))
                {
                    string href = element.GetAttribute("href");
                    if (href.IsNotEmptyTrim())
                    {
                        EShopCoreUtils.Navigate(href, this.Browser);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Apps, F6 and F10 are swallowed whatever modifiers are held, because this check runs
        /// before the modifier dispatch.
        /// </summary>
        private bool Handle_WM_KEYDOWN_All(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (key.HasValue)
            {
                switch (key.Value)
                {
                    case Keys.Apps:
                    case Keys.F6:
                    case Keys.F10:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When text is selected, the typed character replaces it as one undo step and the caret is
        /// collapsed after the new character; returning true stops the browser from inserting the
        /// character a second time. With no selection or no Unicode character, false is returned
        /// and the browser handles the key itself.
        /// </summary>
        private bool Handle_WM_CHAR(MessageInfo info)
        {
            //Vybrany text se prepise napsanym znakem
            IHTMLTxtRange range = this.Browser.AxDoc.selection.CreateTextRange();
            if (range == null || !range.text.IsNotEmpty() || !info.UnicodeChar.HasValue)
                return false;

            return this.TryUndoFun<bool>(() =>
            {
                range.text = new string(info.UnicodeChar.Value, 1);
                IMarkupPointer2 pointer = range.CreateMarkupAtEnd(this.Browser.AxDoc);
                pointer.SelectTo(pointer);
                pointer.MoveCaretToMe(true);
                return true;
            });
        }

        /// <summary>
        /// After the global keys, the dispatch depends on Ctrl and Shift only; Alt is not consulted
        /// here. Ctrl alone, Ctrl+Shift, Shift alone and no modifier each select a different table.
        /// </summary>
        private bool Handle_WM_KEYDOWN(MessageInfo info)
        {
            if (Handle_WM_KEYDOWN_All(info))
                return true;

            Func<MessageInfo, bool> handler;
            if (info.KeyControl.Value && !info.KeyShift.Value)
                handler = Handle_WM_KEYDOWN_Ctrl;
            else if (info.KeyControl.Value && info.KeyShift.Value)
                handler = Handle_WM_KEYDOWN_CtrlShift;
            else if (info.KeyShift.Value)
                handler = Handle_WM_KEYDOWN_Shift;
            else
                handler = Handle_WM_KEYDOWN_Normal;

            return handler(info);
        }

        /// <summary>
        /// Tab's result comes from KeysFunctions.Tab, so it may still reach the browser; every
        /// other unmodified key passes through.
        /// </summary>
        private bool Handle_WM_KEYDOWN_Normal(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (key.HasValue && key.Value == Keys.Tab)
                return this.KeysFunctions.Tab();

            return false;
        }

        private bool Handle_WM_KEYDOWN_Shift(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (key.HasValue && key.Value == Keys.Insert)
            {
                this.KeysFunctions.ShiftInsert_Paste();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ctrl shortcuts run an editor command and are swallowed. Ctrl+N and Ctrl+U are swallowed
        /// without any action, which blocks the browser's own behaviour for them. Unlisted keys
        /// return false and reach the browser.
        /// </summary>
        private bool Handle_WM_KEYDOWN_Ctrl(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (!key.HasValue)
                return false;

            switch (key.Value)
            {
                case Keys.D0: this.KeysFunctions.CtrlD0_NormalText(); return true;
                case Keys.D1: this.KeysFunctions.CtrlD1_Header1(); return true;
                case Keys.D2: this.KeysFunctions.CtrlD2_Header2(); return true;
                case Keys.D3: this.KeysFunctions.CtrlD3_Header3(); return true;
                case Keys.D4: this.KeysFunctions.CtrlD4_Header4(); return true;
                case Keys.Add: this.KeysFunctions.CtrlAdd_IncFontSize(); return true;
                case Keys.Subtract: this.KeysFunctions.CtrlSubtract_DecFontSize(); return true;
                case Keys.A: this.KeysFunctions.CtrlA_SelectAll(); return true;
                case Keys.B: this.KeysFunctions.CtrlB_InvertBoldStatus(); return true;
                case Keys.Insert: this.KeysFunctions.CtrlInsert_Copy(); return true;
                case Keys.C: this.KeysFunctions.CtrlC_Copy(); return true;
                case Keys.E: this.KeysFunctions.CtrlE_TextCenter(); return true;
                case Keys.H: this.KeysFunctions.CtrlH_HypertextFormat(); return true;
                case Keys.I: this.KeysFunctions.CtrlI_InvertItalicStatus(); return true;
                case Keys.K: this.KeysFunctions.CtrlK_PismoFormat(); return true;
                case Keys.L: this.KeysFunctions.CtrlL_TextLeft(); return true;
                case Keys.N: return true;
                case Keys.O: this.KeysFunctions.CtrlO_ImageFormat(); return true;
                case Keys.P: this.KeysFunctions.CtrlP_ParagraphFormat(); return true;
                case Keys.R: this.KeysFunctions.CtrlR_TextRight(); return true;
                case Keys.S: this.KeysFunctions.CtrlS_Save(); return true;
                case Keys.U: return true;
                case Keys.V: this.KeysFunctions.CtrlV_Paste(); return true;
                case Keys.X: this.KeysFunctions.CtrlX_Cut(); return true;
                case Keys.Y: this.KeysFunctions.CtrlY_Redo(); return true;
                case Keys.Z: this.KeysFunctions.CtrlZ_Undo(); return true;
                default: return false;
            }
        }

        /// <summary>
        /// Ctrl+Shift+O is the one entry whose result is not fixed: it returns what the directive
        /// manager reports, and false before any document has loaded.
        /// </summary>
        private bool Handle_WM_KEYDOWN_CtrlShift(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (!key.HasValue)
                return false;

            switch (key.Value)
            {
                case Keys.Space: this.KeysFunctions.CtrlShiftSpace_InsertHardSpace(); return true;
                case Keys.C: this.KeysFunctions.CtrlShiftC_SetForeColor(); return true;
                case Keys.E: this.KeysFunctions.CtrlShiftE_EditableHTMLToClipboard(); return true;
                case Keys.F: this.KeysFunctions.CtrlShiftF_GetForeColor(); return true;
                case Keys.H: this.KeysFunctions.CtrlShiftH_MenuInsertHypertext(); return true;
                case Keys.N: this.KeysFunctions.CtrlShiftN_VypniMeRutiny(); return true;
                case Keys.O: return klientDirectiveManager?.ProcessHotKeyDirective(this, "Ctrl+Shift+O") ?? false;
                case Keys.R: this.KeysFunctions.CtrlShiftR_URLToClipboard(); return true;
                case Keys.T: this.KeysFunctions.CtrlShiftT_VlozitProstyText(); return true;
                case Keys.V: this.KeysFunctions.CtrlShiftV_SetBackgroundColor(); return true;
                case Keys.X: this.KeysFunctions.CtrlShiftX_HtmlToClipboard(); return true;
                case Keys.Insert: this.KeysFunctions.CtrlShiftInsert_PastePureText(); return true;
                default: return false;
            }
        }

        /// <summary>
        /// Alt+Enter is swallowed. Alt+Backspace undoes the last step and Backspace with the system
        /// flag but without Alt is swallowed with no action. Other system keys pass through.
        /// </summary>
        private bool Handle_WM_SYSKEYDOWN(MessageInfo info)
        {
            Keys? key = info.VirtualKeyCode;
            if (!key.HasValue)
                return false;

            switch (key.Value)
            {
                case Keys.Return:
                    return true;
                case Keys.Back:
                    if (info.KeyAlt.Value)
                        this.IUndo.Undo();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only double clicks of the extra mouse buttons navigate back or forward, and those
        /// navigation methods still ask about unsaved changes; single clicks pass through.
        /// </summary>
        private bool Handle_WM_XBUTTONUP(MessageInfo info)
        {
            if (info.MouseXButton1DoubleClick.GetValueOrDefault())
                NavigateGoBack();
            else if (info.MouseXButton2DoubleClick.GetValueOrDefault())
                NavigateGoForward();
            else
                return false;

            return true;
        }

        /// <summary>
        /// Never swallows the timer message; it only runs the deferred selection check once and
        /// clears the flag.
        /// </summary>
        private bool Handle_WM_TIMER(MessageInfo info)
        {
            if (this.CheckSelectionOnTimer)
            {
                this.Selection?.CheckNewSelection();
                this.CheckSelectionOnTimer = false;
            }

            return false;
        }

        /// <summary>
        /// The window check uses the browser's handle, so messages aimed at other controls on the
        /// form never reach the handlers.
        /// </summary>
        private bool ShallBeIgnored(MessageInfo info)
        {
            if (!this.IsOpenAndActive)
                return true;
            if (info.HWND == IntPtr.Zero)
                return true;
            if (!info.IsInsideHwnd(this.Browser.Handle))
                return true;

            return false;
        }

        #endregion

        #region Editovatelny obsah

        /// <summary>
        /// Counts the regions in the last snapshot, not in the live document.
        /// </summary>
        public int EditableContentCount
        {
            get { return ArrOriginalContents.Count; }
        }

        /// <summary>
        /// The live document is serialized and parsed again on every call, so this costs a full
        /// read of the DOM. For example, a snapshot with two regions where one current region
        /// differs returns true, while an empty snapshot always returns false.
        /// </summary>
        public bool HasContentChanged()
        {
            SafeDictionary<int, EditableContent> arrCurrent = GetEditableContents(false);
            return ArrOriginalContents.Count > 0 && !AllContentsAreEqual(arrCurrent, ArrOriginalContents); // nothing taken yet: the page is still loading
        }

        /// <summary>
        /// Both properties read the first region the snapshot dictionary enumerates, and give null
        /// when the snapshot is empty.
        /// </summary>
        public string OriginalContentTextData
        {
            get { return ArrOriginalContents.Values.FirstOrDefault()?.TextDataEx; }
        }

        public string OriginalContentTempData
        {
            get { return ArrOriginalContents.Values.FirstOrDefault()?.TempData; }
        }

        /// <summary>
        /// An empty current set counts as equal, for example when the document gives no outer HTML.
        /// Otherwise counts must match, every old key must exist in the new set, and each pair must
        /// be equal; old {1,2} against new {1,3} fails on the missing key 2.
        /// </summary>
        public bool AllContentsAreEqual(SafeDictionary<int, EditableContent> arrNew, SafeDictionary<int, EditableContent> arrOld)
        {
            if (arrNew.Count == 0)
                return true;
            if (arrNew.Count != arrOld.Count)
                return false;

            foreach (KeyValuePair<int, EditableContent> pair in arrOld)
            {
                if (!arrNew.ContainsKey(pair.Key))
                    return false;

                EditableContent original = pair.Value;
                EditableContent current = arrNew[pair.Key];
                if (!original.Equals(current))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// With bOptimizeForExport true, inline styles are cleaned in the live DOM before it is
        /// serialized, so saving changes the document shown in the browser too. A null outer HTML
        /// gives an empty dictionary, which AllContentsAreEqual treats as unchanged.
        /// </summary>
        public SafeDictionary<int, EditableContent> GetEditableContents(bool bOptimizeForExport)
        {
            if (bOptimizeForExport)
                OptimizeStyles();

            string strHTML = this.Browser.AxDoc.OuterHTML();
            if (strHTML == null)
                return new SafeDictionary<int, EditableContent>();

            ME.Html.Doc doc = new ME.Html.Doc();
            doc.LoadFromString(strHTML);
            return EditableContent.GetDictOfAll(doc, DataManagerCached, bOptimizeForExport);
        }

        /// <summary>
        /// Returns No without asking when nothing changed. Otherwise it asks Yes/No/Cancel, or
        /// assumes Yes when bAskQuestion is false. Only Yes saves; callers treat Cancel as the
        /// signal to abort their action.
        /// </summary>
        public DialogResult StoreCurrentContentsYNC(bool bAskQuestion)
        {
            DialogResult result = DialogResult.No;
            if (HasContentChanged())
                result = bAskQuestion ? Ut.Message.QuestionYNC("Vaše změny na této stránce nejsou uloženy. Chcete je uložit?") : DialogResult.Yes;

            if (result == DialogResult.Yes)
                SavePageRaw();

            return result;
        }

        /// <summary>
        /// Sets the baseline that HasContentChanged compares against; it is called after each
        /// completed load and after each save.
        /// </summary>
        public void RememberEditableContent()
        {
            ArrOriginalContents = GetEditableContents(false);
        }

        /// <summary>
        /// Starts the style cleanup at body with the editable flag off.
        /// </summary>
        private void OptimizeStyles()
        {
            IHTMLElement body = this.Browser.AxDoc.body;
            OptimizeStyles(body, false);
        }

        /// <summary>
        /// Walks the element tree recursively. Once an element has contenteditable equal to "true",
        /// ignoring case, it and all its descendants are cleaned. For example, in body &gt;
        /// div[contenteditable=true] &gt; p, the div and the p are cleaned but body is not.
        /// </summary>
        private void OptimizeStyles(IHTMLElement elem, bool bIsInEditable)
        {
            if (elem == null)
                return;

            if (!bIsInEditable)
            {
                string strEditable = elem.getAttribute("contenteditable", 0) as string;
                if (Ut.Text.EqualNoCase(strEditable, "true"))
                    bIsInEditable = true;
            }

            //Styly se cisti jen uvnitr editovatelnych oblasti
            if (bIsInEditable)
                RemoveUnnecessaryAttributes(elem);

            foreach (object child in elem.children as IHTMLElementCollection)
            {
                IHTMLElement childElement = child as IHTMLElement;
                if (childElement != null)
                    OptimizeStyles(childElement, bIsInEditable);
            }
        }

        /// <summary>
        /// Kazda vlastnost z inline stylu se smaze; pokud se tim zmeni vypocteny styl prvku, vrati se zpet
        /// </summary>
        public static void RemoveUnnecessaryAttributes(IHTMLElement elem)
        {
            // For each inline property handled below, the computed value is read, the inline value
            // is cleared, and the computed value is read again; the inline value is written back
            // only if clearing changed the result. For example, an inline color equal to the color
            // inherited from the parent leaves the computed value the same and stays removed.
            // Properties not listed are kept unchanged.
            IHTMLStyle style = elem.style;
            if (style == null)
                return;

            string cssText = style.cssText;
            if (cssText == null)
                return;

            IHTMLElement2 elem2 = elem as IHTMLElement2;
            IHTMLCurrentStyle current = elem2.currentStyle;
            // Parses the inline CSS text into property names and values; the names are lowercased
            // for the switch below.
            SafeDictionary<string, string> props = Ut.ParserCss.GetPropsFromStatBody(cssText);

            string value, width, borderStyle, color, top, right, bottom, left;
            foreach (KeyValuePair<string, string> prop in props)
            {
                switch (prop.Key.ToLower())
                {
                    // The border-bottom shorthand is split into its width, style and color
                    // longhands, and each one is restored separately, so a needed shorthand may
                    // come back as individual longhands.
                    case "border-bottom":
                        width = Ut.Obj.ToString(current.borderBottomWidth);
                        borderStyle = current.borderBottomStyle;
                        color = Ut.Obj.ToString(current.borderBottomColor);
                        style.borderBottomWidth = "";
                        style.borderBottomStyle = "";
                        style.borderBottomColor = "";
                        if (Ut.Obj.ToString(current.borderBottomWidth) != width)
                            style.borderBottomWidth = width;
                        if (current.borderBottomStyle != borderStyle)
                            style.borderBottomStyle = borderStyle;
                        if (Ut.Obj.ToString(current.borderBottomColor) != color)
                            style.borderBottomColor = color;
                        break;
                    // For border widths and colors, nothing is restored while the computed border
                    // style on that side is "none", because the clear is then kept even if the
                    // computed value changed.
                    case "border-bottom-color":
                        value = Ut.Obj.ToString(current.borderBottomColor);
                        style.borderBottomColor = "";
                        if (Ut.Obj.ToString(current.borderBottomColor) != value && Ut.Obj.ToString(current.borderBottomStyle) != "none")
                            style.borderBottomColor = value;
                        break;
                    case "border-bottom-style":
                        value = current.borderBottomStyle;
                        style.borderBottomStyle = "";
                        if (current.borderBottomStyle != value)
                            style.borderBottomStyle = value;
                        break;
                    case "border-bottom-width":
                        value = Ut.Obj.ToString(current.borderBottomWidth);
                        style.borderBottomWidth = "";
                        if (Ut.Obj.ToString(current.borderBottomWidth) != value && Ut.Obj.ToString(current.borderBottomStyle) != "none")
                            style.borderBottomWidth = value;
                        break;
                    // border-collapse goes through the forced CSS helpers instead of a typed style
                    // property.
                    case "border-collapse":
                        value = Ut.Obj.ToString(current.borderCollapse);
                        elem.RemoveCssPropertyByForce(ECssPropertyType.BorderCollapse);
                        if (Ut.Obj.ToString(current.borderCollapse) != value)
                            elem.SetCssPropertyByForce(ECssPropertyType.BorderCollapse, value);
                        break;
                    case "border-left-color":
                        value = Ut.Obj.ToString(current.borderLeftColor);
                        style.borderLeftColor = "";
                        if (Ut.Obj.ToString(current.borderLeftColor) != value && Ut.Obj.ToString(current.borderLeftStyle) != "none")
                            style.borderLeftColor = value;
                        break;
                    case "border-left-style":
                        value = current.borderLeftStyle;
                        style.borderLeftStyle = "";
                        if (current.borderLeftStyle != value)
                            style.borderLeftStyle = value;
                        break;
                    case "border-left-width":
                        value = Ut.Obj.ToString(current.borderLeftWidth);
                        style.borderLeftWidth = "";
                        if (Ut.Obj.ToString(current.borderLeftWidth) != value && Ut.Obj.ToString(current.borderLeftStyle) != "none")
                            style.borderLeftWidth = value;
                        break;
                    case "border-right-color":
                        value = Ut.Obj.ToString(current.borderRightColor);
                        style.borderRightColor = "";
                        if (Ut.Obj.ToString(current.borderRightColor) != value && Ut.Obj.ToString(current.borderRightStyle) != "none")
                            style.borderRightColor = value;
                        break;
                    case "border-right-style":
                        value = current.borderRightStyle;
                        style.borderRightStyle = "";
                        if (current.borderRightStyle != value)
                            style.borderRightStyle = value;
                        break;
                    case "border-right-width":
                        value = Ut.Obj.ToString(current.borderRightWidth);
                        style.borderRightWidth = "";
                        if (Ut.Obj.ToString(current.borderRightWidth) != value && Ut.Obj.ToString(current.borderRightStyle) != "none")
                            style.borderRightWidth = value;
                        break;
                    case "border-top-color":
                        value = Ut.Obj.ToString(current.borderTopColor);
                        style.borderTopColor = "";
                        if (Ut.Obj.ToString(current.borderTopColor) != value && Ut.Obj.ToString(current.borderTopStyle) != "none")
                            style.borderTopColor = value;
                        break;
                    case "border-top-style":
                        value = current.borderTopStyle;
                        style.borderTopStyle = "";
                        if (current.borderTopStyle != value)
                            style.borderTopStyle = value;
                        break;
                    case "border-top-width":
                        value = Ut.Obj.ToString(current.borderTopWidth);
                        style.borderTopWidth = "";
                        if (Ut.Obj.ToString(current.borderTopWidth) != value && Ut.Obj.ToString(current.borderTopStyle) != "none")
                            style.borderTopWidth = value;
                        break;
                    case "color":
                        value = Ut.Obj.ToString(current.color);
                        style.color = "";
                        if (Ut.Obj.ToString(current.color) != value)
                            style.color = value;
                        break;
                    case "font-size":
                        value = Ut.Obj.ToString(current.fontSize);
                        style.fontSize = "";
                        if (Ut.Obj.ToString(current.fontSize) != value)
                            style.fontSize = value;
                        break;
                    // The margin shorthand is checked as four separate sides, and PropEqual lets
                    // zero values written in different units count as unchanged.
                    case "margin":
                        top = Ut.Obj.ToString(current.marginTop);
                        left = Ut.Obj.ToString(current.marginLeft);
                        bottom = Ut.Obj.ToString(current.marginBottom);
                        right = Ut.Obj.ToString(current.marginRight);
                        style.marginTop = "";
                        style.marginRight = "";
                        style.marginBottom = "";
                        style.marginLeft = "";
                        if (!PropEqual(top, Ut.Obj.ToString(current.marginTop)))
                            style.marginTop = top;
                        if (!PropEqual(right, Ut.Obj.ToString(current.marginRight)))
                            style.marginRight = right;
                        if (!PropEqual(bottom, Ut.Obj.ToString(current.marginBottom)))
                            style.marginBottom = bottom;
                        if (!PropEqual(left, Ut.Obj.ToString(current.marginLeft)))
                            style.marginLeft = left;
                        break;
                    // Of the padding properties, only padding-bottom is handled; the other padding
                    // values stay as written.
                    case "padding-bottom":
                        value = Ut.Obj.ToString(current.paddingBottom);
                        style.paddingBottom = "";
                        if (!PropEqual(Ut.Obj.ToString(current.paddingBottom), value))
                            style.paddingBottom = value;
                        break;
                    // position is cleared and restored through setAttribute on the style object,
                    // not through a typed property.
                    case "position":
                        value = current.position;
                        style.setAttribute("position", "", 0);
                        if (current.position != value)
                            style.setAttribute("position", value, 0);
                        break;
                    case "text-align":
                        value = current.textAlign;
                        style.textAlign = "";
                        if (current.textAlign != value)
                            style.textAlign = value;
                        break;
                    case "vertical-align":
                        value = Ut.Obj.ToString(current.verticalAlign);
                        style.verticalAlign = "";
                        if (Ut.Obj.ToString(current.verticalAlign) != value)
                            style.verticalAlign = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Two values are equal when the strings match, or when both are zeros in one of the listed
        /// units. For example, "0px" and "0pt" are equal, while "0" and "0px" are not, because a
        /// bare "0" is not in the list.
        /// </summary>
        public static bool PropEqual(string strA, string strB)
        {
            if (strA == strB)
                return true;

            return IsZero(strA) && IsZero(strB);
        }

        private static bool IsZero(string strVal)
        {
            switch (strVal)
            {
                case "0pt":
                case "0px":
                case "0cm":
                case "0mm":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Saves without asking whenever contents changed, with the wait cursor shown until it
        /// finishes.
        /// </summary>
        public void Save()
        {
            using (new CursorWait(AppForm))
            {
                StoreCurrentContentsYNC(false);
            }
        }

        /// <summary>
        /// Saves every region from the style-optimized DOM, then takes a new snapshot from the
        /// same, now cleaned, document, so the cleanup is not reported as a change afterwards.
        /// </summary>
        private void SavePageRaw()
        {
            SafeDictionary<int, EditableContent> arrContents = GetEditableContents(true);
            foreach (KeyValuePair<int, EditableContent> pair in arrContents)
            {
                EditableContent content = pair.Value;
                content.SaveFileData();
            }

            RememberEditableContent();
        }

        #endregion

        #region Undo

        /// <summary>
        /// The undo box is disposed before the catch block runs, so a failing action still closes
        /// its undo step; the error is reported and not rethrown.
        /// </summary>
        public void UndoSimple(Action action)
        {
            try
            {
                using (this.IUndo.NewBox())
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        /// <summary>
        /// Same as UndoSimple, with a Selector around the action that is disposed before the undo
        /// box.
        /// </summary>
        public void UndoSelection(Action action)
        {
            try
            {
                using (this.IUndo.NewBox())
                {
                    using (new Selector(this.Browser.AxDoc, true))
                    {
                        action();
                    }
                }
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        #endregion

        #region Jazyky

        /// <summary>
        /// Does nothing when the target language equals the last language, which defaults to the
        /// web's default language. An address with no Url record is tried as "/default.aspx", which
        /// maps to the title page. If no Url is found, or a missing language version cannot be
        /// created or the user declines to create it, the language menu is reset to the previous
        /// language. Otherwise the version is created if needed, shown, and recorded as the last
        /// language.
        /// </summary>
        public void SwitchLanguageTo(Language lang)
        {
            if (this.LastLanguage == null)
                this.LastLanguage = DataManagerCached.Status.DefaultLanguage;

            if (this.LastLanguage.ID == lang.ID)
                return;

            string strURL = this.Browser.AxDoc.url;
            if (Ut.Text.IsEmpty(strURL))
                return;

            Url url = Url.FindByURLNoParams(strURL, DataManagerCached);
            if (url == null)
            {
                string strPath = Path.GetURLRightPartWithoutParams(strURL);
                if (strPath == "/default.aspx")
                {
                    Page titlePage = DataManagerCached.Status.Nastaveni.TitlePage;
                    if (titlePage != null)
                        url = titlePage.Url;
                }

                if (url == null)
                {
                    LanguageMenuHelper.SetLanguage(LastLanguage);
                    return;
                }
            }

            if (!url.HasLanguageVersion(lang))
            {
                if (!url.CanCreateLanguageVersion(lang))
                {
                    Ut.Message.Error("Nelze vytvořit jazykovou verzi této stránky");
                    LanguageMenuHelper.SetLanguage(LastLanguage);
                    return;
                }

                if (!Ut.Message.QuestionYNC_B("Jazyková verze \"" + lang.LangCode.ToUpper() + "\" této stránky zatím neexistuje. Chcete ji vytvořit?"))
                {
                    LanguageMenuHelper.SetLanguage(LastLanguage);
                    return;
                }

                url.FindOrCreateLanguageVersion(lang, true);
            }

            Url langUrl = url.GetUrlForLang(lang);
            Debug.Assert(langUrl.Language.ID == lang.ID);
            this.ShowUrl(langUrl);
            this.LastLanguage = lang;
        }

        #endregion

        #region Vlastnosti

        public string URLToShow
        {
            get
            {
                try
                {
                    string url = Path.RemoveURLPrefix(this.Browser.LocationURL);
                    if (url.IsNotEmpty())
                    {
                        url = Path.RemoveURLParam(url, "debug");
                        url = Path.RemoveURLParam(url, "dmnt");
                        if (url.EndsWith("/default.aspx"))
                            url = url.Replace("/default.aspx", "/");
                        url = url.Replace("http://", "");
                    }
                    return url;
                }
                catch (Exception)
                {
                    return this.Browser?.AxDoc?.url;
                }
            }
        }

        /// <summary>
        /// Only the ID is stored, and 0 means no Url. Each read looks the record up again through
        /// the cache, so callers get the cached record at the time of the read.
        /// </summary>
        public Url CurrentUrl
        {
            get
            {
                if (this.CurrentUrlID == 0)
                    return null;
                return DataManagerCached.SelectByID<Url>(this.CurrentUrlID);
            }
            set
            {
                this.CurrentUrlID = value != null ? value.ID : 0;
            }
        }

        public string GetURLForImageVersionID(int nID)
        {
            return DataManagerCached.Shopconnect.ProcessGetURLForImageVersionID(nID);
        }

        /// <summary>
        /// After Dispose, AppForm is null and this does nothing.
        /// </summary>
        public void UpdateUndoButtons()
        {
            if (AppForm != null)
            {
                AppForm.toolbox_Undo.Enabled = this.UndoManager.CanUndo;
                AppForm.toolbox_Redo.Enabled = this.UndoManager.CanRedo;
            }
        }

        public void UpdateEditButtons()
        {
            if (AppForm != null)
                AppForm.UpdateEditButtons(this.Selection);
        }

        private ScriptManager ScriptManager { get; set; }

        private Language LastLanguage { get; set; }

        private UndoManager UndoManager { get; set; }

        private KeysFunctions KeysFunctions { get; set; }

        /// <summary>
        /// Set only during Dispose to stop a nested call from running the teardown a second time.
        /// </summary>
        private bool Disposing { get; set; }

        /// <summary>
        /// True from the moment an internal navigation is accepted until its document completes;
        /// SetTitle shows the loading text while it is set.
        /// </summary>
        private bool JustLoading { get; set; }

        private int CurrentUrlID { get; set; }

        public AppForm AppForm { get; set; }

        public LanguageMenuHelper LanguageMenuHelper { get; set; }

        public ActionsHtml ActionsHtml { get; private set; }

        public Images Images { get; set; }

        public CssSheetsHolder CssSheetsHolder { get; set; }

        public Clipboard Clipboard { get; set; }

        public Selection Selection { get; set; }

        public UndoManager IUndo
        {
            get { return this.UndoManager; }
        }

        public IEditImpl IEdit { get; set; }

        public MasterInfo MasterInfo { get; set; }

        public CurrentStatusFeederData StatusFeederData { get; set; }

        /// <summary>
        /// True only while NastavButtonsOnDocComplete refills the toolbar.
        /// </summary>
        public bool SetupPhase { get; set; }

        public DataManagerCached DataManagerCached { get; set; }

        public Kategorie CurrentKategorie
        {
            get { return this.CurrentUrl?.Kategorie; }
        }

        /// <summary>
        /// Derived from AppForm, so it becomes null once Dispose clears AppForm.
        /// </summary>
        public WebBrowserEx Browser
        {
            get { return AppForm?.Browser; }
        }

        public string AccountName
        {
            get { return DataManagerCached.Shopconnect.AccountName; }
        }

        /// <summary>
        /// ShallBeIgnored reads this, so after Dispose or while the form is inactive every message
        /// passes through unhandled.
        /// </summary>
        public bool IsOpenAndActive
        {
            get { return AppForm != null && AppForm.IsActivated; }
        }

        /// <summary>
        /// The getter copies the value from StatusFeederData only while the cache is null; once it
        /// holds a value, later changes made directly on StatusFeederData are not seen here. The
        /// setter rejects null and writes the value to both places.
        /// </summary>
        public Currency CurrentCurrency
        {
            get
            {
                if (_CurrentCurrency == null)
                    _CurrentCurrency = StatusFeederData?.CurrentCurrency;
                return _CurrentCurrency;
            }
            set
            {
                _CurrentCurrency = value ?? throw new ArgumentNullException("CurrentCurrency");
                StatusFeederData.CurrentCurrency = value;
            }
        }

        /// <summary>
        /// Matched as substrings, ignoring case, in TranslateUrl; any address containing one of
        /// them is replaced with about:blank.
        /// </summary>
        private string[] ForbiddenUrlParts { get; } = new string[]
        {
            "about:blank",
            "//googleads.g.doubleclick.net/",
            "//maps.google.",
            "www.google.com/maps/",
            "https://diler.fotobank.biz/",
            "//frame.mapy.cz/",
            "//www.vendor-portal.example/"
        };

        private KeyboardStatus KeyboardStatus { get; } = new KeyboardStatus();

        /// <summary>
        /// Starts empty, so HasContentChanged is false before the first page completes.
        /// </summary>
        private SafeDictionary<int, EditableContent> ArrOriginalContents { get; set; } = new SafeDictionary<int, EditableContent>();

        public bool MojeRutinyOff { get; set; } = true;

        #endregion

        #region Konstrukce a ukonceni

        /// <summary>
        /// statusFeederData must not be null; the check throws before any helper is created, though
        /// AppForm and DataManagerCached are already assigned by then. appForm must also be
        /// non-null because its menu fields are read. MasterInfo is built after DataManagerCached
        /// is set, since CreateMasterInfo reads it, and is then registered on Status. Adding the
        /// message filter starts PreFilterMessage for every message in the application.
        /// </summary>
        public WebEngine(AppForm appForm, DataManagerCached dataSource, CurrentStatusFeederData statusFeederData)
        {
            this.AppForm = appForm;
            this.DataManagerCached = dataSource;
            this.StatusFeederData = statusFeederData ?? throw new ArgumentNullException();
            this.CssSheetsHolder = new CssSheetsHolder();
            this.Images = new Images(this);
            this.IEdit = new IEditImpl(this);
            this.ActionsHtml = new ActionsHtml(this);
            this.KeysFunctions = new KeysFunctions(this);
            this.UndoManager = new UndoManager(this);
            this.Clipboard = new Clipboard(this);
            this.Selection = new Selection(this);
            this.MasterInfo = CreateMasterInfo();
            this.ScriptManager = new ScriptManager(this);
            this.LanguageMenuHelper = new LanguageMenuHelper(appForm, appForm.mainMenu, appForm.menuItem_Language);
            DataManagerCached.Status.IMasterInfo = this.MasterInfo;
            Application.AddMessageFilter(this);
            this.ContextMenuManager = new ContextMenuManager(this);
        }

        /// <summary>
        /// Both methods read or set the suppress-all-caches switch on Shopconnect.
        /// </summary>
        public bool GetTestovacíRežim() => DataManagerCached.Shopconnect.GetSuppressAllCaches();

        public void SetTestovacíRežim(bool bTestovacíRežim) => DataManagerCached.Shopconnect.SetSuppressAllCaches(bTestovacíRežim);

        /// <summary>
        /// Uses a fixed title once DataManagerCached is null. The space appended to the page title
        /// makes a blank title whitespace-only, so the IsEmptyTrim check then falls back to
        /// URLToShow; while JustLoading is set, the loading text is used instead.
        /// </summary>
        private void SetTitle()
        {
            if (DataManagerCached == null)
            {
                AppForm.Text = "Market Klient";
                return;
            }

            string strTitle = this.Browser.AxDoc.Title() + " ";
            if (this.JustLoading)
                strTitle = "Stahování ... počkejte chvilku";
            if (FentaNex.Sys.String_Extensions.IsEmptyTrim(strTitle))
                strTitle = this.URLToShow;

            AppForm.Text = strTitle;
        }

        /// <summary>
        /// Returns false only when the user picks Cancel; Yes saves first. No question is asked
        /// once DataManagerCached has been cleared.
        /// </summary>
        public bool OnClosing()
        {
            if (DataManagerCached != null && HasContentChanged())
            {
                switch (Ut.Message.QuestionYNC("Stránka byla změněna. Chcete tyto změny uložit?"))
                {
                    case DialogResult.Yes:
                        SavePageRaw();
                        return true;
                    case DialogResult.No:
                        return true;
                    case DialogResult.Cancel:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The UI handler is detached and the message filter removed before anything is released,
        /// while Browser can still be reached through AppForm, which is cleared last.
        /// DataManagerCached, Images and MasterInfo are disposed; the other references are only
        /// dropped. Disposing is reset in finally, and every step uses null checks, so a second
        /// call after completion runs again without effect.
        /// </summary>
        public void Dispose()
        {
            if (this.Disposing)
                return;

            try
            {
                this.Disposing = true;

                ME.ICustomDoc doc = (ICustomDoc)this.Browser?.AxDoc;
                doc?.SetUIHandler(null);

                Application.RemoveMessageFilter(this);

                DataManagerCached?.Dispose();
                DataManagerCached = null;
                Images?.Dispose();
                Images = null;
                MasterInfo?.Dispose();
                MasterInfo = null;
                StatusFeederData = null;
                ArrOriginalContents = null;
                this.Selection = null;
                this.UndoManager = null;
                this.Clipboard = null;
                IEdit = null;
                CssSheetsHolder = null;
                AppForm = null;
            }
            finally
            {
                this.Disposing = false;
            }
        }

        /// <summary>
        /// When AppForm is null, the action is not run at all.
        /// </summary>
        public void TryFun(Action func)
        {
            AppForm?.TryFun(func);
        }

        public void TryUndoFun(Action action)
        {
            AppForm?.TryUndoFunWait(action);
        }

        /// <summary>
        /// The result is passed out through a captured variable. If the action never runs, for
        /// example because AppForm is null, default(T) is returned, which for Handle_WM_CHAR means
        /// false and lets the character reach the browser.
        /// </summary>
        public T TryUndoFun<T>(Func<T> action)
        {
            T val = default(T);
            TryUndoFun(() =>
            {
                val = action();
            });
            return val;
        }

        /// <summary>
        /// Gives the data layer callbacks into this engine for reloading and showing pages; the
        /// lambdas capture this engine, so they act on it for as long as MasterInfo holds them.
        /// </summary>
        private MasterInfo CreateMasterInfo()
        {
            return new MasterInfo
            {
                ReloadPageIfPossible = this.ReloadCurrentPageIfPossible,
                DataManagerCached = this.DataManagerCached,
                ShowPage = page => this.ShowPage(page),
                ShowUrl = url => this.ShowUrl(url),
                ShowClanek = clanek => this.ShowClanek(clanek),
                SafeDoEvents = () => this.SafeDoEvents(),
                Shopconnect = this.DataManagerCached.Shopconnect,
            };
        }

        #endregion
    }
}
