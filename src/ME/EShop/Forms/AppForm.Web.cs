using System;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Cms.WebServer;
using FentaNex.FileFormat.Html;
using FentaNex.Windows.Forms;
using ME.Editor;
using ME.EShop.DataEx;
using ME.WebBrowser;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Otevřený web: prohlížeč stránek, WebEngine nad ním, přihlášení a správce dat.
    /// </summary>
    public partial class AppForm : ILanguagedForm
    {
        public WebBrowserEx Browser { get; private set; }

        /// <summary>
        /// Editor otevřeného webu; null, dokud není web otevřen.
        /// </summary>
        public WebEngine WebEngine { get; private set; }

        partial void VytvoritProhlizec()
        {
            this.Browser = new WebBrowserEx();
            this.Browser.Dock = DockStyle.Fill;
            this.Browser.Name = "Browser";
            this.panel_Browser.Controls.Add(this.Browser);
        }

        /// <summary>
        /// Zavře otevřený web, přihlásí uživatele k webu (Login) a sestaví správce dat tak jako
        /// DataManagerCached_ForWebBrowser.CreateAndCheckPassword; nad ním WebEngine a úvodní
        /// stránka webu.
        /// </summary>
        public void OtevriWeb(bool bSilentMode)
        {
            ZavriWeb();
            if (this.WebEngine != null)
                return;

            string strWeb, strUserName, strPassword;
            UserGroup userGroup;
            using (Login login = new Login())
            {
                if (!login.RunLogin(out strWeb, out strUserName, out strPassword, bSilentMode))
                    return;
                userGroup = login.UserGroup;
            }

            CurrentStatusFeederData source = new CurrentStatusFeederData();
            var feeder = source.CreateFeeder(() => null);
            DataManagerCached dataManager = DataManagerCached_ForWebBrowser.Create(strWeb, strUserName, strPassword, feeder);
            source.DataSource = dataManager;
            dataManager.Status.Init(strUserName, userGroup, dataManager);

            this.WebEngine = new WebEngine(this, dataManager, source);
            this.Browser.DocumentCompleted += this.WebEngine.AxWebBrowser_DocumentCompleted;
            this.Browser.DocumentCompleted += Browser_DocumentCompleted;
            UpdateMenu();
            this.WebEngine.NavigateGoHome();
        }

        /// <summary>
        /// Zavře otevřený web; neuložené změny stránky nabídne uložit (Storno web nechá otevřený).
        /// WebEngine uvolní i správce dat.
        /// </summary>
        public void ZavriWeb()
        {
            if (this.WebEngine == null || !this.WebEngine.OnClosing())
                return;

            this.Browser.DocumentCompleted -= this.WebEngine.AxWebBrowser_DocumentCompleted;
            this.Browser.DocumentCompleted -= Browser_DocumentCompleted;
            this.WebEngine.ShowEmptyPage();
            this.WebEngine.Dispose();
            this.WebEngine = null;
            this.Text = "Market Klient";
            UpdateMenu();
        }

        /// <summary>
        /// Položky menu aktuálního produktu nesou produkt načtené stránky a jeho (první) kategorii.
        /// </summary>
        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Url url = this.WebEngine?.CurrentUrl;
            this.menuItem_AktualniProdukt.Enabled = url?.Produkt != null;
            foreach (ToolStripItem item in this.menuItem_AktualniProdukt.DropDownItems)
                item.Tag = new ProduktAKategorie { Produkt = url?.Produkt, Kategorie = url?.Produkt?.Kategorie.FirstOrDefault() };
        }

        /// <summary>
        /// Volba v menu Jazyk: web se ukáže v daném jazyce.
        /// </summary>
        public void SwitchLanguageTo(Language lang)
        {
            TryFunWait(() => this.WebEngine.SwitchLanguageTo(lang));
        }

        /// <summary>
        /// Akce, která mění stránku: jeden krok Zpět.
        /// </summary>
        public void TryUndoFunWait(Action action)
        {
            using (new CursorWait(this))
            {
                TryFun(() =>
                {
                    using (this.WebEngine.IUndo.NewBox())
                    {
                        action();
                    }
                });
            }
            this.WebEngine?.UpdateUndoButtons();
        }

        /// <summary>
        /// Tlačítka formátování jen nad upravitelným výběrem; Tučně podle výběru.
        /// </summary>
        public void UpdateEditButtons(Selection selection)
        {
            var arrElems = selection?.GetSelElementsEditable();
            bool bEditable = arrElems != null && arrElems.Count > 0;
            foreach (ToolStripItem item in new ToolStripItem[] { toolbox_Bold, toolbox_Italic, toolbox_AlignLeft, toolbox_AlignCenter, toolbox_AlignRight, toolbox_AlignFull })
                item.Enabled = bEditable;
            this.toolbox_Bold.Checked = bEditable && arrElems.IsBold();
        }

        /// <summary>
        /// Bez otevřeného webu jen otevření webu, o aplikaci a konec; s webem položky modulů, které
        /// web má (Modules), a menu Jazyk s jazyky webu.
        /// </summary>
        partial void AktualizovatMenu()
        {
            bool bWeb = this.WebEngine != null;
            foreach (ToolStripItem item in this.mainMenu.Items)
                item.Enabled = bWeb || item == this.menuItem_Web;
            foreach (ToolStripItem item in this.menuItem_Web.DropDownItems)
                item.Enabled = bWeb || item == this.menuItem_Web_OtevřítWeb || item == this.menuItem_Web_Instalovat
                    || item == this.menuItem_Web_OAplikaci || item == this.menuItem_Web_Konec;
            this.toolStrip_Edit.Enabled = bWeb;
            this.toolStrip_Web.Enabled = bWeb;
            if (!bWeb)
                return;

            this.WebEngine.LanguageMenuHelper.UpdateMenu(this.WebEngine.DataManagerCached);
            Modules modules = this.WebEngine.DataManagerCached.Status.Modules;
            this.menuItem_Katalog.Visible = modules.MaProdukty;
            this.menuItem_Objednavky.Visible = modules.MaModulObjednavky || modules.MaObjednavky;
            this.menuItem_SMS.Visible = modules.MaModulSms;
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku.Visible = modules.MaCenoveKategorieZakazniku;
            this.menuItem_Web_Články.Visible = modules.MaClanky;
            this.menuItem_Web_Diskuze.Visible = modules.MaDiskuse;
            this.menuItem_Web_Akce.Visible = modules.MaModulAkce;
            this.menuItem_JazykoveVerze.Visible = modules.MaCizojazycneVerze;
            this.menuItem_Web_Recenze.Visible = modules.MaModulRecenze;
            this.menuItem_Nastaveni_NastaveniGPWebpay.Visible = modules.MaModulGPWebpay;
            this.menuItem_Restaurace.Visible = modules.MaModulRestaurace;
            this.menuItem_CK.Visible = modules.MaModulCestovniKancelar;
            this.menuItem_Hotel.Visible = modules.MaModulHotel;
            this.menuItem_GoogleMerchant.Visible = modules.MaGoogleMerchantFeed;
            this.menuItem_Heureka.Visible = modules.MaHeurekaFeed;
            this.menuItem_DarkovePoukazy.Visible = modules.MaModulDarkovyPoukaz;
            this.menuItem_Faktury.Visible = modules.MaFaktury;
            this.menuItem_FakturacniRady.Visible = modules.MaFakturacniRady;
            this.menuItem_GdprNavrhy.Visible = modules.MaModulGdprSouhlas;
        }

        /// <summary>
        /// Položka seznamu menu webu (toolbox_SeznamMenu, Tag = Menu); obslouží Toolbars (AppForm.Menu.cs).
        /// </summary>
        public void Menu_Click(object sender, EventArgs e)
        {
            MenuList(sender);
        }

        /// <summary>
        /// Položka seznamu stylů webu (toolbox_CSS, Tag = název stylu); obslouží Toolbars (AppForm.Menu.cs).
        /// </summary>
        public void CSS_Click(object sender, EventArgs e)
        {
            CSSList(sender);
        }

        partial void MenuList(object sender);

        partial void CSSList(object sender);

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.WebEngine != null && !this.WebEngine.OnClosing())
            {
                e.Cancel = true;
                return;
            }
            this.WebEngine?.Dispose();
            this.WebEngine = null;
            base.OnFormClosing(e);
        }
    }
}
