/*
 * Connects the form's controls to their handlers inside the AppForm class. PripojitOvladani
 * creates a HorniMenu and a Toolbars helper over this form, then subscribes top-menu items to
 * HorniMenu, toolbar buttons to Toolbars, and the editor's context menu to either
 * ContextMenuManager or the static MenuFormat dialogs. Each handler is a lambda that reads the
 * field or the WebEngine property only when it is clicked, so it acts on whichever web is open at
 * that moment. The two helpers must be created before any subscription can fire. MenuList and
 * CSSList implement the partial methods that AppForm.Web.cs declares and calls from Menu_Click and
 * CSS_Click, and the last two handlers save the page's publish flag and navigate from the address
 * box.
 */
using System;
using System.Windows.Forms;
using ME.Editor;
using ME.Editor.Dialog;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Položky horního menu volají HorniMenu, tlačítka lišt Toolbars, položky kontextového menu
    /// editoru ContextMenuManager otevřeného webu.
    /// </summary>
    public partial class AppForm
    {
        /// <summary>
        /// Created once in PripojitOvladani and never replaced; every top-menu lambda and the SMS
        /// toolbar button call it, so it must be assigned before any menu item can be clicked.
        /// </summary>
        private HorniMenu horniMenu;
        /// <summary>
        /// Created alongside horniMenu; the toolbar lambdas, MenuList and CSSList all go through
        /// this single instance.
        /// </summary>
        private Toolbars toolbars;

        /// <summary>
        /// Reads WebEngine on every access instead of caching the manager: OtevriWeb puts a new
        /// WebEngine in place and ZavriWeb sets it to null, so a cached manager would belong to a
        /// web that is no longer open.
        /// </summary>
        private ContextMenuManager ContextMenuManager => this.WebEngine.ContextMenuManager;

        /// <summary>
        /// Implements a partial method, so the handlers exist only because this body is present.
        /// The helpers are built first because the lambdas below read them.
        /// </summary>
        partial void PripojitOvladani()
        {
            // HorniMenu gets the form itself, so its handlers can reach WebEngine, Browser and the
            // menu items through this instance.
            this.horniMenu = new HorniMenu(this);
            this.toolbars = new Toolbars(this);

            // Web menu: opening, closing and installing the web, its content lists, About and
            // Exit. AktualizovatMenu leaves OtevřítWeb, Instalovat, OAplikaci and Konec enabled
            // without a web; every other item here works only with a web open.
            this.menuItem_Web_OtevřítWeb.Click += (s, e) => this.horniMenu.Web_OtevřítWeb();
            this.menuItem_Web_ZavřítWeb.Click += (s, e) => this.horniMenu.Web_ZavřítWeb();
            this.menuItem_Web_Menu.Click += (s, e) => this.horniMenu.Web_Menu();
            this.menuItem_Web_Stránky.Click += (s, e) => this.horniMenu.Web_Stránky();
            this.menuItem_Web_Články.Click += (s, e) => this.horniMenu.Web_Články();
            this.menuItem_Web_Fotogalerie.Click += (s, e) => this.horniMenu.Web_Fotogalerie();
            this.menuItem_Web_Přílohy.Click += (s, e) => this.horniMenu.Web_Přílohy();
            this.menuItem_Web_Diskuze.Click += (s, e) => this.horniMenu.Web_Diskuze();
            this.menuItem_Web_Ankety.Click += (s, e) => this.horniMenu.Web_Ankety();
            this.menuItem_Web_Akce.Click += (s, e) => this.horniMenu.Web_Akce();
            this.menuItem_Web_JazykoveVerze_Produkty.Click += (s, e) => this.horniMenu.Web_JazykoveVerze_Produkty();
            this.menuItem_Web_JazykoveVerze_Stranky.Click += (s, e) => this.horniMenu.Web_JazykoveVerze_Stranky();
            this.menuItem_Web_URL.Click += (s, e) => this.horniMenu.Web_URL();
            this.menuItem_Web_ExterníOdkazy.Click += (s, e) => this.horniMenu.Web_ExterníOdkazy();
            this.menuItem_Web_Přesměrování.Click += (s, e) => this.horniMenu.Web_Přesměrování();
            this.menuItem_Web_Instalovat.Click += (s, e) => this.horniMenu.Web_Instalovat();
            this.menuItem_Web_OAplikaci.Click += (s, e) => this.horniMenu.Web_OAplikaci();
            this.menuItem_Web_Konec.Click += (s, e) => this.horniMenu.Web_Konec();
            // Navigation items mirror the Home, Back, Forward, Reload and browser buttons on the
            // toolbar, but go through HorniMenu rather than Toolbars.
            this.menuItem_Zobrazit_JítNaÚvodníStranu.Click += (s, e) => this.horniMenu.Zobrazit_JítNaÚvodníStranu();
            this.menuItem_Zobrazit_JítZpět.Click += (s, e) => this.horniMenu.Zobrazit_JítZpět();
            this.menuItem_Zobrazit_JítVpřed.Click += (s, e) => this.horniMenu.Zobrazit_JítVpřed();
            this.menuItem_Zobrazit_Obnovit.Click += (s, e) => this.horniMenu.Zobrazit_Obnovit();
            this.menuItem_Zobrazit_UkázatVProhlížeči.Click += (s, e) => this.horniMenu.Zobrazit_UkázatVProhlížeči();
            // Insert items for page elements and form fields; each one delegates to a HorniMenu
            // method of the same name without passing the sender.
            this.menuItem_Vlozit_Obrazek.Click += (s, e) => this.horniMenu.Vlozit_Obrazek();
            this.menuItem_Vlozit_Tabulku.Click += (s, e) => this.horniMenu.Vlozit_Tabulku();
            this.menuItem_Vlozit_Hypertext.Click += (s, e) => this.horniMenu.Vlozit_Hypertext();
            this.menuItem_Vlozit_Formular_OdesilaciNaMail.Click += (s, e) => this.horniMenu.Vlozit_Formular_OdesilaciNaMail();
            this.menuItem_Vlozit_GaleriiObrazku.Click += (s, e) => this.horniMenu.Vlozit_GaleriiObrazku();
            this.menuItem_Vlozit_TextovePole.Click += (s, e) => this.horniMenu.Vlozit_TextovePole();
            this.menuItem_Vlozit_VodorovnouCaru.Click += (s, e) => this.horniMenu.Vlozit_VodorovnouCaru();
            this.menuItem_Vlozit_Form_Form.Click += (s, e) => this.horniMenu.Vlozit_Form_Form();
            this.menuItem_Vlozit_Form_Text.Click += (s, e) => this.horniMenu.Vlozit_Form_Text();
            this.menuItem_Vlozit_Form_CheckBox.Click += (s, e) => this.horniMenu.Vlozit_Form_CheckBox();
            this.menuItem_Vlozit_Form_Radio.Click += (s, e) => this.horniMenu.Vlozit_Form_Radio();
            this.menuItem_Vlozit_Form_Button_Submit.Click += (s, e) => this.horniMenu.Vlozit_Form_Button_Submit();
            this.menuItem_Vlozit_Form_Button_Reset.Click += (s, e) => this.horniMenu.Vlozit_Form_Button_Reset();
            this.menuItem_Vlozit_Form_Button_Button.Click += (s, e) => this.horniMenu.Vlozit_Form_Button_Button();
            this.menuItem_Vlozit_Form_Button_Image.Click += (s, e) => this.horniMenu.Vlozit_Form_Button_Image();
            this.menuItem_Vlozit_Form_Select.Click += (s, e) => this.horniMenu.Vlozit_Form_Select();
            this.menuItem_Vlozit_Form_TextArea.Click += (s, e) => this.horniMenu.Vlozit_Form_TextArea();
            // Table items insert rows above or below and columns left or right of the current
            // cell; two of these fields are named menu_ rather than menuItem_.
            this.menuItem_Tabulka_Vlozit_Tabulku.Click += (s, e) => this.horniMenu.Tabulka_Vlozit_Tabulku();
            this.menu_Tabulka_Vlozit_RadkyNad.Click += (s, e) => this.horniMenu.Tabulka_Vlozit_RadkyNad();
            this.menu_Tabulka_Vlozit_RadkyPod.Click += (s, e) => this.horniMenu.Tabulka_Vlozit_RadkyPod();
            this.menuItem_Tabulka_Vlozit_SloupceNalevo.Click += (s, e) => this.horniMenu.Tabulka_Vlozit_SloupceNalevo();
            this.menuItem_Tabulka_Vlozit_SloupceNapravo.Click += (s, e) => this.horniMenu.Tabulka_Vlozit_SloupceNapravo();
            // Catalogue, order, customer and SMS items. AktualizovatMenu hides their parent menus
            // when the web's Modules lack the matching module, so these handlers run only for webs
            // that have it.
            this.menuItem_FinancniPrehled.Click += (s, e) => this.horniMenu.FinancniPrehled();
            this.menuItem_StavyObjednavek.Click += (s, e) => this.horniMenu.StavyObjednavek();
            this.menuItem_SlevoveSkupiny.Click += (s, e) => this.horniMenu.SlevoveSkupiny();
            this.menuItem_SeznamKategorii.Click += (s, e) => this.horniMenu.SeznamKategorii();
            this.menuItem_KategorieX.Click += (s, e) => this.horniMenu.KategorieX();
            this.menuItem_Produkty.Click += (s, e) => this.horniMenu.Produkty();
            this.menuItem_Vyrobci.Click += (s, e) => this.horniMenu.Vyrobci();
            this.menuItem_TypyProduktu.Click += (s, e) => this.horniMenu.TypyProduktu();
            this.menuItem_VlastnostiProduktu.Click += (s, e) => this.horniMenu.VlastnostiProduktu();
            this.menuItem_KurzyMen.Click += (s, e) => this.horniMenu.KurzyMen();
            this.menuItem_SkupinyDoplnku.Click += (s, e) => this.horniMenu.SkupinyDoplnku();
            this.menuItem_DoplnkoveSluzby.Click += (s, e) => this.horniMenu.DoplnkoveSluzby();
            // These four pass the clicked item as sender so HorniMenu can read the item itself.
            // After each page load, Browser_DocumentCompleted sets a ProduktAKategorie Tag,
            // holding the page's product and its first category, on every item under
            // menuItem_AktualniProdukt.
            this.menuItem_Produkt.Click += (s, e) => this.horniMenu.Produkt(s);
            this.menuItem_VytvoritKopiiProduktu.Click += (s, e) => this.horniMenu.VytvoritKopiiProduktu(s);
            this.menuItem_SmazatProdukt.Click += (s, e) => this.horniMenu.SmazatProdukt(s);
            this.menuItem_FceKategorieClick.Click += (s, e) => this.horniMenu.FceKategorieClick(s);
            this.menuItem_Zakaznici.Click += (s, e) => this.horniMenu.Zakaznici();
            this.menuItem_Zakaznici_ZákaznickeSkupiny.Click += (s, e) => this.horniMenu.Zakaznici_ZákaznickeSkupiny();
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku.Click += (s, e) => this.horniMenu.Zakaznici_CenoveSkupinyZakazniku();
            this.menuItem_SMS_Zakaznici.Click += (s, e) => this.horniMenu.SMS_Zakaznici();
            this.menuItem_SMS_Okruhy.Click += (s, e) => this.horniMenu.SMS_Okruhy();
            this.menuItem_SMS_Odeslane.Click += (s, e) => this.horniMenu.SMS_Odeslane();
            this.menuItem_SMS_Nastaveni.Click += (s, e) => this.horniMenu.SMS_Nastaveni();
            this.menuItem_SMS_Odeslat.Click += (s, e) => this.horniMenu.SMS_Odeslat();
            this.menuItem_Objednavky_SeznamObjednavek.Click += (s, e) => this.horniMenu.Objednavky_SeznamObjednavek();
            this.menuItem_Objednavky_SeznamFaktur.Click += (s, e) => this.horniMenu.Objednavky_SeznamFaktur();
            this.menuItem_Objednavky_TypyPlateb.Click += (s, e) => this.horniMenu.Objednavky_TypyPlateb();
            this.menuItem_Objednavky_TypyDopravy.Click += (s, e) => this.horniMenu.Objednavky_TypyDopravy();
            this.menuItem_Objednavky_NastaveníObjednávek.Click += (s, e) => this.horniMenu.Objednavky_NastaveníObjednávek();
            // Settings items; GPWebpay is hidden unless modules.MaModulGPWebpay is set, and the
            // rest stay visible whenever a web is open.
            this.menuItem_Nastaveni_EditovatelneSekce.Click += (s, e) => this.horniMenu.Nastaveni_EditovatelneSekce();
            this.menuItem_Nastaveni_PresmerovaniURL.Click += (s, e) => this.horniMenu.Nastaveni_PresmerovaniURL();
            this.menuItem_Nastaveni_Uzivatele.Click += (s, e) => this.horniMenu.Nastaveni_Uzivatele();
            this.menuItem_Nastaveni_UzivatelskeSkupiny.Click += (s, e) => this.horniMenu.Nastaveni_UzivatelskeSkupiny();
            this.menuItem_Nastaveni_FyzikalniVeliciny.Click += (s, e) => this.horniMenu.Nastaveni_FyzikalniVeliciny();
            this.menuItem_Nastaveni_Jednotky.Click += (s, e) => this.horniMenu.Nastaveni_Jednotky();
            this.menuItem_Nastaveni_Sablony.Click += (s, e) => this.horniMenu.Nastaveni_Sablony();
            this.menuItem_Nastaveni_NastaveniEshopu.Click += (s, e) => this.horniMenu.Nastaveni_NastaveniEshopu();
            this.menuItem_Nastaveni_NastaveniEshopOrder.Click += (s, e) => this.horniMenu.Nastaveni_NastaveniEshopOrder();
            this.menuItem_Nastaveni_NastaveniZakaznickyAdmin.Click += (s, e) => this.horniMenu.Nastaveni_NastaveniZakaznickyAdmin();
            this.menuItem_Nastaveni_NastaveniGPWebpay.Click += (s, e) => this.horniMenu.Nastaveni_NastaveniGPWebpay();
            this.menuItem_Nastaveni_Moduly.Click += (s, e) => this.horniMenu.Nastaveni_Moduly();
            this.menuItem_Nastaveni_MěnyAKurzy.Click += (s, e) => this.horniMenu.Nastaveni_MěnyAKurzy();
            this.menuItem_Nastaveni_SmtpUcty.Click += (s, e) => this.horniMenu.Nastaveni_SmtpUcty();
            this.menuItem_Nastaveni_TestovacíRežim.Click += (s, e) => this.horniMenu.Nastaveni_TestovacíRežim();
            this.menuItem_Nastaveni_Formuláře.Click += (s, e) => this.horniMenu.Nastaveni_Formuláře();
            this.menuItem_Nastaveni_Jazyky.Click += (s, e) => this.horniMenu.Nastaveni_Jazyky();
            this.menuItem_Nastaveni_PoužitéJazyky.Click += (s, e) => this.horniMenu.Nastaveni_PoužitéJazyky();
            this.menuItem_Nastaveni_UsedCountries.Click += (s, e) => this.horniMenu.Nastaveni_UsedCountries();
            this.menuItem_Nastaveni_Staty.Click += (s, e) => this.horniMenu.Nastaveni_Staty();
            this.menuItem_Nastaveni_StahnoutObrazky.Click += (s, e) => this.horniMenu.Nastaveni_StahnoutObrazky();
            this.menuItem_Web_Recenze.Click += (s, e) => this.horniMenu.Web_Recenze();
            this.menuItem_ProdejniJednotky.Click += (s, e) => this.horniMenu.ProdejniJednotky();
            // Restaurant, travel agency (CK) and hotel groups; each group's parent menu is shown
            // only when modules.MaModulRestaurace, MaModulCestovniKancelar or MaModulHotel is
            // true.
            this.menuItem_Restaurace_Menu.Click += (s, e) => this.horniMenu.Restaurace_Menu();
            this.menuItem_Restaurace_Jidla.Click += (s, e) => this.horniMenu.Restaurace_Jidla();
            this.menuItem_Restaurace_TypyJídel.Click += (s, e) => this.horniMenu.Restaurace_TypyJídel();
            this.menuItem_Restaurace_JidelniListky.Click += (s, e) => this.horniMenu.Restaurace_JidelniListky();
            this.menuItem_CK_Zajezdy.Click += (s, e) => this.horniMenu.CK_Zajezdy();
            this.menuItem_CK_Rezervace.Click += (s, e) => this.horniMenu.CK_Rezervace();
            this.menuItem_CK_Objednatele.Click += (s, e) => this.horniMenu.CK_Objednatele();
            this.menuItem_CK_Cestujici.Click += (s, e) => this.horniMenu.CK_Cestujici();
            this.menuItem_CK_Faktury.Click += (s, e) => this.horniMenu.CK_Faktury();
            this.menuItem_CK_Platby.Click += (s, e) => this.horniMenu.CK_Platby();
            this.menuItem_CK_Zeme.Click += (s, e) => this.horniMenu.CK_Zeme();
            this.menuItem_CK_Oblasti.Click += (s, e) => this.horniMenu.CK_Oblasti();
            this.menuItem_CK_Strediska.Click += (s, e) => this.horniMenu.CK_Strediska();
            this.menuItem_CK_Hotely.Click += (s, e) => this.horniMenu.CK_Hotely();
            this.menuItem_CK_KategorieHotelu.Click += (s, e) => this.horniMenu.CK_KategorieHotelu();
            this.menuItem_CK_TypyPokoju.Click += (s, e) => this.horniMenu.CK_TypyPokoju();
            this.menuItem_CK_Dealeri.Click += (s, e) => this.horniMenu.CK_Dealeri();
            this.menuItem_CK_Partneri.Click += (s, e) => this.horniMenu.CK_Partneri();
            this.menuItem_CK_Dopravci.Click += (s, e) => this.horniMenu.CK_Dopravci();
            this.menuItem_CK_TypyPojisteni.Click += (s, e) => this.horniMenu.CK_TypyPojisteni();
            this.menuItem_CK_RadyFaktur.Click += (s, e) => this.horniMenu.CK_RadyFaktur();
            this.menuItem_CK_Ostatni.Click += (s, e) => this.horniMenu.CK_Ostatni();
            // Feed, voucher, invoice and GDPR items; AktualizovatMenu controls the visibility of
            // each one separately, from its own Modules flag.
            this.menuItem_GoogleMerchant.Click += (s, e) => this.horniMenu.GoogleMerchant();
            this.menuItem_Heureka.Click += (s, e) => this.horniMenu.Heureka();
            this.menuItem_AutomatickeRozesilani.Click += (s, e) => this.horniMenu.AutomatickeRozesilani();
            this.menuItem_DarkovePoukazy.Click += (s, e) => this.horniMenu.DarkovePoukazy();
            this.menuItem_FakturacniRady.Click += (s, e) => this.horniMenu.FakturacniRady();
            this.menuItem_Faktury.Click += (s, e) => this.horniMenu.Faktury();
            this.menuItem_GdprNavrhy.Click += (s, e) => this.horniMenu.GdprNavrhy();
            this.menuItem_SlevoveKody.Click += (s, e) => this.horniMenu.SlevoveKody();
            this.menuItem_Hotel_Pokoje.Click += (s, e) => this.horniMenu.Hotel_Pokoje();
            this.menuItem_Hotel_ObsazeniPokoju.Click += (s, e) => this.horniMenu.Hotel_ObsazeniPokoju();
            this.menuItem_Hotel_Nastaveni_TypyPokoju.Click += (s, e) => this.horniMenu.Hotel_Nastaveni_TypyPokoju();
            this.menuItem_Hotel_Nastaveni_VlastnostiPokoju.Click += (s, e) => this.horniMenu.Hotel_Nastaveni_VlastnostiPokoju();
            this.menuItem_Hotel_Nastaveni_HlavniNastaveni.Click += (s, e) => this.horniMenu.Hotel_Nastaveni_HlavniNastaveni();

            // Toolbar buttons, all handled by Toolbars. AktualizovatMenu disables toolStrip_Edit
            // and toolStrip_Web when no web is open.
            this.toolbox_Ulozit.Click += (s, e) => this.toolbars.Save();
            this.toolbox_Undo.Click += (s, e) => this.toolbars.Undo();
            this.toolbox_Redo.Click += (s, e) => this.toolbars.Redo();
            this.toolbox_Home.Click += (s, e) => this.toolbars.Home();
            this.toolbox_Zpet.Click += (s, e) => this.toolbars.GoBack();
            this.toolbox_Vpred.Click += (s, e) => this.toolbars.GoForward();
            this.toolbox_Obnovit.Click += (s, e) => this.toolbars.Reload();
            this.toolbox_Prohlizec_Explorer.Click += (s, e) => this.toolbars.ShowInExplorer();
            this.toolbox_Prohlizec_Firefox.Click += (s, e) => this.toolbars.ShowInFirefox();
            this.toolbox_Prohlizec_Chrome.Click += (s, e) => this.toolbars.ShowInChrome();
            this.toolbox_Prohlizec_MSEdge.Click += (s, e) => this.toolbars.ShowInMSEdge();
            // Bold passes the button's Checked state as read at click time. UpdateEditButtons sets
            // that state from arrElems.IsBold() of the editable selection, and disables Bold,
            // Italic and the four align buttons when nothing editable is selected.
            this.toolbox_Bold.Click += (s, e) => this.toolbars.SetBold(this.toolbox_Bold.Checked);
            this.toolbox_Italic.Click += (s, e) => this.toolbars.Italic();
            this.toolbox_AlignLeft.Click += (s, e) => this.toolbars.AlignLeft();
            this.toolbox_AlignCenter.Click += (s, e) => this.toolbars.AlignCenter();
            this.toolbox_AlignRight.Click += (s, e) => this.toolbars.AlignRight();
            this.toolbox_AlignFull.Click += (s, e) => this.toolbars.AlignFull();
            this.toolbox_VlozitOdkaz.Click += (s, e) => this.toolbars.VlozitOdkaz();
            this.toolbox_VlozitObrazek.Click += (s, e) => this.toolbars.VlozitObrazek();
            this.toolbox_VlozitTabulku.Click += (s, e) => this.toolbars.VlozitTabulku();
            this.toolbox_VlozitPrilohu.Click += (s, e) => this.toolbars.VlozitPrilohu();
            this.toolbox_Odkaz.Click += (s, e) => this.toolbars.Odkaz();
            this.toolbox_Obrazek.Click += (s, e) => this.toolbars.Image();
            this.toolbox_PrejitNaCil.Click += (s, e) => this.toolbars.PřejítNaCíl();
            this.toolbox_Stranky.Click += (s, e) => this.toolbars.SeznamPages();
            this.toolbox_Clanky.Click += (s, e) => this.toolbars.SeznamClanku();
            this.toolbox_Url.Click += (s, e) => this.toolbars.SeznamUrl();
            this.toolbox_Ankety.Click += (s, e) => this.toolbars.SeznamAnket();
            this.toolbox_Diskuze.Click += (s, e) => this.toolbars.SeznamDiskuzi();
            this.toolbox_Fotogalerie.Click += (s, e) => this.toolbars.SeznamFotogalerii();
            this.toolbox_Produkty.Click += (s, e) => this.toolbars.SeznamProduktu();
            this.toolbox_Kategorie.Click += (s, e) => this.toolbars.SeznamKategorií();
            this.toolbox_TypyProduktu.Click += (s, e) => this.toolbars.SeznamTypuProduktu();
            this.toolbox_Vyrobci.Click += (s, e) => this.toolbars.SeznamVyrobcu();
            this.toolbox_Objednavky.Click += (s, e) => this.toolbars.SeznamObjednavek();
            this.toolbox_Zakaznici.Click += (s, e) => this.toolbars.SeznamZakazniku();
            this.toolbox_SkupinyZakazniku.Click += (s, e) => this.toolbars.SeznamSkupinZakazniku();
            this.toolbox_CurrentURL.Click += (s, e) => this.toolbars.CurrentUrl();
            this.toolbox_VnejsiSablona.Click += (s, e) => this.toolbars.VnejsiSablona();
            this.toolbox_VnitrniSablona.Click += (s, e) => this.toolbars.VnitrniSablona();
            this.toolbox_W3C.Click += (s, e) => this.toolbars.W3C();
            // Clicking the main part of the browser split button does the same as its Explorer
            // drop-down item.
            this.toolbox_Prohlizec.ButtonClick += (s, e) => this.toolbars.ShowInExplorer();
            // The SMS toolbar button reuses the top-menu handler, HorniMenu.SMS_Odeslat, not a
            // Toolbars method.
            this.toolbox_SMS.Click += (s, e) => this.horniMenu.SMS_Odeslat();
            // Named handlers rather than lambdas, because each needs its event arguments or
            // several steps; both are defined at the end of this partial class.
            this.ToolStripTextBox_URL.KeyDown += ToolStripTextBox_URL_KeyDown;
            this.toolbox_Publikovat.SelectedIndexChanged += toolbox_Publikovat_SelectedIndexChanged;

            // Context menu items of two kinds. Formatting dialogs run through TryUndoFunWait,
            // which shows a wait cursor, runs the action through TryFun inside one IUndo.NewBox,
            // and then refreshes the undo buttons, so a whole dialog's changes undo in a single
            // step. Items sent straight to ContextMenuManager get no wrapper here.
            this.context_Main_Pismo.Click += (s, e) => TryUndoFunWait(() => this.WebEngine.IEdit.PismoFormat());
            this.context_Main_Odstavec.Click += (s, e) => TryUndoFunWait(() => Paragraph.MenuFormat(this.WebEngine));
            this.context_Main_OdrazkyACislovani.Click += (s, e) => TryUndoFunWait(() => TextStyle.MenuBulletsAndNumberingFormat(this.WebEngine));
            this.context_Main_FormatTabulky.Click += (s, e) => TryUndoFunWait(() => Table.MenuFormat(this.WebEngine));
            this.context_Main_FormatBunky.Click += (s, e) => TryUndoFunWait(() => TableCell.MenuFormat(this.WebEngine));
            // Unlike the neighbouring format items, the text block format is not wrapped in
            // TryUndoFunWait; any undo grouping or error handling is left to ContextMenuManager.
            this.context_Main_FormatTextovehoBloku.Click += (s, e) => this.ContextMenuManager.FormatTextovehoBloku();
            this.context_Main_FormatObrazku.Click += (s, e) => TryUndoFunWait(() => ImageForm.MenuFormat(this.WebEngine));
            this.context_Main_FormatVodorovneCary.Click += (s, e) => TryUndoFunWait(() => HorizLine.MenuFormat(this.WebEngine));
            this.context_Main_Format_Select.Click += (s, e) => this.ContextMenuManager.Format_Select();
            this.context_Main_Format_TextArea.Click += (s, e) => this.ContextMenuManager.Format_TextArea();
            this.context_Main_Format_TextField.Click += (s, e) => this.ContextMenuManager.Format_TextField();
            this.context_Main_Format_RadioButton.Click += (s, e) => this.ContextMenuManager.Format_RadioButton();
            this.context_Main_Format_CheckBox.Click += (s, e) => this.ContextMenuManager.Format_CheckBox();
            this.context_Main_Format_Button.Click += (s, e) => this.ContextMenuManager.Format_Button();
            this.context_Main_SloucitBunky.Click += (s, e) => this.ContextMenuManager.SloucitBunky();
            this.context_Main_RozdelitBunky.Click += (s, e) => this.ContextMenuManager.RozdelitBunky();
            this.context_Main_OdstranitRadky.Click += (s, e) => this.ContextMenuManager.OdstranitRadky();
            this.context_Main_Tabulka_OdstranitSloupec.Click += (s, e) => this.ContextMenuManager.Tabulka_OdstranitSloupec();
            this.context_Main_Tabulka_VymazatObsahBunky.Click += (s, e) => this.ContextMenuManager.Tabulka_VymazatObsahBunky();
            this.context_Main_OdstranitTabulku.Click += (s, e) => this.ContextMenuManager.OdstranitTabulku();
            this.context_Main_VlozitBezFormatovani.Click += (s, e) => this.ContextMenuManager.VlozitBezFormatovani();
            // Nabrat calls ActionsHtml.GetForeColor through TryFunWait, which opens no undo box;
            // it is the only context item wired that way.
            this.context_Main_Nabrat.Click += (s, e) => TryFunWait(() => this.WebEngine.ActionsHtml.GetForeColor());
            this.context_Main_HypertextovyOdkaz_Upravit.Click += (s, e) => this.ContextMenuManager.HypertextovyOdkaz_Upravit();
            this.context_Main_HypertextovyOdkaz_Vybrat.Click += (s, e) => this.ContextMenuManager.HypertextovyOdkaz_Vybrat();
            this.context_Main_HypertextovyOdkaz_Kopirovat.Click += (s, e) => this.ContextMenuManager.HypertextovyOdkaz_Kopirovat();
            this.context_Main_HypertextovyOdkaz_Odebrat.Click += (s, e) => this.ContextMenuManager.HypertextovyOdkaz_Odebrat();
            // The Kotva item calls CreateAnchor, the only context handler here whose method name
            // differs from its item name.
            this.context_Main_HypertextovyOdkaz_Kotva.Click += (s, e) => this.ContextMenuManager.CreateAnchor();
            // Removing formatting and editing the HTML source both change the page, so each goes
            // through TryUndoFunWait and can be undone as one step.
            this.context_Main_OdstranitFormatovani.Click += (s, e) => TryUndoFunWait(() => this.WebEngine.Selection.RemoveFormatting());
            this.context_Main_HTML.Click += (s, e) => TryUndoFunWait(() => this.WebEngine.ActionsHtml.EditHtmlCode());
        }

        /// <summary>
        /// Implements the partial method that Menu_Click calls for items of the web's menu list.
        /// The clicked item is passed through unchanged because its Tag carries the Menu that
        /// Toolbars acts on.
        /// </summary>
        partial void MenuList(object sender)
        {
            this.toolbars.MenuList(sender);
        }

        /// <summary>
        /// Counterpart for the style list: CSS_Click forwards the clicked item, whose Tag carries
        /// the style name, to Toolbars.CSSList.
        /// </summary>
        partial void CSSList(object sender)
        {
            this.toolbars.CSSList(sender);
        }

        /// <summary>
        /// Stores the publish choice in the current page's Url. The guard skips the change when no
        /// web is open, when the page has no Url, and when WebEngine itself sets the selection
        /// during SetupPhase, so loading a page never writes the flag back.
        /// </summary>
        private void toolbox_Publikovat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // WebEngine nastavuje výběr při načtení stránky (SetupPhase); uloží se jen volba uživatele.
            if (this.WebEngine == null || this.WebEngine.SetupPhase || this.WebEngine.CurrentUrl == null)
                return;
            // The read and the update are wrapped in TryFunWait, so they run with the wait cursor
            // and its error handling instead of raising out of the combo box event.
            TryFunWait(() =>
            {
                // Taken again inside the lambda, so the object updated is the one current when the
                // action runs.
                var url = this.WebEngine.CurrentUrl;
                // Only index 1 counts as not published. Index 0 sets Nepublikovat to false, and so
                // does any other index, including -1 when nothing is selected.
                url.Nepublikovat = this.toolbox_Publikovat.SelectedIndex == 1;
                // UpdateSmart is called on the same Url object that was just changed, so the new
                // flag is stored through it.
                url.UpdateSmart();
            });
        }

        /// <summary>
        /// Enter v adresním řádku přejde na zapsanou adresu webu.
        /// </summary>
        private void ToolStripTextBox_URL_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Enter return at once and reach the text box as usual, so typing in
            // the address box is not affected.
            if (e.KeyCode != Keys.Enter)
                return;
            // SuppressKeyPress also marks the event handled and stops the KeyPress, so the Enter
            // key itself never reaches the text box.
            e.SuppressKeyPress = true;
            // The full text in the box at the moment Enter is pressed goes to
            // WebEngine.RedirectIfUrl inside TryFunWait, so an error during navigation is handled
            // there instead of in the key event.
            TryFunWait(() => this.WebEngine.RedirectIfUrl(this.ToolStripTextBox_URL.Text));
        }
    }
}
