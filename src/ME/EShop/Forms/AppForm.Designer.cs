namespace ME.EShop.Forms
{
    partial class AppForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuItem_Web_OtevřítWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_ZavřítWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Web_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Stránky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Články = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Fotogalerie = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Přílohy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Diskuze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Ankety = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Akce = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_JazykoveVerze_Produkty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_JazykoveVerze_Stranky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_JazykoveVerze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_URL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_ExterníOdkazy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Přesměrování = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Web_Instalovat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_OAplikaci = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Web_Konec = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zobrazit_JítNaÚvodníStranu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zobrazit_JítZpět = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zobrazit_JítVpřed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zobrazit_Obnovit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Zobrazit_UkázatVProhlížeči = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zobrazit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Obrazek = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Tabulku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Hypertext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Vlozit_Formular_OdesilaciNaMail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_GaleriiObrazku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_TextovePole = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_VodorovnouCaru = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Form = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Text = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_CheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Radio = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Button_Submit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Button_Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Button_Button = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Button_Image = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_Select = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit_Form_TextArea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Formular = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vlozit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tabulka_Vlozit_Tabulku = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Tabulka_Vlozit_RadkyNad = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Tabulka_Vlozit_RadkyPod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tabulka_Vlozit_SloupceNalevo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tabulka_Vlozit_SloupceNapravo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_FinancniPrehled = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_StavyObjednavek = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SlevoveSkupiny = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Tabulka = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeznamKategorii = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_KategorieX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Produkty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Vyrobci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_TypyProduktu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_VlastnostiProduktu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_KurzyMen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SkupinyDoplnku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DoplnkoveSluzby = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Produkt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_VytvoritKopiiProduktu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SmazatProdukt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_FceKategorieClick = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_AktualniProdukt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Zakaznici = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zakaznici_ZákaznickeSkupiny = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Katalog_Zakaznici = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS_Zakaznici = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS_Okruhy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS_Odeslane = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS_Nastaveni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS_Odeslat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SMS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky_SeznamObjednavek = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky_SeznamFaktur = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky_TypyPlateb = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky_TypyDopravy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky_NastaveníObjednávek = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Objednavky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Katalog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_EditovatelneSekce = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_PresmerovaniURL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Uzivatele = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_UzivatelskeSkupiny = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_FyzikalniVeliciny = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Jednotky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Sablony = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Nastaveni_NastaveniEshopu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_NastaveniEshopOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_NastaveniZakaznickyAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_NastaveniGPWebpay = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Moduly = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_MěnyAKurzy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_SmtpUcty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_TestovacíRežim = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Formuláře = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Nastaveni_Jazyky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_PoužitéJazyky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_UsedCountries = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni_Staty = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Nastaveni_StahnoutObrazky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Web_Recenze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Nastaveni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ProdejniJednotky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Prodej = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Restaurace_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Restaurace_Jidla = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Restaurace_TypyJídel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Restaurace_JidelniListky = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Restaurace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Zajezdy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Rezervace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Objednatele = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Cestujici = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Faktury = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Platby = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_CK_Zeme = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Oblasti = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Strediska = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Hotely = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_KategorieHotelu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_TypyPokoju = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_CK_Dealeri = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Partneri = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Dopravci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_TypyPojisteni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_RadyFaktur = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK_Ostatni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_CK = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GoogleMerchant = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Heureka = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_AutomatickeRozesilani = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DarkovePoukazy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_FakturacniRady = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Faktury = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GdprNavrhy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SlevoveKody = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Reklama = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_Pokoje = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_ObsazeniPokoju = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_Nastaveni_TypyPokoju = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_Nastaveni_VlastnostiPokoju = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_Nastaveni_HlavniNastaveni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel_Nastaveni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Hotel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox_Prohlizec_Explorer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox_Prohlizec_Firefox = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox_Prohlizec_Chrome = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox_Prohlizec_MSEdge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbox_Ulozit = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Redo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbox_Home = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Zpet = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Vpred = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Obnovit = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Prohlizec = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripTextBox_URL = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbox_Bold = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Italic = new System.Windows.Forms.ToolStripButton();
            this.toolbox_AlignLeft = new System.Windows.Forms.ToolStripButton();
            this.toolbox_AlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolbox_AlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolbox_AlignFull = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbox_VlozitOdkaz = new System.Windows.Forms.ToolStripButton();
            this.toolbox_VlozitObrazek = new System.Windows.Forms.ToolStripButton();
            this.toolbox_VlozitTabulku = new System.Windows.Forms.ToolStripButton();
            this.toolbox_VlozitPrilohu = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Odkaz = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Obrazek = new System.Windows.Forms.ToolStripButton();
            this.toolbox_PrejitNaCil = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Stranky = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Clanky = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Url = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Ankety = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Diskuze = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Fotogalerie = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbox_Produkty = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Kategorie = new System.Windows.Forms.ToolStripButton();
            this.toolbox_TypyProduktu = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Vyrobci = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Objednavky = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Zakaznici = new System.Windows.Forms.ToolStripButton();
            this.toolbox_SkupinyZakazniku = new System.Windows.Forms.ToolStripButton();
            this.toolbox_SMS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbox_CurrentURL = new System.Windows.Forms.ToolStripButton();
            this.toolbox_Publikovat = new System.Windows.Forms.ToolStripComboBox();
            this.toolbox_SeznamMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolbox_CSS = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolbox_VnejsiSablona = new System.Windows.Forms.ToolStripButton();
            this.toolbox_VnitrniSablona = new System.Windows.Forms.ToolStripButton();
            this.toolbox_W3C = new System.Windows.Forms.ToolStripButton();
            this.context_Main_VlozitBezFormatovani = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz_Upravit = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz_Vybrat = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz_Kopirovat = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz_Odebrat = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz_Kotva = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Pismo = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Odstavec = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_OdrazkyACislovani = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_FormatTabulky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_FormatBunky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_FormatTextovehoBloku = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_FormatObrazku = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_FormatVodorovneCary = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_Select = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_TextArea = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_TextField = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_RadioButton = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_CheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Format_Button = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Tabulka = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_SloucitBunky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_RozdelitBunky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_OdstranitRadky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Tabulka_OdstranitSloupec = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Tabulka_VymazatObsahBunky = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_OdstranitTabulku = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_VlozitJinak = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_Nabrat = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HypertextovyOdkaz = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_OdstranitFormatovani = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Main_HTML = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.toolStrip_Edit = new System.Windows.Forms.ToolStrip();
            this.toolStrip_Web = new System.Windows.Forms.ToolStrip();
            this.menu_Separator_Table = new System.Windows.Forms.ToolStripSeparator();
            this.context_Prvky = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel_Browser = new System.Windows.Forms.Panel();
            this.mainMenu.SuspendLayout();
            this.toolStrip_Edit.SuspendLayout();
            this.toolStrip_Web.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuItem_Web_OtevřítWeb
            // 
            this.menuItem_Web_OtevřítWeb.Name = "menuItem_Web_OtevřítWeb";
            this.menuItem_Web_OtevřítWeb.Text = "Otevřít web...";
            // 
            // menuItem_Web_ZavřítWeb
            // 
            this.menuItem_Web_ZavřítWeb.Name = "menuItem_Web_ZavřítWeb";
            this.menuItem_Web_ZavřítWeb.Text = "Zavřít web";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menuItem_Web_Menu
            // 
            this.menuItem_Web_Menu.Name = "menuItem_Web_Menu";
            this.menuItem_Web_Menu.Text = "Menu";
            // 
            // menuItem_Web_Stránky
            // 
            this.menuItem_Web_Stránky.Name = "menuItem_Web_Stránky";
            this.menuItem_Web_Stránky.Text = "Stránky";
            // 
            // menuItem_Web_Články
            // 
            this.menuItem_Web_Články.Name = "menuItem_Web_Články";
            this.menuItem_Web_Články.Text = "Články";
            // 
            // menuItem_Web_Fotogalerie
            // 
            this.menuItem_Web_Fotogalerie.Name = "menuItem_Web_Fotogalerie";
            this.menuItem_Web_Fotogalerie.Text = "Fotogalerie";
            // 
            // menuItem_Web_Přílohy
            // 
            this.menuItem_Web_Přílohy.Name = "menuItem_Web_Přílohy";
            this.menuItem_Web_Přílohy.Text = "Přílohy";
            // 
            // menuItem_Web_Diskuze
            // 
            this.menuItem_Web_Diskuze.Name = "menuItem_Web_Diskuze";
            this.menuItem_Web_Diskuze.Text = "Diskuze";
            // 
            // menuItem_Web_Ankety
            // 
            this.menuItem_Web_Ankety.Name = "menuItem_Web_Ankety";
            this.menuItem_Web_Ankety.Text = "Ankety";
            // 
            // menuItem_Web_Akce
            // 
            this.menuItem_Web_Akce.Name = "menuItem_Web_Akce";
            this.menuItem_Web_Akce.Text = "Akce";
            // 
            // menuItem_Web_JazykoveVerze_Produkty
            // 
            this.menuItem_Web_JazykoveVerze_Produkty.Name = "menuItem_Web_JazykoveVerze_Produkty";
            this.menuItem_Web_JazykoveVerze_Produkty.Text = "Produkty";
            // 
            // menuItem_Web_JazykoveVerze_Stranky
            // 
            this.menuItem_Web_JazykoveVerze_Stranky.Name = "menuItem_Web_JazykoveVerze_Stranky";
            this.menuItem_Web_JazykoveVerze_Stranky.Text = "Stránky";
            // 
            // menuItem_JazykoveVerze
            // 
            this.menuItem_JazykoveVerze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Web_JazykoveVerze_Produkty,
            this.menuItem_Web_JazykoveVerze_Stranky});
            this.menuItem_JazykoveVerze.Name = "menuItem_JazykoveVerze";
            this.menuItem_JazykoveVerze.Text = "Jazykové verze";
            // 
            // menuItem_Web_URL
            // 
            this.menuItem_Web_URL.Name = "menuItem_Web_URL";
            this.menuItem_Web_URL.Text = "URL";
            // 
            // menuItem_Web_ExterníOdkazy
            // 
            this.menuItem_Web_ExterníOdkazy.Name = "menuItem_Web_ExterníOdkazy";
            this.menuItem_Web_ExterníOdkazy.Text = "Externí odkazy";
            // 
            // menuItem_Web_Přesměrování
            // 
            this.menuItem_Web_Přesměrování.Name = "menuItem_Web_Přesměrování";
            this.menuItem_Web_Přesměrování.Text = "Přesměrování";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // menuItem_Web_Instalovat
            // 
            this.menuItem_Web_Instalovat.Name = "menuItem_Web_Instalovat";
            this.menuItem_Web_Instalovat.Text = "Instalovat novou verzi";
            // 
            // menuItem_Web_OAplikaci
            // 
            this.menuItem_Web_OAplikaci.Name = "menuItem_Web_OAplikaci";
            this.menuItem_Web_OAplikaci.Text = "O aplikaci";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // menuItem_Web_Konec
            // 
            this.menuItem_Web_Konec.Name = "menuItem_Web_Konec";
            this.menuItem_Web_Konec.Text = "Konec";
            // 
            // menuItem_Web
            // 
            this.menuItem_Web.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Web_OtevřítWeb,
            this.menuItem_Web_ZavřítWeb,
            this.toolStripSeparator1,
            this.menuItem_Web_Menu,
            this.menuItem_Web_Stránky,
            this.menuItem_Web_Články,
            this.menuItem_Web_Fotogalerie,
            this.menuItem_Web_Přílohy,
            this.menuItem_Web_Diskuze,
            this.menuItem_Web_Ankety,
            this.menuItem_Web_Akce,
            this.menuItem_JazykoveVerze,
            this.menuItem_Web_URL,
            this.menuItem_Web_ExterníOdkazy,
            this.menuItem_Web_Přesměrování,
            this.toolStripSeparator2,
            this.menuItem_Web_Instalovat,
            this.menuItem_Web_OAplikaci,
            this.toolStripSeparator3,
            this.menuItem_Web_Konec});
            this.menuItem_Web.Name = "menuItem_Web";
            this.menuItem_Web.Text = "Web";
            // 
            // menuItem_Zobrazit_JítNaÚvodníStranu
            // 
            this.menuItem_Zobrazit_JítNaÚvodníStranu.Name = "menuItem_Zobrazit_JítNaÚvodníStranu";
            this.menuItem_Zobrazit_JítNaÚvodníStranu.Text = "Jít na úvodní stranu";
            // 
            // menuItem_Zobrazit_JítZpět
            // 
            this.menuItem_Zobrazit_JítZpět.Name = "menuItem_Zobrazit_JítZpět";
            this.menuItem_Zobrazit_JítZpět.Text = "Jít zpět";
            // 
            // menuItem_Zobrazit_JítVpřed
            // 
            this.menuItem_Zobrazit_JítVpřed.Name = "menuItem_Zobrazit_JítVpřed";
            this.menuItem_Zobrazit_JítVpřed.Text = "Jít vpřed";
            // 
            // menuItem_Zobrazit_Obnovit
            // 
            this.menuItem_Zobrazit_Obnovit.Name = "menuItem_Zobrazit_Obnovit";
            this.menuItem_Zobrazit_Obnovit.Text = "Obnovit";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // menuItem_Zobrazit_UkázatVProhlížeči
            // 
            this.menuItem_Zobrazit_UkázatVProhlížeči.Name = "menuItem_Zobrazit_UkázatVProhlížeči";
            this.menuItem_Zobrazit_UkázatVProhlížeči.Text = "Ukázat v prohlížeči";
            // 
            // menuItem_Zobrazit
            // 
            this.menuItem_Zobrazit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Zobrazit_JítNaÚvodníStranu,
            this.menuItem_Zobrazit_JítZpět,
            this.menuItem_Zobrazit_JítVpřed,
            this.menuItem_Zobrazit_Obnovit,
            this.toolStripSeparator4,
            this.menuItem_Zobrazit_UkázatVProhlížeči});
            this.menuItem_Zobrazit.Name = "menuItem_Zobrazit";
            this.menuItem_Zobrazit.Text = "Zobrazit";
            // 
            // menuItem_Vlozit_Obrazek
            // 
            this.menuItem_Vlozit_Obrazek.Name = "menuItem_Vlozit_Obrazek";
            this.menuItem_Vlozit_Obrazek.Text = "Obrázek...";
            // 
            // menuItem_Vlozit_Tabulku
            // 
            this.menuItem_Vlozit_Tabulku.Name = "menuItem_Vlozit_Tabulku";
            this.menuItem_Vlozit_Tabulku.Text = "Tabulku...";
            // 
            // menuItem_Vlozit_Hypertext
            // 
            this.menuItem_Vlozit_Hypertext.Name = "menuItem_Vlozit_Hypertext";
            this.menuItem_Vlozit_Hypertext.Text = "Hypertextový odkaz...";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // menuItem_Vlozit_Formular_OdesilaciNaMail
            // 
            this.menuItem_Vlozit_Formular_OdesilaciNaMail.Name = "menuItem_Vlozit_Formular_OdesilaciNaMail";
            this.menuItem_Vlozit_Formular_OdesilaciNaMail.Text = "Formulář odesílací na mail";
            // 
            // menuItem_Vlozit_GaleriiObrazku
            // 
            this.menuItem_Vlozit_GaleriiObrazku.Name = "menuItem_Vlozit_GaleriiObrazku";
            this.menuItem_Vlozit_GaleriiObrazku.Text = "Galerii obrázků";
            // 
            // menuItem_Vlozit_TextovePole
            // 
            this.menuItem_Vlozit_TextovePole.Name = "menuItem_Vlozit_TextovePole";
            this.menuItem_Vlozit_TextovePole.Text = "Textové pole";
            // 
            // menuItem_Vlozit_VodorovnouCaru
            // 
            this.menuItem_Vlozit_VodorovnouCaru.Name = "menuItem_Vlozit_VodorovnouCaru";
            this.menuItem_Vlozit_VodorovnouCaru.Text = "Vodorovnou čáru";
            // 
            // menuItem_Vlozit_Form_Form
            // 
            this.menuItem_Vlozit_Form_Form.Name = "menuItem_Vlozit_Form_Form";
            this.menuItem_Vlozit_Form_Form.Text = "Formulář";
            // 
            // menuItem_Vlozit_Form_Text
            // 
            this.menuItem_Vlozit_Form_Text.Name = "menuItem_Vlozit_Form_Text";
            this.menuItem_Vlozit_Form_Text.Text = "Textové pole";
            // 
            // menuItem_Vlozit_Form_CheckBox
            // 
            this.menuItem_Vlozit_Form_CheckBox.Name = "menuItem_Vlozit_Form_CheckBox";
            this.menuItem_Vlozit_Form_CheckBox.Text = "Zaškrtávací pole";
            // 
            // menuItem_Vlozit_Form_Radio
            // 
            this.menuItem_Vlozit_Form_Radio.Name = "menuItem_Vlozit_Form_Radio";
            this.menuItem_Vlozit_Form_Radio.Text = "Přepínač";
            // 
            // menuItem_Vlozit_Form_Button_Submit
            // 
            this.menuItem_Vlozit_Form_Button_Submit.Name = "menuItem_Vlozit_Form_Button_Submit";
            this.menuItem_Vlozit_Form_Button_Submit.Text = "Tlačítko odeslat";
            // 
            // menuItem_Vlozit_Form_Button_Reset
            // 
            this.menuItem_Vlozit_Form_Button_Reset.Name = "menuItem_Vlozit_Form_Button_Reset";
            this.menuItem_Vlozit_Form_Button_Reset.Text = "Tlačítko vymazat";
            // 
            // menuItem_Vlozit_Form_Button_Button
            // 
            this.menuItem_Vlozit_Form_Button_Button.Name = "menuItem_Vlozit_Form_Button_Button";
            this.menuItem_Vlozit_Form_Button_Button.Text = "Tlačítko";
            // 
            // menuItem_Vlozit_Form_Button_Image
            // 
            this.menuItem_Vlozit_Form_Button_Image.Name = "menuItem_Vlozit_Form_Button_Image";
            this.menuItem_Vlozit_Form_Button_Image.Text = "Obrázkové tlačítko";
            // 
            // menuItem_Vlozit_Form_Select
            // 
            this.menuItem_Vlozit_Form_Select.Name = "menuItem_Vlozit_Form_Select";
            this.menuItem_Vlozit_Form_Select.Text = "Rozbalovací seznam";
            // 
            // menuItem_Vlozit_Form_TextArea
            // 
            this.menuItem_Vlozit_Form_TextArea.Name = "menuItem_Vlozit_Form_TextArea";
            this.menuItem_Vlozit_Form_TextArea.Text = "Víceřádkové textové pole";
            // 
            // menuItem_Formular
            // 
            this.menuItem_Formular.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Vlozit_Form_Form,
            this.menuItem_Vlozit_Form_Text,
            this.menuItem_Vlozit_Form_CheckBox,
            this.menuItem_Vlozit_Form_Radio,
            this.menuItem_Vlozit_Form_Button_Submit,
            this.menuItem_Vlozit_Form_Button_Reset,
            this.menuItem_Vlozit_Form_Button_Button,
            this.menuItem_Vlozit_Form_Button_Image,
            this.menuItem_Vlozit_Form_Select,
            this.menuItem_Vlozit_Form_TextArea});
            this.menuItem_Formular.Name = "menuItem_Formular";
            this.menuItem_Formular.Text = "Prvky formuláře";
            // 
            // menuItem_Vlozit
            // 
            this.menuItem_Vlozit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Vlozit_Obrazek,
            this.menuItem_Vlozit_Tabulku,
            this.menuItem_Vlozit_Hypertext,
            this.toolStripSeparator5,
            this.menuItem_Vlozit_Formular_OdesilaciNaMail,
            this.menuItem_Vlozit_GaleriiObrazku,
            this.menuItem_Vlozit_TextovePole,
            this.menuItem_Vlozit_VodorovnouCaru,
            this.menuItem_Formular});
            this.menuItem_Vlozit.Name = "menuItem_Vlozit";
            this.menuItem_Vlozit.Text = "Vložit";
            // 
            // menuItem_Tabulka_Vlozit_Tabulku
            // 
            this.menuItem_Tabulka_Vlozit_Tabulku.Name = "menuItem_Tabulka_Vlozit_Tabulku";
            this.menuItem_Tabulka_Vlozit_Tabulku.Text = "Vložit tabulku...";
            // 
            // menu_Tabulka_Vlozit_RadkyNad
            // 
            this.menu_Tabulka_Vlozit_RadkyNad.Name = "menu_Tabulka_Vlozit_RadkyNad";
            this.menu_Tabulka_Vlozit_RadkyNad.Text = "Vložit řádky nad";
            // 
            // menu_Tabulka_Vlozit_RadkyPod
            // 
            this.menu_Tabulka_Vlozit_RadkyPod.Name = "menu_Tabulka_Vlozit_RadkyPod";
            this.menu_Tabulka_Vlozit_RadkyPod.Text = "Vložit řádky pod";
            // 
            // menuItem_Tabulka_Vlozit_SloupceNalevo
            // 
            this.menuItem_Tabulka_Vlozit_SloupceNalevo.Name = "menuItem_Tabulka_Vlozit_SloupceNalevo";
            this.menuItem_Tabulka_Vlozit_SloupceNalevo.Text = "Vložit sloupce nalevo";
            // 
            // menuItem_Tabulka_Vlozit_SloupceNapravo
            // 
            this.menuItem_Tabulka_Vlozit_SloupceNapravo.Name = "menuItem_Tabulka_Vlozit_SloupceNapravo";
            this.menuItem_Tabulka_Vlozit_SloupceNapravo.Text = "Vložit sloupce napravo";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // menuItem_FinancniPrehled
            // 
            this.menuItem_FinancniPrehled.Name = "menuItem_FinancniPrehled";
            this.menuItem_FinancniPrehled.Text = "Finanční přehled";
            // 
            // menuItem_StavyObjednavek
            // 
            this.menuItem_StavyObjednavek.Name = "menuItem_StavyObjednavek";
            this.menuItem_StavyObjednavek.Text = "Stavy objednávek";
            // 
            // menuItem_SlevoveSkupiny
            // 
            this.menuItem_SlevoveSkupiny.Name = "menuItem_SlevoveSkupiny";
            this.menuItem_SlevoveSkupiny.Text = "Slevové skupiny";
            // 
            // menuItem_Tabulka
            // 
            this.menuItem_Tabulka.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Tabulka_Vlozit_Tabulku,
            this.menu_Tabulka_Vlozit_RadkyNad,
            this.menu_Tabulka_Vlozit_RadkyPod,
            this.menuItem_Tabulka_Vlozit_SloupceNalevo,
            this.menuItem_Tabulka_Vlozit_SloupceNapravo,
            this.toolStripSeparator6,
            this.menuItem_FinancniPrehled,
            this.menuItem_StavyObjednavek,
            this.menuItem_SlevoveSkupiny});
            this.menuItem_Tabulka.Name = "menuItem_Tabulka";
            this.menuItem_Tabulka.Text = "Tabulka";
            // 
            // menuItem_SeznamKategorii
            // 
            this.menuItem_SeznamKategorii.Name = "menuItem_SeznamKategorii";
            this.menuItem_SeznamKategorii.Text = "Kategorie";
            // 
            // menuItem_KategorieX
            // 
            this.menuItem_KategorieX.Name = "menuItem_KategorieX";
            this.menuItem_KategorieX.Text = "Kategorie (strom)";
            // 
            // menuItem_Produkty
            // 
            this.menuItem_Produkty.Name = "menuItem_Produkty";
            this.menuItem_Produkty.Text = "Produkty";
            // 
            // menuItem_Vyrobci
            // 
            this.menuItem_Vyrobci.Name = "menuItem_Vyrobci";
            this.menuItem_Vyrobci.Text = "Výrobci";
            // 
            // menuItem_TypyProduktu
            // 
            this.menuItem_TypyProduktu.Name = "menuItem_TypyProduktu";
            this.menuItem_TypyProduktu.Text = "Typy produktů";
            // 
            // menuItem_VlastnostiProduktu
            // 
            this.menuItem_VlastnostiProduktu.Name = "menuItem_VlastnostiProduktu";
            this.menuItem_VlastnostiProduktu.Text = "Vlastnosti produktů";
            // 
            // menuItem_KurzyMen
            // 
            this.menuItem_KurzyMen.Name = "menuItem_KurzyMen";
            this.menuItem_KurzyMen.Text = "Kurzy měn";
            // 
            // menuItem_SkupinyDoplnku
            // 
            this.menuItem_SkupinyDoplnku.Name = "menuItem_SkupinyDoplnku";
            this.menuItem_SkupinyDoplnku.Text = "Skupiny doplňků";
            // 
            // menuItem_DoplnkoveSluzby
            // 
            this.menuItem_DoplnkoveSluzby.Name = "menuItem_DoplnkoveSluzby";
            this.menuItem_DoplnkoveSluzby.Text = "Doplňkové služby";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // menuItem_Produkt
            // 
            this.menuItem_Produkt.Name = "menuItem_Produkt";
            this.menuItem_Produkt.Text = "Upravit produkt";
            // 
            // menuItem_VytvoritKopiiProduktu
            // 
            this.menuItem_VytvoritKopiiProduktu.Name = "menuItem_VytvoritKopiiProduktu";
            this.menuItem_VytvoritKopiiProduktu.Text = "Vytvořit kopii produktu";
            // 
            // menuItem_SmazatProdukt
            // 
            this.menuItem_SmazatProdukt.Name = "menuItem_SmazatProdukt";
            this.menuItem_SmazatProdukt.Text = "Smazat produkt";
            // 
            // menuItem_FceKategorieClick
            // 
            this.menuItem_FceKategorieClick.Name = "menuItem_FceKategorieClick";
            this.menuItem_FceKategorieClick.Text = "Upravit kategorii";
            // 
            // menuItem_AktualniProdukt
            // 
            this.menuItem_AktualniProdukt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Produkt,
            this.menuItem_VytvoritKopiiProduktu,
            this.menuItem_SmazatProdukt,
            this.menuItem_FceKategorieClick});
            this.menuItem_AktualniProdukt.Name = "menuItem_AktualniProdukt";
            this.menuItem_AktualniProdukt.Text = "Aktuální produkt";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // menuItem_Zakaznici
            // 
            this.menuItem_Zakaznici.Name = "menuItem_Zakaznici";
            this.menuItem_Zakaznici.Text = "Zákazníci";
            // 
            // menuItem_Zakaznici_ZákaznickeSkupiny
            // 
            this.menuItem_Zakaznici_ZákaznickeSkupiny.Name = "menuItem_Zakaznici_ZákaznickeSkupiny";
            this.menuItem_Zakaznici_ZákaznickeSkupiny.Text = "Zákaznické skupiny";
            // 
            // menuItem_Zakaznici_CenoveSkupinyZakazniku
            // 
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku.Name = "menuItem_Zakaznici_CenoveSkupinyZakazniku";
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku.Text = "Cenové skupiny zákazníků";
            // 
            // menuItem_Katalog_Zakaznici
            // 
            this.menuItem_Katalog_Zakaznici.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Zakaznici,
            this.menuItem_Zakaznici_ZákaznickeSkupiny,
            this.menuItem_Zakaznici_CenoveSkupinyZakazniku});
            this.menuItem_Katalog_Zakaznici.Name = "menuItem_Katalog_Zakaznici";
            this.menuItem_Katalog_Zakaznici.Text = "Zákazníci";
            // 
            // menuItem_SMS_Zakaznici
            // 
            this.menuItem_SMS_Zakaznici.Name = "menuItem_SMS_Zakaznici";
            this.menuItem_SMS_Zakaznici.Text = "Zákazníci";
            // 
            // menuItem_SMS_Okruhy
            // 
            this.menuItem_SMS_Okruhy.Name = "menuItem_SMS_Okruhy";
            this.menuItem_SMS_Okruhy.Text = "Okruhy";
            // 
            // menuItem_SMS_Odeslane
            // 
            this.menuItem_SMS_Odeslane.Name = "menuItem_SMS_Odeslane";
            this.menuItem_SMS_Odeslane.Text = "Odeslané zprávy";
            // 
            // menuItem_SMS_Nastaveni
            // 
            this.menuItem_SMS_Nastaveni.Name = "menuItem_SMS_Nastaveni";
            this.menuItem_SMS_Nastaveni.Text = "Nastavení";
            // 
            // menuItem_SMS_Odeslat
            // 
            this.menuItem_SMS_Odeslat.Name = "menuItem_SMS_Odeslat";
            this.menuItem_SMS_Odeslat.Text = "Odeslat SMS";
            // 
            // menuItem_SMS
            // 
            this.menuItem_SMS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SMS_Zakaznici,
            this.menuItem_SMS_Okruhy,
            this.menuItem_SMS_Odeslane,
            this.menuItem_SMS_Nastaveni,
            this.menuItem_SMS_Odeslat});
            this.menuItem_SMS.Name = "menuItem_SMS";
            this.menuItem_SMS.Text = "SMS";
            // 
            // menuItem_Objednavky_SeznamObjednavek
            // 
            this.menuItem_Objednavky_SeznamObjednavek.Name = "menuItem_Objednavky_SeznamObjednavek";
            this.menuItem_Objednavky_SeznamObjednavek.Text = "Seznam objednávek";
            // 
            // menuItem_Objednavky_SeznamFaktur
            // 
            this.menuItem_Objednavky_SeznamFaktur.Name = "menuItem_Objednavky_SeznamFaktur";
            this.menuItem_Objednavky_SeznamFaktur.Text = "Seznam faktur";
            // 
            // menuItem_Objednavky_TypyPlateb
            // 
            this.menuItem_Objednavky_TypyPlateb.Name = "menuItem_Objednavky_TypyPlateb";
            this.menuItem_Objednavky_TypyPlateb.Text = "Typy plateb";
            // 
            // menuItem_Objednavky_TypyDopravy
            // 
            this.menuItem_Objednavky_TypyDopravy.Name = "menuItem_Objednavky_TypyDopravy";
            this.menuItem_Objednavky_TypyDopravy.Text = "Typy dopravy";
            // 
            // menuItem_Objednavky_NastaveníObjednávek
            // 
            this.menuItem_Objednavky_NastaveníObjednávek.Name = "menuItem_Objednavky_NastaveníObjednávek";
            this.menuItem_Objednavky_NastaveníObjednávek.Text = "Nastavení objednávek";
            // 
            // menuItem_Objednavky
            // 
            this.menuItem_Objednavky.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Objednavky_SeznamObjednavek,
            this.menuItem_Objednavky_SeznamFaktur,
            this.menuItem_Objednavky_TypyPlateb,
            this.menuItem_Objednavky_TypyDopravy,
            this.menuItem_Objednavky_NastaveníObjednávek});
            this.menuItem_Objednavky.Name = "menuItem_Objednavky";
            this.menuItem_Objednavky.Text = "Objednávky";
            // 
            // menuItem_Katalog
            // 
            this.menuItem_Katalog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SeznamKategorii,
            this.menuItem_KategorieX,
            this.menuItem_Produkty,
            this.menuItem_Vyrobci,
            this.menuItem_TypyProduktu,
            this.menuItem_VlastnostiProduktu,
            this.menuItem_KurzyMen,
            this.menuItem_SkupinyDoplnku,
            this.menuItem_DoplnkoveSluzby,
            this.toolStripSeparator7,
            this.menuItem_AktualniProdukt,
            this.toolStripSeparator8,
            this.menuItem_Katalog_Zakaznici,
            this.menuItem_SMS,
            this.menuItem_Objednavky});
            this.menuItem_Katalog.Name = "menuItem_Katalog";
            this.menuItem_Katalog.Text = "Katalog produktů";
            // 
            // menuItem_Nastaveni_EditovatelneSekce
            // 
            this.menuItem_Nastaveni_EditovatelneSekce.Name = "menuItem_Nastaveni_EditovatelneSekce";
            this.menuItem_Nastaveni_EditovatelneSekce.Text = "Editovatelné sekce";
            // 
            // menuItem_Nastaveni_PresmerovaniURL
            // 
            this.menuItem_Nastaveni_PresmerovaniURL.Name = "menuItem_Nastaveni_PresmerovaniURL";
            this.menuItem_Nastaveni_PresmerovaniURL.Text = "Přesměrování URL";
            // 
            // menuItem_Nastaveni_Uzivatele
            // 
            this.menuItem_Nastaveni_Uzivatele.Name = "menuItem_Nastaveni_Uzivatele";
            this.menuItem_Nastaveni_Uzivatele.Text = "Uživatelé";
            // 
            // menuItem_Nastaveni_UzivatelskeSkupiny
            // 
            this.menuItem_Nastaveni_UzivatelskeSkupiny.Name = "menuItem_Nastaveni_UzivatelskeSkupiny";
            this.menuItem_Nastaveni_UzivatelskeSkupiny.Text = "Uživatelské skupiny";
            // 
            // menuItem_Nastaveni_FyzikalniVeliciny
            // 
            this.menuItem_Nastaveni_FyzikalniVeliciny.Name = "menuItem_Nastaveni_FyzikalniVeliciny";
            this.menuItem_Nastaveni_FyzikalniVeliciny.Text = "Fyzikální veličiny";
            // 
            // menuItem_Nastaveni_Jednotky
            // 
            this.menuItem_Nastaveni_Jednotky.Name = "menuItem_Nastaveni_Jednotky";
            this.menuItem_Nastaveni_Jednotky.Text = "Jednotky";
            // 
            // menuItem_Nastaveni_Sablony
            // 
            this.menuItem_Nastaveni_Sablony.Name = "menuItem_Nastaveni_Sablony";
            this.menuItem_Nastaveni_Sablony.Text = "Šablony";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // menuItem_Nastaveni_NastaveniEshopu
            // 
            this.menuItem_Nastaveni_NastaveniEshopu.Name = "menuItem_Nastaveni_NastaveniEshopu";
            this.menuItem_Nastaveni_NastaveniEshopu.Text = "Nastavení e-shopu";
            // 
            // menuItem_Nastaveni_NastaveniEshopOrder
            // 
            this.menuItem_Nastaveni_NastaveniEshopOrder.Name = "menuItem_Nastaveni_NastaveniEshopOrder";
            this.menuItem_Nastaveni_NastaveniEshopOrder.Text = "Nastavení objednávek e-shopu";
            // 
            // menuItem_Nastaveni_NastaveniZakaznickyAdmin
            // 
            this.menuItem_Nastaveni_NastaveniZakaznickyAdmin.Name = "menuItem_Nastaveni_NastaveniZakaznickyAdmin";
            this.menuItem_Nastaveni_NastaveniZakaznickyAdmin.Text = "Nastavení zákaznického přihlášení";
            // 
            // menuItem_Nastaveni_NastaveniGPWebpay
            // 
            this.menuItem_Nastaveni_NastaveniGPWebpay.Name = "menuItem_Nastaveni_NastaveniGPWebpay";
            this.menuItem_Nastaveni_NastaveniGPWebpay.Text = "Nastavení GP webpay";
            // 
            // menuItem_Nastaveni_Moduly
            // 
            this.menuItem_Nastaveni_Moduly.Name = "menuItem_Nastaveni_Moduly";
            this.menuItem_Nastaveni_Moduly.Text = "Moduly";
            // 
            // menuItem_Nastaveni_MěnyAKurzy
            // 
            this.menuItem_Nastaveni_MěnyAKurzy.Name = "menuItem_Nastaveni_MěnyAKurzy";
            this.menuItem_Nastaveni_MěnyAKurzy.Text = "Měny a kurzy";
            // 
            // menuItem_Nastaveni_SmtpUcty
            // 
            this.menuItem_Nastaveni_SmtpUcty.Name = "menuItem_Nastaveni_SmtpUcty";
            this.menuItem_Nastaveni_SmtpUcty.Text = "SMTP účty";
            // 
            // menuItem_Nastaveni_TestovacíRežim
            // 
            this.menuItem_Nastaveni_TestovacíRežim.Name = "menuItem_Nastaveni_TestovacíRežim";
            this.menuItem_Nastaveni_TestovacíRežim.Text = "Testovací režim";
            // 
            // menuItem_Nastaveni_Formuláře
            // 
            this.menuItem_Nastaveni_Formuláře.Name = "menuItem_Nastaveni_Formuláře";
            this.menuItem_Nastaveni_Formuláře.Text = "Formuláře";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // menuItem_Nastaveni_Jazyky
            // 
            this.menuItem_Nastaveni_Jazyky.Name = "menuItem_Nastaveni_Jazyky";
            this.menuItem_Nastaveni_Jazyky.Text = "Jazyky";
            // 
            // menuItem_Nastaveni_PoužitéJazyky
            // 
            this.menuItem_Nastaveni_PoužitéJazyky.Name = "menuItem_Nastaveni_PoužitéJazyky";
            this.menuItem_Nastaveni_PoužitéJazyky.Text = "Použité jazyky";
            // 
            // menuItem_Nastaveni_UsedCountries
            // 
            this.menuItem_Nastaveni_UsedCountries.Name = "menuItem_Nastaveni_UsedCountries";
            this.menuItem_Nastaveni_UsedCountries.Text = "Použité státy";
            // 
            // menuItem_Nastaveni_Staty
            // 
            this.menuItem_Nastaveni_Staty.Name = "menuItem_Nastaveni_Staty";
            this.menuItem_Nastaveni_Staty.Text = "Státy";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // menuItem_Nastaveni_StahnoutObrazky
            // 
            this.menuItem_Nastaveni_StahnoutObrazky.Name = "menuItem_Nastaveni_StahnoutObrazky";
            this.menuItem_Nastaveni_StahnoutObrazky.Text = "Stáhnout obrázky";
            // 
            // menuItem_Web_Recenze
            // 
            this.menuItem_Web_Recenze.Name = "menuItem_Web_Recenze";
            this.menuItem_Web_Recenze.Text = "Recenze";
            // 
            // menuItem_Nastaveni
            // 
            this.menuItem_Nastaveni.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Nastaveni_EditovatelneSekce,
            this.menuItem_Nastaveni_PresmerovaniURL,
            this.menuItem_Nastaveni_Uzivatele,
            this.menuItem_Nastaveni_UzivatelskeSkupiny,
            this.menuItem_Nastaveni_FyzikalniVeliciny,
            this.menuItem_Nastaveni_Jednotky,
            this.menuItem_Nastaveni_Sablony,
            this.toolStripSeparator9,
            this.menuItem_Nastaveni_NastaveniEshopu,
            this.menuItem_Nastaveni_NastaveniEshopOrder,
            this.menuItem_Nastaveni_NastaveniZakaznickyAdmin,
            this.menuItem_Nastaveni_NastaveniGPWebpay,
            this.menuItem_Nastaveni_Moduly,
            this.menuItem_Nastaveni_MěnyAKurzy,
            this.menuItem_Nastaveni_SmtpUcty,
            this.menuItem_Nastaveni_TestovacíRežim,
            this.menuItem_Nastaveni_Formuláře,
            this.toolStripSeparator10,
            this.menuItem_Nastaveni_Jazyky,
            this.menuItem_Nastaveni_PoužitéJazyky,
            this.menuItem_Nastaveni_UsedCountries,
            this.menuItem_Nastaveni_Staty,
            this.toolStripSeparator11,
            this.menuItem_Nastaveni_StahnoutObrazky,
            this.menuItem_Web_Recenze});
            this.menuItem_Nastaveni.Name = "menuItem_Nastaveni";
            this.menuItem_Nastaveni.Text = "Nastavení";
            // 
            // menuItem_ProdejniJednotky
            // 
            this.menuItem_ProdejniJednotky.Name = "menuItem_ProdejniJednotky";
            this.menuItem_ProdejniJednotky.Text = "Prodejní jednotky";
            // 
            // menuItem_Prodej
            // 
            this.menuItem_Prodej.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ProdejniJednotky});
            this.menuItem_Prodej.Name = "menuItem_Prodej";
            this.menuItem_Prodej.Text = "Prodej";
            // 
            // menuItem_Restaurace_Menu
            // 
            this.menuItem_Restaurace_Menu.Name = "menuItem_Restaurace_Menu";
            this.menuItem_Restaurace_Menu.Text = "Menu";
            // 
            // menuItem_Restaurace_Jidla
            // 
            this.menuItem_Restaurace_Jidla.Name = "menuItem_Restaurace_Jidla";
            this.menuItem_Restaurace_Jidla.Text = "Jídla";
            // 
            // menuItem_Restaurace_TypyJídel
            // 
            this.menuItem_Restaurace_TypyJídel.Name = "menuItem_Restaurace_TypyJídel";
            this.menuItem_Restaurace_TypyJídel.Text = "Typy jídel";
            // 
            // menuItem_Restaurace_JidelniListky
            // 
            this.menuItem_Restaurace_JidelniListky.Name = "menuItem_Restaurace_JidelniListky";
            this.menuItem_Restaurace_JidelniListky.Text = "Jídelní lístky";
            // 
            // menuItem_Restaurace
            // 
            this.menuItem_Restaurace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Restaurace_Menu,
            this.menuItem_Restaurace_Jidla,
            this.menuItem_Restaurace_TypyJídel,
            this.menuItem_Restaurace_JidelniListky});
            this.menuItem_Restaurace.Name = "menuItem_Restaurace";
            this.menuItem_Restaurace.Text = "Restaurace";
            // 
            // menuItem_CK_Zajezdy
            // 
            this.menuItem_CK_Zajezdy.Name = "menuItem_CK_Zajezdy";
            this.menuItem_CK_Zajezdy.Text = "Zájezdy";
            // 
            // menuItem_CK_Rezervace
            // 
            this.menuItem_CK_Rezervace.Name = "menuItem_CK_Rezervace";
            this.menuItem_CK_Rezervace.Text = "Rezervace";
            // 
            // menuItem_CK_Objednatele
            // 
            this.menuItem_CK_Objednatele.Name = "menuItem_CK_Objednatele";
            this.menuItem_CK_Objednatele.Text = "Objednatelé";
            // 
            // menuItem_CK_Cestujici
            // 
            this.menuItem_CK_Cestujici.Name = "menuItem_CK_Cestujici";
            this.menuItem_CK_Cestujici.Text = "Cestující";
            // 
            // menuItem_CK_Faktury
            // 
            this.menuItem_CK_Faktury.Name = "menuItem_CK_Faktury";
            this.menuItem_CK_Faktury.Text = "Faktury";
            // 
            // menuItem_CK_Platby
            // 
            this.menuItem_CK_Platby.Name = "menuItem_CK_Platby";
            this.menuItem_CK_Platby.Text = "Platby";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // menuItem_CK_Zeme
            // 
            this.menuItem_CK_Zeme.Name = "menuItem_CK_Zeme";
            this.menuItem_CK_Zeme.Text = "Země";
            // 
            // menuItem_CK_Oblasti
            // 
            this.menuItem_CK_Oblasti.Name = "menuItem_CK_Oblasti";
            this.menuItem_CK_Oblasti.Text = "Oblasti";
            // 
            // menuItem_CK_Strediska
            // 
            this.menuItem_CK_Strediska.Name = "menuItem_CK_Strediska";
            this.menuItem_CK_Strediska.Text = "Střediska";
            // 
            // menuItem_CK_Hotely
            // 
            this.menuItem_CK_Hotely.Name = "menuItem_CK_Hotely";
            this.menuItem_CK_Hotely.Text = "Hotely";
            // 
            // menuItem_CK_KategorieHotelu
            // 
            this.menuItem_CK_KategorieHotelu.Name = "menuItem_CK_KategorieHotelu";
            this.menuItem_CK_KategorieHotelu.Text = "Kategorie hotelů";
            // 
            // menuItem_CK_TypyPokoju
            // 
            this.menuItem_CK_TypyPokoju.Name = "menuItem_CK_TypyPokoju";
            this.menuItem_CK_TypyPokoju.Text = "Typy pokojů";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // menuItem_CK_Dealeri
            // 
            this.menuItem_CK_Dealeri.Name = "menuItem_CK_Dealeri";
            this.menuItem_CK_Dealeri.Text = "Dealeři";
            // 
            // menuItem_CK_Partneri
            // 
            this.menuItem_CK_Partneri.Name = "menuItem_CK_Partneri";
            this.menuItem_CK_Partneri.Text = "Partneři";
            // 
            // menuItem_CK_Dopravci
            // 
            this.menuItem_CK_Dopravci.Name = "menuItem_CK_Dopravci";
            this.menuItem_CK_Dopravci.Text = "Dopravci";
            // 
            // menuItem_CK_TypyPojisteni
            // 
            this.menuItem_CK_TypyPojisteni.Name = "menuItem_CK_TypyPojisteni";
            this.menuItem_CK_TypyPojisteni.Text = "Typy pojištění";
            // 
            // menuItem_CK_RadyFaktur
            // 
            this.menuItem_CK_RadyFaktur.Name = "menuItem_CK_RadyFaktur";
            this.menuItem_CK_RadyFaktur.Text = "Řady faktur";
            // 
            // menuItem_CK_Ostatni
            // 
            this.menuItem_CK_Ostatni.Name = "menuItem_CK_Ostatni";
            this.menuItem_CK_Ostatni.Text = "Ostatní nastavení";
            // 
            // menuItem_CK
            // 
            this.menuItem_CK.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_CK_Zajezdy,
            this.menuItem_CK_Rezervace,
            this.menuItem_CK_Objednatele,
            this.menuItem_CK_Cestujici,
            this.menuItem_CK_Faktury,
            this.menuItem_CK_Platby,
            this.toolStripSeparator12,
            this.menuItem_CK_Zeme,
            this.menuItem_CK_Oblasti,
            this.menuItem_CK_Strediska,
            this.menuItem_CK_Hotely,
            this.menuItem_CK_KategorieHotelu,
            this.menuItem_CK_TypyPokoju,
            this.toolStripSeparator13,
            this.menuItem_CK_Dealeri,
            this.menuItem_CK_Partneri,
            this.menuItem_CK_Dopravci,
            this.menuItem_CK_TypyPojisteni,
            this.menuItem_CK_RadyFaktur,
            this.menuItem_CK_Ostatni});
            this.menuItem_CK.Name = "menuItem_CK";
            this.menuItem_CK.Text = "Cestovní kancelář";
            // 
            // menuItem_GoogleMerchant
            // 
            this.menuItem_GoogleMerchant.Name = "menuItem_GoogleMerchant";
            this.menuItem_GoogleMerchant.Text = "Google Merchant";
            // 
            // menuItem_Heureka
            // 
            this.menuItem_Heureka.Name = "menuItem_Heureka";
            this.menuItem_Heureka.Text = "Heureka";
            // 
            // menuItem_AutomatickeRozesilani
            // 
            this.menuItem_AutomatickeRozesilani.Name = "menuItem_AutomatickeRozesilani";
            this.menuItem_AutomatickeRozesilani.Text = "Automatické rozesílání";
            // 
            // menuItem_DarkovePoukazy
            // 
            this.menuItem_DarkovePoukazy.Name = "menuItem_DarkovePoukazy";
            this.menuItem_DarkovePoukazy.Text = "Dárkové poukazy";
            // 
            // menuItem_FakturacniRady
            // 
            this.menuItem_FakturacniRady.Name = "menuItem_FakturacniRady";
            this.menuItem_FakturacniRady.Text = "Fakturační řady";
            // 
            // menuItem_Faktury
            // 
            this.menuItem_Faktury.Name = "menuItem_Faktury";
            this.menuItem_Faktury.Text = "Faktury";
            // 
            // menuItem_GdprNavrhy
            // 
            this.menuItem_GdprNavrhy.Name = "menuItem_GdprNavrhy";
            this.menuItem_GdprNavrhy.Text = "GDPR návrhy";
            // 
            // menuItem_SlevoveKody
            // 
            this.menuItem_SlevoveKody.Name = "menuItem_SlevoveKody";
            this.menuItem_SlevoveKody.Text = "Slevové kódy";
            // 
            // menuItem_Reklama
            // 
            this.menuItem_Reklama.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_GoogleMerchant,
            this.menuItem_Heureka,
            this.menuItem_AutomatickeRozesilani,
            this.menuItem_DarkovePoukazy,
            this.menuItem_FakturacniRady,
            this.menuItem_Faktury,
            this.menuItem_GdprNavrhy,
            this.menuItem_SlevoveKody});
            this.menuItem_Reklama.Name = "menuItem_Reklama";
            this.menuItem_Reklama.Text = "Reklama";
            // 
            // menuItem_Hotel_Pokoje
            // 
            this.menuItem_Hotel_Pokoje.Name = "menuItem_Hotel_Pokoje";
            this.menuItem_Hotel_Pokoje.Text = "Pokoje";
            // 
            // menuItem_Hotel_ObsazeniPokoju
            // 
            this.menuItem_Hotel_ObsazeniPokoju.Name = "menuItem_Hotel_ObsazeniPokoju";
            this.menuItem_Hotel_ObsazeniPokoju.Text = "Obsazení pokojů";
            // 
            // menuItem_Hotel_Nastaveni_TypyPokoju
            // 
            this.menuItem_Hotel_Nastaveni_TypyPokoju.Name = "menuItem_Hotel_Nastaveni_TypyPokoju";
            this.menuItem_Hotel_Nastaveni_TypyPokoju.Text = "Typy pokojů";
            // 
            // menuItem_Hotel_Nastaveni_VlastnostiPokoju
            // 
            this.menuItem_Hotel_Nastaveni_VlastnostiPokoju.Name = "menuItem_Hotel_Nastaveni_VlastnostiPokoju";
            this.menuItem_Hotel_Nastaveni_VlastnostiPokoju.Text = "Vlastnosti pokojů";
            // 
            // menuItem_Hotel_Nastaveni_HlavniNastaveni
            // 
            this.menuItem_Hotel_Nastaveni_HlavniNastaveni.Name = "menuItem_Hotel_Nastaveni_HlavniNastaveni";
            this.menuItem_Hotel_Nastaveni_HlavniNastaveni.Text = "Hlavní nastavení";
            // 
            // menuItem_Hotel_Nastaveni
            // 
            this.menuItem_Hotel_Nastaveni.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Hotel_Nastaveni_TypyPokoju,
            this.menuItem_Hotel_Nastaveni_VlastnostiPokoju,
            this.menuItem_Hotel_Nastaveni_HlavniNastaveni});
            this.menuItem_Hotel_Nastaveni.Name = "menuItem_Hotel_Nastaveni";
            this.menuItem_Hotel_Nastaveni.Text = "Nastavení";
            // 
            // menuItem_Hotel
            // 
            this.menuItem_Hotel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Hotel_Pokoje,
            this.menuItem_Hotel_ObsazeniPokoju,
            this.menuItem_Hotel_Nastaveni});
            this.menuItem_Hotel.Name = "menuItem_Hotel";
            this.menuItem_Hotel.Text = "Hotel";
            // 
            // menuItem_Language
            // 
            this.menuItem_Language.Name = "menuItem_Language";
            this.menuItem_Language.Text = "Jazyk";
            // 
            // toolbox_Prohlizec_Explorer
            // 
            this.toolbox_Prohlizec_Explorer.Name = "toolbox_Prohlizec_Explorer";
            this.toolbox_Prohlizec_Explorer.Text = "Internet Explorer";
            // 
            // toolbox_Prohlizec_Firefox
            // 
            this.toolbox_Prohlizec_Firefox.Name = "toolbox_Prohlizec_Firefox";
            this.toolbox_Prohlizec_Firefox.Text = "Firefox";
            // 
            // toolbox_Prohlizec_Chrome
            // 
            this.toolbox_Prohlizec_Chrome.Name = "toolbox_Prohlizec_Chrome";
            this.toolbox_Prohlizec_Chrome.Text = "Chrome";
            // 
            // toolbox_Prohlizec_MSEdge
            // 
            this.toolbox_Prohlizec_MSEdge.Name = "toolbox_Prohlizec_MSEdge";
            this.toolbox_Prohlizec_MSEdge.Text = "Microsoft Edge";
            // 
            // toolbox_Ulozit
            // 
            this.toolbox_Ulozit.Name = "toolbox_Ulozit";
            this.toolbox_Ulozit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Ulozit.Text = "Uložit";
            // 
            // toolbox_Undo
            // 
            this.toolbox_Undo.Name = "toolbox_Undo";
            this.toolbox_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Undo.Text = "Zpět";
            this.toolbox_Undo.Enabled = false;
            // 
            // toolbox_Redo
            // 
            this.toolbox_Redo.Name = "toolbox_Redo";
            this.toolbox_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Redo.Text = "Znovu";
            this.toolbox_Redo.Enabled = false;
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolbox_Home
            // 
            this.toolbox_Home.Name = "toolbox_Home";
            this.toolbox_Home.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Home.Text = "Úvodní strana";
            // 
            // toolbox_Zpet
            // 
            this.toolbox_Zpet.Name = "toolbox_Zpet";
            this.toolbox_Zpet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Zpet.Text = "Jít zpět";
            // 
            // toolbox_Vpred
            // 
            this.toolbox_Vpred.Name = "toolbox_Vpred";
            this.toolbox_Vpred.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Vpred.Text = "Jít vpřed";
            // 
            // toolbox_Obnovit
            // 
            this.toolbox_Obnovit.Name = "toolbox_Obnovit";
            this.toolbox_Obnovit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Obnovit.Text = "Obnovit";
            // 
            // toolbox_Prohlizec
            // 
            this.toolbox_Prohlizec.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbox_Prohlizec_Explorer,
            this.toolbox_Prohlizec_Firefox,
            this.toolbox_Prohlizec_Chrome,
            this.toolbox_Prohlizec_MSEdge});
            this.toolbox_Prohlizec.Name = "toolbox_Prohlizec";
            this.toolbox_Prohlizec.Text = "Ukázat v prohlížeči";
            // 
            // ToolStripTextBox_URL
            // 
            this.ToolStripTextBox_URL.Name = "ToolStripTextBox_URL";
            this.ToolStripTextBox_URL.AutoSize = false;
            this.ToolStripTextBox_URL.Size = new System.Drawing.Size(300, 23);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolbox_Bold
            // 
            this.toolbox_Bold.Name = "toolbox_Bold";
            this.toolbox_Bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Bold.Text = "Tučně";
            this.toolbox_Bold.CheckOnClick = true;
            // 
            // toolbox_Italic
            // 
            this.toolbox_Italic.Name = "toolbox_Italic";
            this.toolbox_Italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Italic.Text = "Kurzíva";
            // 
            // toolbox_AlignLeft
            // 
            this.toolbox_AlignLeft.Name = "toolbox_AlignLeft";
            this.toolbox_AlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_AlignLeft.Text = "Zarovnat vlevo";
            // 
            // toolbox_AlignCenter
            // 
            this.toolbox_AlignCenter.Name = "toolbox_AlignCenter";
            this.toolbox_AlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_AlignCenter.Text = "Zarovnat na střed";
            // 
            // toolbox_AlignRight
            // 
            this.toolbox_AlignRight.Name = "toolbox_AlignRight";
            this.toolbox_AlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_AlignRight.Text = "Zarovnat vpravo";
            // 
            // toolbox_AlignFull
            // 
            this.toolbox_AlignFull.Name = "toolbox_AlignFull";
            this.toolbox_AlignFull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_AlignFull.Text = "Zarovnat do bloku";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // toolbox_VlozitOdkaz
            // 
            this.toolbox_VlozitOdkaz.Name = "toolbox_VlozitOdkaz";
            this.toolbox_VlozitOdkaz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VlozitOdkaz.Text = "Vložit odkaz";
            // 
            // toolbox_VlozitObrazek
            // 
            this.toolbox_VlozitObrazek.Name = "toolbox_VlozitObrazek";
            this.toolbox_VlozitObrazek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VlozitObrazek.Text = "Vložit obrázek";
            // 
            // toolbox_VlozitTabulku
            // 
            this.toolbox_VlozitTabulku.Name = "toolbox_VlozitTabulku";
            this.toolbox_VlozitTabulku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VlozitTabulku.Text = "Vložit tabulku";
            // 
            // toolbox_VlozitPrilohu
            // 
            this.toolbox_VlozitPrilohu.Name = "toolbox_VlozitPrilohu";
            this.toolbox_VlozitPrilohu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VlozitPrilohu.Text = "Vložit přílohu";
            // 
            // toolbox_Odkaz
            // 
            this.toolbox_Odkaz.Name = "toolbox_Odkaz";
            this.toolbox_Odkaz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Odkaz.Text = "Odkaz";
            // 
            // toolbox_Obrazek
            // 
            this.toolbox_Obrazek.Name = "toolbox_Obrazek";
            this.toolbox_Obrazek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Obrazek.Text = "Obrázek";
            // 
            // toolbox_PrejitNaCil
            // 
            this.toolbox_PrejitNaCil.Name = "toolbox_PrejitNaCil";
            this.toolbox_PrejitNaCil.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_PrejitNaCil.Text = "Přejít na cíl";
            // 
            // toolbox_Stranky
            // 
            this.toolbox_Stranky.Name = "toolbox_Stranky";
            this.toolbox_Stranky.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Stranky.Text = "Stránky";
            // 
            // toolbox_Clanky
            // 
            this.toolbox_Clanky.Name = "toolbox_Clanky";
            this.toolbox_Clanky.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Clanky.Text = "Články";
            // 
            // toolbox_Url
            // 
            this.toolbox_Url.Name = "toolbox_Url";
            this.toolbox_Url.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Url.Text = "URL";
            // 
            // toolbox_Ankety
            // 
            this.toolbox_Ankety.Name = "toolbox_Ankety";
            this.toolbox_Ankety.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Ankety.Text = "Ankety";
            // 
            // toolbox_Diskuze
            // 
            this.toolbox_Diskuze.Name = "toolbox_Diskuze";
            this.toolbox_Diskuze.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Diskuze.Text = "Diskuze";
            // 
            // toolbox_Fotogalerie
            // 
            this.toolbox_Fotogalerie.Name = "toolbox_Fotogalerie";
            this.toolbox_Fotogalerie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Fotogalerie.Text = "Fotogalerie";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolbox_Produkty
            // 
            this.toolbox_Produkty.Name = "toolbox_Produkty";
            this.toolbox_Produkty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Produkty.Text = "Produkty";
            // 
            // toolbox_Kategorie
            // 
            this.toolbox_Kategorie.Name = "toolbox_Kategorie";
            this.toolbox_Kategorie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Kategorie.Text = "Kategorie";
            // 
            // toolbox_TypyProduktu
            // 
            this.toolbox_TypyProduktu.Name = "toolbox_TypyProduktu";
            this.toolbox_TypyProduktu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_TypyProduktu.Text = "Typy produktů";
            // 
            // toolbox_Vyrobci
            // 
            this.toolbox_Vyrobci.Name = "toolbox_Vyrobci";
            this.toolbox_Vyrobci.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Vyrobci.Text = "Výrobci";
            // 
            // toolbox_Objednavky
            // 
            this.toolbox_Objednavky.Name = "toolbox_Objednavky";
            this.toolbox_Objednavky.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Objednavky.Text = "Objednávky";
            // 
            // toolbox_Zakaznici
            // 
            this.toolbox_Zakaznici.Name = "toolbox_Zakaznici";
            this.toolbox_Zakaznici.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_Zakaznici.Text = "Zákazníci";
            // 
            // toolbox_SkupinyZakazniku
            // 
            this.toolbox_SkupinyZakazniku.Name = "toolbox_SkupinyZakazniku";
            this.toolbox_SkupinyZakazniku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_SkupinyZakazniku.Text = "Skupiny zákazníků";
            // 
            // toolbox_SMS
            // 
            this.toolbox_SMS.Name = "toolbox_SMS";
            this.toolbox_SMS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_SMS.Text = "SMS";
            this.toolbox_SMS.Enabled = false;
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // toolbox_CurrentURL
            // 
            this.toolbox_CurrentURL.Name = "toolbox_CurrentURL";
            this.toolbox_CurrentURL.Text = "";
            this.toolbox_CurrentURL.Enabled = false;
            // 
            // toolbox_Publikovat
            // 
            this.toolbox_Publikovat.Name = "toolbox_Publikovat";
            this.toolbox_Publikovat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolbox_Publikovat.Items.AddRange(new object[] {
            "Publikovat",
            "Nepublikovat"});
            this.toolbox_Publikovat.Enabled = false;
            // 
            // toolbox_SeznamMenu
            // 
            this.toolbox_SeznamMenu.Name = "toolbox_SeznamMenu";
            this.toolbox_SeznamMenu.Text = "Menu";
            // 
            // toolbox_CSS
            // 
            this.toolbox_CSS.Name = "toolbox_CSS";
            this.toolbox_CSS.Text = "CSS";
            this.toolbox_CSS.Enabled = false;
            // 
            // toolbox_VnejsiSablona
            // 
            this.toolbox_VnejsiSablona.Name = "toolbox_VnejsiSablona";
            this.toolbox_VnejsiSablona.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VnejsiSablona.Text = "Vnější šablona";
            // 
            // toolbox_VnitrniSablona
            // 
            this.toolbox_VnitrniSablona.Name = "toolbox_VnitrniSablona";
            this.toolbox_VnitrniSablona.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_VnitrniSablona.Text = "Vnitřní šablona";
            this.toolbox_VnitrniSablona.Enabled = false;
            // 
            // toolbox_W3C
            // 
            this.toolbox_W3C.Name = "toolbox_W3C";
            this.toolbox_W3C.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbox_W3C.Text = "W3C";
            // 
            // context_Main_VlozitBezFormatovani
            // 
            this.context_Main_VlozitBezFormatovani.Name = "context_Main_VlozitBezFormatovani";
            this.context_Main_VlozitBezFormatovani.Text = "Vložit bez formátování";
            // 
            // context_Main_HypertextovyOdkaz_Upravit
            // 
            this.context_Main_HypertextovyOdkaz_Upravit.Name = "context_Main_HypertextovyOdkaz_Upravit";
            this.context_Main_HypertextovyOdkaz_Upravit.Text = "Upravit...";
            // 
            // context_Main_HypertextovyOdkaz_Vybrat
            // 
            this.context_Main_HypertextovyOdkaz_Vybrat.Name = "context_Main_HypertextovyOdkaz_Vybrat";
            this.context_Main_HypertextovyOdkaz_Vybrat.Text = "Vybrat";
            // 
            // context_Main_HypertextovyOdkaz_Kopirovat
            // 
            this.context_Main_HypertextovyOdkaz_Kopirovat.Name = "context_Main_HypertextovyOdkaz_Kopirovat";
            this.context_Main_HypertextovyOdkaz_Kopirovat.Text = "Kopírovat adresu";
            // 
            // context_Main_HypertextovyOdkaz_Odebrat
            // 
            this.context_Main_HypertextovyOdkaz_Odebrat.Name = "context_Main_HypertextovyOdkaz_Odebrat";
            this.context_Main_HypertextovyOdkaz_Odebrat.Text = "Odebrat";
            // 
            // context_Main_HypertextovyOdkaz_Kotva
            // 
            this.context_Main_HypertextovyOdkaz_Kotva.Name = "context_Main_HypertextovyOdkaz_Kotva";
            this.context_Main_HypertextovyOdkaz_Kotva.Text = "Vytvořit kotvu...";
            // 
            // context_Main_Pismo
            // 
            this.context_Main_Pismo.Name = "context_Main_Pismo";
            this.context_Main_Pismo.Text = "Písmo...";
            // 
            // context_Main_Odstavec
            // 
            this.context_Main_Odstavec.Name = "context_Main_Odstavec";
            this.context_Main_Odstavec.Text = "Odstavec...";
            // 
            // context_Main_OdrazkyACislovani
            // 
            this.context_Main_OdrazkyACislovani.Name = "context_Main_OdrazkyACislovani";
            this.context_Main_OdrazkyACislovani.Text = "Odrážky a číslování...";
            // 
            // context_Main_FormatTabulky
            // 
            this.context_Main_FormatTabulky.Name = "context_Main_FormatTabulky";
            this.context_Main_FormatTabulky.Text = "Formát tabulky...";
            // 
            // context_Main_FormatBunky
            // 
            this.context_Main_FormatBunky.Name = "context_Main_FormatBunky";
            this.context_Main_FormatBunky.Text = "Formát buňky...";
            // 
            // context_Main_FormatTextovehoBloku
            // 
            this.context_Main_FormatTextovehoBloku.Name = "context_Main_FormatTextovehoBloku";
            this.context_Main_FormatTextovehoBloku.Text = "Formát textového bloku...";
            // 
            // context_Main_FormatObrazku
            // 
            this.context_Main_FormatObrazku.Name = "context_Main_FormatObrazku";
            this.context_Main_FormatObrazku.Text = "Formát obrázku...";
            // 
            // context_Main_FormatVodorovneCary
            // 
            this.context_Main_FormatVodorovneCary.Name = "context_Main_FormatVodorovneCary";
            this.context_Main_FormatVodorovneCary.Text = "Formát vodorovné čáry...";
            // 
            // context_Main_Format_Select
            // 
            this.context_Main_Format_Select.Name = "context_Main_Format_Select";
            this.context_Main_Format_Select.Text = "Formát rozbalovacího seznamu...";
            // 
            // context_Main_Format_TextArea
            // 
            this.context_Main_Format_TextArea.Name = "context_Main_Format_TextArea";
            this.context_Main_Format_TextArea.Text = "Formát víceřádkového pole...";
            // 
            // context_Main_Format_TextField
            // 
            this.context_Main_Format_TextField.Name = "context_Main_Format_TextField";
            this.context_Main_Format_TextField.Text = "Formát textového pole...";
            // 
            // context_Main_Format_RadioButton
            // 
            this.context_Main_Format_RadioButton.Name = "context_Main_Format_RadioButton";
            this.context_Main_Format_RadioButton.Text = "Formát přepínače...";
            // 
            // context_Main_Format_CheckBox
            // 
            this.context_Main_Format_CheckBox.Name = "context_Main_Format_CheckBox";
            this.context_Main_Format_CheckBox.Text = "Formát zaškrtávacího pole...";
            // 
            // context_Main_Format_Button
            // 
            this.context_Main_Format_Button.Name = "context_Main_Format_Button";
            this.context_Main_Format_Button.Text = "Formát tlačítka...";
            // 
            // context_Main_Tabulka
            // 
            this.context_Main_Tabulka.Name = "context_Main_Tabulka";
            this.context_Main_Tabulka.Text = "Tabulka";
            // 
            // context_Main_SloucitBunky
            // 
            this.context_Main_SloucitBunky.Name = "context_Main_SloucitBunky";
            this.context_Main_SloucitBunky.Text = "Sloučit buňky";
            // 
            // context_Main_RozdelitBunky
            // 
            this.context_Main_RozdelitBunky.Name = "context_Main_RozdelitBunky";
            this.context_Main_RozdelitBunky.Text = "Rozdělit buňky";
            // 
            // context_Main_OdstranitRadky
            // 
            this.context_Main_OdstranitRadky.Name = "context_Main_OdstranitRadky";
            this.context_Main_OdstranitRadky.Text = "Odstranit řádky";
            // 
            // context_Main_Tabulka_OdstranitSloupec
            // 
            this.context_Main_Tabulka_OdstranitSloupec.Name = "context_Main_Tabulka_OdstranitSloupec";
            this.context_Main_Tabulka_OdstranitSloupec.Text = "Odstranit sloupec";
            // 
            // context_Main_Tabulka_VymazatObsahBunky
            // 
            this.context_Main_Tabulka_VymazatObsahBunky.Name = "context_Main_Tabulka_VymazatObsahBunky";
            this.context_Main_Tabulka_VymazatObsahBunky.Text = "Vymazat obsah buňky";
            // 
            // context_Main_OdstranitTabulku
            // 
            this.context_Main_OdstranitTabulku.Name = "context_Main_OdstranitTabulku";
            this.context_Main_OdstranitTabulku.Text = "Odstranit tabulku";
            // 
            // context_Main_VlozitJinak
            // 
            this.context_Main_VlozitJinak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context_Main_VlozitBezFormatovani});
            this.context_Main_VlozitJinak.Name = "context_Main_VlozitJinak";
            this.context_Main_VlozitJinak.Text = "Vložit jinak";
            // 
            // context_Main_Nabrat
            // 
            this.context_Main_Nabrat.Name = "context_Main_Nabrat";
            this.context_Main_Nabrat.Text = "Nabrat barvu písma";
            // 
            // context_Main_HypertextovyOdkaz
            // 
            this.context_Main_HypertextovyOdkaz.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context_Main_HypertextovyOdkaz_Upravit,
            this.context_Main_HypertextovyOdkaz_Vybrat,
            this.context_Main_HypertextovyOdkaz_Kopirovat,
            this.context_Main_HypertextovyOdkaz_Odebrat,
            this.context_Main_HypertextovyOdkaz_Kotva});
            this.context_Main_HypertextovyOdkaz.Name = "context_Main_HypertextovyOdkaz";
            this.context_Main_HypertextovyOdkaz.Text = "Hypertextový odkaz";
            // 
            // context_Main_OdstranitFormatovani
            // 
            this.context_Main_OdstranitFormatovani.Name = "context_Main_OdstranitFormatovani";
            this.context_Main_OdstranitFormatovani.Text = "Odstranit formátování";
            // 
            // context_Main_HTML
            // 
            this.context_Main_HTML.Name = "context_Main_HTML";
            this.context_Main_HTML.Text = "Upravit HTML...";
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Web,
            this.menuItem_Zobrazit,
            this.menuItem_Vlozit,
            this.menuItem_Tabulka,
            this.menuItem_Katalog,
            this.menuItem_Nastaveni,
            this.menuItem_Prodej,
            this.menuItem_Restaurace,
            this.menuItem_CK,
            this.menuItem_Reklama,
            this.menuItem_Hotel,
            this.menuItem_Language});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.TabIndex = 0;
            // 
            // toolStrip_Edit
            // 
            this.toolStrip_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbox_Ulozit,
            this.toolbox_Undo,
            this.toolbox_Redo,
            this.toolStripSeparator14,
            this.toolbox_Home,
            this.toolbox_Zpet,
            this.toolbox_Vpred,
            this.toolbox_Obnovit,
            this.toolbox_Prohlizec,
            this.ToolStripTextBox_URL,
            this.toolStripSeparator15,
            this.toolbox_Bold,
            this.toolbox_Italic,
            this.toolbox_AlignLeft,
            this.toolbox_AlignCenter,
            this.toolbox_AlignRight,
            this.toolbox_AlignFull,
            this.toolStripSeparator16,
            this.toolbox_VlozitOdkaz,
            this.toolbox_VlozitObrazek,
            this.toolbox_VlozitTabulku,
            this.toolbox_VlozitPrilohu,
            this.toolbox_Odkaz,
            this.toolbox_Obrazek,
            this.toolbox_PrejitNaCil});
            this.toolStrip_Edit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip_Edit.Name = "toolStrip_Edit";
            this.toolStrip_Edit.TabIndex = 1;
            // 
            // toolStrip_Web
            // 
            this.toolStrip_Web.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbox_Stranky,
            this.toolbox_Clanky,
            this.toolbox_Url,
            this.toolbox_Ankety,
            this.toolbox_Diskuze,
            this.toolbox_Fotogalerie,
            this.toolStripSeparator17,
            this.toolbox_Produkty,
            this.toolbox_Kategorie,
            this.toolbox_TypyProduktu,
            this.toolbox_Vyrobci,
            this.toolbox_Objednavky,
            this.toolbox_Zakaznici,
            this.toolbox_SkupinyZakazniku,
            this.toolbox_SMS,
            this.toolStripSeparator18,
            this.toolbox_CurrentURL,
            this.toolbox_Publikovat,
            this.toolbox_SeznamMenu,
            this.toolbox_CSS,
            this.toolbox_VnejsiSablona,
            this.toolbox_VnitrniSablona,
            this.toolbox_W3C});
            this.toolStrip_Web.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip_Web.Name = "toolStrip_Web";
            this.toolStrip_Web.TabIndex = 2;
            // 
            // menu_Separator_Table
            // 
            this.menu_Separator_Table.Name = "menu_Separator_Table";
            // 
            // context_Prvky
            // 
            this.context_Prvky.Name = "context_Prvky";
            // 
            // panel_Browser
            // 
            this.panel_Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Browser.Name = "panel_Browser";
            this.panel_Browser.TabIndex = 3;
            // 
            // AppForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.panel_Browser);
            this.Controls.Add(this.toolStrip_Web);
            this.Controls.Add(this.toolStrip_Edit);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "AppForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Market Klient";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStrip_Edit.ResumeLayout(false);
            this.toolStrip_Edit.PerformLayout();
            this.toolStrip_Web.ResumeLayout(false);
            this.toolStrip_Web.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_OtevřítWeb;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_ZavřítWeb;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Menu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Stránky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Články;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Fotogalerie;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Přílohy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Diskuze;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Ankety;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Akce;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_JazykoveVerze_Produkty;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_JazykoveVerze_Stranky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_JazykoveVerze;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_URL;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_ExterníOdkazy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Přesměrování;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Instalovat;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_OAplikaci;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Konec;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit_JítNaÚvodníStranu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit_JítZpět;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit_JítVpřed;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit_Obnovit;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit_UkázatVProhlížeči;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zobrazit;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Obrazek;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Tabulku;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Hypertext;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Formular_OdesilaciNaMail;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_GaleriiObrazku;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_TextovePole;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_VodorovnouCaru;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Form;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Text;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_CheckBox;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Radio;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Button_Submit;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Button_Reset;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Button_Button;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Button_Image;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_Select;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit_Form_TextArea;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Formular;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vlozit;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Tabulka_Vlozit_Tabulku;
        public System.Windows.Forms.ToolStripMenuItem menu_Tabulka_Vlozit_RadkyNad;
        public System.Windows.Forms.ToolStripMenuItem menu_Tabulka_Vlozit_RadkyPod;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Tabulka_Vlozit_SloupceNalevo;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Tabulka_Vlozit_SloupceNapravo;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public System.Windows.Forms.ToolStripMenuItem menuItem_FinancniPrehled;
        public System.Windows.Forms.ToolStripMenuItem menuItem_StavyObjednavek;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SlevoveSkupiny;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Tabulka;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SeznamKategorii;
        public System.Windows.Forms.ToolStripMenuItem menuItem_KategorieX;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Produkty;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Vyrobci;
        public System.Windows.Forms.ToolStripMenuItem menuItem_TypyProduktu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_VlastnostiProduktu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_KurzyMen;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SkupinyDoplnku;
        public System.Windows.Forms.ToolStripMenuItem menuItem_DoplnkoveSluzby;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Produkt;
        public System.Windows.Forms.ToolStripMenuItem menuItem_VytvoritKopiiProduktu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SmazatProdukt;
        public System.Windows.Forms.ToolStripMenuItem menuItem_FceKategorieClick;
        public System.Windows.Forms.ToolStripMenuItem menuItem_AktualniProdukt;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zakaznici;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zakaznici_ZákaznickeSkupiny;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Zakaznici_CenoveSkupinyZakazniku;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Katalog_Zakaznici;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS_Zakaznici;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS_Okruhy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS_Odeslane;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS_Nastaveni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS_Odeslat;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SMS;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky_SeznamObjednavek;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky_SeznamFaktur;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky_TypyPlateb;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky_TypyDopravy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky_NastaveníObjednávek;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Objednavky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Katalog;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_EditovatelneSekce;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_PresmerovaniURL;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Uzivatele;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_UzivatelskeSkupiny;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_FyzikalniVeliciny;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Jednotky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Sablony;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_NastaveniEshopu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_NastaveniEshopOrder;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_NastaveniZakaznickyAdmin;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_NastaveniGPWebpay;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Moduly;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_MěnyAKurzy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_SmtpUcty;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_TestovacíRežim;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Formuláře;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Jazyky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_PoužitéJazyky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_UsedCountries;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_Staty;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni_StahnoutObrazky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Web_Recenze;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Nastaveni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_ProdejniJednotky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Prodej;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Restaurace_Menu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Restaurace_Jidla;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Restaurace_TypyJídel;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Restaurace_JidelniListky;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Restaurace;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Zajezdy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Rezervace;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Objednatele;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Cestujici;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Faktury;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Platby;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Zeme;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Oblasti;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Strediska;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Hotely;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_KategorieHotelu;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_TypyPokoju;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Dealeri;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Partneri;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Dopravci;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_TypyPojisteni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_RadyFaktur;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK_Ostatni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_CK;
        public System.Windows.Forms.ToolStripMenuItem menuItem_GoogleMerchant;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Heureka;
        public System.Windows.Forms.ToolStripMenuItem menuItem_AutomatickeRozesilani;
        public System.Windows.Forms.ToolStripMenuItem menuItem_DarkovePoukazy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_FakturacniRady;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Faktury;
        public System.Windows.Forms.ToolStripMenuItem menuItem_GdprNavrhy;
        public System.Windows.Forms.ToolStripMenuItem menuItem_SlevoveKody;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Reklama;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_Pokoje;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_ObsazeniPokoju;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_Nastaveni_TypyPokoju;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_Nastaveni_VlastnostiPokoju;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_Nastaveni_HlavniNastaveni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel_Nastaveni;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Hotel;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Language;
        public System.Windows.Forms.ToolStripMenuItem toolbox_Prohlizec_Explorer;
        public System.Windows.Forms.ToolStripMenuItem toolbox_Prohlizec_Firefox;
        public System.Windows.Forms.ToolStripMenuItem toolbox_Prohlizec_Chrome;
        public System.Windows.Forms.ToolStripMenuItem toolbox_Prohlizec_MSEdge;
        public System.Windows.Forms.ToolStripButton toolbox_Ulozit;
        public System.Windows.Forms.ToolStripButton toolbox_Undo;
        public System.Windows.Forms.ToolStripButton toolbox_Redo;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        public System.Windows.Forms.ToolStripButton toolbox_Home;
        public System.Windows.Forms.ToolStripButton toolbox_Zpet;
        public System.Windows.Forms.ToolStripButton toolbox_Vpred;
        public System.Windows.Forms.ToolStripButton toolbox_Obnovit;
        public System.Windows.Forms.ToolStripSplitButton toolbox_Prohlizec;
        public System.Windows.Forms.ToolStripTextBox ToolStripTextBox_URL;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        public System.Windows.Forms.ToolStripButton toolbox_Bold;
        public System.Windows.Forms.ToolStripButton toolbox_Italic;
        public System.Windows.Forms.ToolStripButton toolbox_AlignLeft;
        public System.Windows.Forms.ToolStripButton toolbox_AlignCenter;
        public System.Windows.Forms.ToolStripButton toolbox_AlignRight;
        public System.Windows.Forms.ToolStripButton toolbox_AlignFull;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        public System.Windows.Forms.ToolStripButton toolbox_VlozitOdkaz;
        public System.Windows.Forms.ToolStripButton toolbox_VlozitObrazek;
        public System.Windows.Forms.ToolStripButton toolbox_VlozitTabulku;
        public System.Windows.Forms.ToolStripButton toolbox_VlozitPrilohu;
        public System.Windows.Forms.ToolStripButton toolbox_Odkaz;
        public System.Windows.Forms.ToolStripButton toolbox_Obrazek;
        public System.Windows.Forms.ToolStripButton toolbox_PrejitNaCil;
        public System.Windows.Forms.ToolStripButton toolbox_Stranky;
        public System.Windows.Forms.ToolStripButton toolbox_Clanky;
        public System.Windows.Forms.ToolStripButton toolbox_Url;
        public System.Windows.Forms.ToolStripButton toolbox_Ankety;
        public System.Windows.Forms.ToolStripButton toolbox_Diskuze;
        public System.Windows.Forms.ToolStripButton toolbox_Fotogalerie;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        public System.Windows.Forms.ToolStripButton toolbox_Produkty;
        public System.Windows.Forms.ToolStripButton toolbox_Kategorie;
        public System.Windows.Forms.ToolStripButton toolbox_TypyProduktu;
        public System.Windows.Forms.ToolStripButton toolbox_Vyrobci;
        public System.Windows.Forms.ToolStripButton toolbox_Objednavky;
        public System.Windows.Forms.ToolStripButton toolbox_Zakaznici;
        public System.Windows.Forms.ToolStripButton toolbox_SkupinyZakazniku;
        public System.Windows.Forms.ToolStripButton toolbox_SMS;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        public System.Windows.Forms.ToolStripButton toolbox_CurrentURL;
        public System.Windows.Forms.ToolStripComboBox toolbox_Publikovat;
        public System.Windows.Forms.ToolStripDropDownButton toolbox_SeznamMenu;
        public System.Windows.Forms.ToolStripDropDownButton toolbox_CSS;
        public System.Windows.Forms.ToolStripButton toolbox_VnejsiSablona;
        public System.Windows.Forms.ToolStripButton toolbox_VnitrniSablona;
        public System.Windows.Forms.ToolStripButton toolbox_W3C;
        public System.Windows.Forms.ToolStripMenuItem context_Main_VlozitBezFormatovani;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz_Upravit;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz_Vybrat;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz_Kopirovat;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz_Odebrat;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz_Kotva;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Pismo;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Odstavec;
        public System.Windows.Forms.ToolStripMenuItem context_Main_OdrazkyACislovani;
        public System.Windows.Forms.ToolStripMenuItem context_Main_FormatTabulky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_FormatBunky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_FormatTextovehoBloku;
        public System.Windows.Forms.ToolStripMenuItem context_Main_FormatObrazku;
        public System.Windows.Forms.ToolStripMenuItem context_Main_FormatVodorovneCary;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_Select;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_TextArea;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_TextField;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_RadioButton;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_CheckBox;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Format_Button;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Tabulka;
        public System.Windows.Forms.ToolStripMenuItem context_Main_SloucitBunky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_RozdelitBunky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_OdstranitRadky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Tabulka_OdstranitSloupec;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Tabulka_VymazatObsahBunky;
        public System.Windows.Forms.ToolStripMenuItem context_Main_OdstranitTabulku;
        public System.Windows.Forms.ToolStripMenuItem context_Main_VlozitJinak;
        public System.Windows.Forms.ToolStripMenuItem context_Main_Nabrat;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HypertextovyOdkaz;
        public System.Windows.Forms.ToolStripMenuItem context_Main_OdstranitFormatovani;
        public System.Windows.Forms.ToolStripMenuItem context_Main_HTML;
        public System.Windows.Forms.MenuStrip mainMenu;
        public System.Windows.Forms.ToolStrip toolStrip_Edit;
        public System.Windows.Forms.ToolStrip toolStrip_Web;
        public System.Windows.Forms.ToolStripSeparator menu_Separator_Table;
        public System.Windows.Forms.ContextMenuStrip context_Prvky;
        public System.Windows.Forms.Panel panel_Browser;
    }
}
