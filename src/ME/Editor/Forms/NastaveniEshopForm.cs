/*
 * Edits the main eshop settings in one modal dialog. RunForm gets the settings object through
 * NastaveniEshop.GetMe and passes it to ShowEdit. ShowEdit stores the object in shell, binds each
 * input control to one shell property through a FormProcesor, and then shows the dialog. Text
 * boxes are bound with a string or int type argument. The three combos choose a language, currency
 * and country from lists read from the cached data manager. OK and Storno close the dialog with
 * DialogResult OK or Cancel, and the using block in RunForm then disposes the form.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ME.BaseForms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Hlavní nastavení eshopu (název webu, výchozí jazyk, měna a stát, objednávky, sklad, obrázky).
    /// </summary>
    public class NastaveniEshopForm : Form, IClosingForm
    {
        private FormProcesor<NastaveniEshop> procesor;
        private Label label_NazevWebu;
        private TextBox textBox_NazevWebu;
        private Label label_DefaultLanguage;
        private Combo40 comboEx_DefaultLanguage;
        private Label label_DefaultCurrency;
        private Combo40 comboEx_DefaultCurrency;
        private Label label_DefaultCountry;
        private Combo40 comboEx_DefaultCountry;
        private CheckBox checkBox_JePlatceDPH;
        private Label label_ProductsPerPage;
        private TextBox textBox_ProductsPerPage;
        private Label label_CislovatObjednavkyOd;
        private TextBox textBox_CislovatObjednavkyOd;
        private Label label_ObjednavkaEmailOdesilatel;
        private TextBox textBox_ObjednavkaEmailOdesilatel;
        private Label label_ObjednavkaEmailKopie;
        private TextBox textBox_ObjednavkaEmailKopie;
        private Label label_ObjednavkaEmailSubject;
        private TextBox textBox_ObjednavkaEmailSubject;
        private Label label_DefaultDorucovaciDobaKdyzNeniSkladem;
        private TextBox textBox_DefaultDorucovaciDobaKdyzNeniSkladem;
        private CheckBox checkBox_ProdavejJenSklad;
        private CheckBox checkBox_OdebratProdaneZboziZeSkladu;
        private CheckBox checkBox_NovyProduktNejvyssiPriorita;
        private Label label_MaxImageWidth;
        private TextBox textBox_MaxImageWidth;
        private Label label_MaxImageHeight;
        private TextBox textBox_MaxImageHeight;
        private Label label_GoogleAnalyticsCode;
        private TextBox textBox_GoogleAnalyticsCode;
        private Label label_HeurekaCode;
        private TextBox textBox_HeurekaCode;
        private Button button_OK;
        private Button button_Cancel;
        private MasterInfo Master { get; }
        IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Otevře nastavení jako dialog; OK uloží změny (FormProcesor), Storno je zahodí.
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm formCaller)
        {
            using (NastaveniEshopForm frm = new NastaveniEshopForm(master, formCaller))
            {
                // ShowEdit returns only after the dialog has closed.
                frm.ShowEdit(NastaveniEshop.GetMe(frm.DataSource));
            }
        }

        NastaveniEshop shell = null;
        private System.ComponentModel.IContainer components = null;

        public NastaveniEshopForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        private void ShowEdit(NastaveniEshop nastaveni)
        {
            shell = nastaveni;
            ProcesorInit();
            // While the dialog is modal, Enter triggers OK and Esc triggers Storno, through the
            // AcceptButton and CancelButton set in InitializeComponent.
            ShowDialog();
        }

        void ProcesorInit()
        {
            // The procesor has to exist over shell before any AddItem call, which is why ShowEdit
            // assigns shell before calling this method.
            procesor = new FormProcesor<NastaveniEshop>(this, shell);

            // The three lookup lists are read once into arrays, so the combos offer only the
            // records present when the dialog opens.
            Language[] languages = DataSource.SelectAll<Language>().ToArray();
            Currency[] currencies = DataSource.SelectAll<Currency>().ToArray();
            Country[] countries = DataSource.SelectAll<Country>().ToArray();
            procesor.AddItem<string>(textBox_NazevWebu, "Název webu", x => x.NazevWebu, (obj, val) => obj.NazevWebu = val);
            // Languages and countries are shown by CeskyNazev, and currencies by Nazev.
            procesor.AddComboItem(comboEx_DefaultLanguage, "Výchozí jazyk", languages, a => a.CeskyNazev, x => x.DefaultLanguage, (obj, val) => obj.DefaultLanguage = val, "(žádná)");
            procesor.AddComboItem(comboEx_DefaultCurrency, "Výchozí měna", currencies, a => a.Nazev, x => x.DefaultCurrency, (obj, val) => obj.DefaultCurrency = val, "(žádná)");
            procesor.AddComboItem(comboEx_DefaultCountry, "Výchozí stát", countries, a => a.CeskyNazev, x => x.DefaultCountry, (obj, val) => obj.DefaultCountry = val, "(žádná)");
            procesor.AddItem(checkBox_JePlatceDPH, "Jsem plátce DPH", x => x.JePlatceDPH, (obj, val) => obj.JePlatceDPH = val);
            // The int type argument makes these text boxes edit integer properties:
            // ProductsPerPage, CislovatObjednavkyOd, the out-of-stock delivery days and the two
            // image limits.
            procesor.AddItem<int>(textBox_ProductsPerPage, "Produktů na stránku", x => x.ProductsPerPage, (obj, val) => obj.ProductsPerPage = val);
            procesor.AddItem<int>(textBox_CislovatObjednavkyOd, "Číslovat objednávky od", x => x.CislovatObjednavkyOd, (obj, val) => obj.CislovatObjednavkyOd = val);
            procesor.AddItem<string>(textBox_ObjednavkaEmailOdesilatel, "Odesílatel e-mailu objednávky", x => x.ObjednavkaEmailOdesilatel, (obj, val) => obj.ObjednavkaEmailOdesilatel = val);
            procesor.AddItem<string>(textBox_ObjednavkaEmailKopie, "Kopie e-mailu objednávky", x => x.ObjednavkaEmailKopie, (obj, val) => obj.ObjednavkaEmailKopie = val);
            procesor.AddItem<string>(textBox_ObjednavkaEmailSubject, "Předmět e-mailu objednávky", x => x.ObjednavkaEmailSubject, (obj, val) => obj.ObjednavkaEmailSubject = val);
            procesor.AddItem<int>(textBox_DefaultDorucovaciDobaKdyzNeniSkladem, "Dodací doba, když není skladem (dny)", x => x.DefaultDorucovaciDobaKdyzNeniSkladem, (obj, val) => obj.DefaultDorucovaciDobaKdyzNeniSkladem = val);
            procesor.AddItem(checkBox_ProdavejJenSklad, "Prodávat jen zboží skladem", x => x.ProdavejJenSklad, (obj, val) => obj.ProdavejJenSklad = val);
            procesor.AddItem(checkBox_OdebratProdaneZboziZeSkladu, "Odebrat prodané zboží ze skladu", x => x.OdebratProdaneZboziZeSkladu, (obj, val) => obj.OdebratProdaneZboziZeSkladu = val);
            procesor.AddItem(checkBox_NovyProduktNejvyssiPriorita, "Nový produkt dostane nejvyšší prioritu", x => x.NovyProduktNejvyssiPriorita, (obj, val) => obj.NovyProduktNejvyssiPriorita = val);
            procesor.AddItem<int>(textBox_MaxImageWidth, "Max. šířka obrázku", x => x.MaxImageWidth, (obj, val) => obj.MaxImageWidth = val);
            procesor.AddItem<int>(textBox_MaxImageHeight, "Max. výška obrázku", x => x.MaxImageHeight, (obj, val) => obj.MaxImageHeight = val);
            procesor.AddItem<string>(textBox_GoogleAnalyticsCode, "Kód Google Analytics", x => x.GoogleAnalyticsCode, (obj, val) => obj.GoogleAnalyticsCode = val);
            procesor.AddItem<string>(textBox_HeurekaCode, "Kód Heureka", x => x.HeurekaCode, (obj, val) => obj.HeurekaCode = val);

            //-this is the last called method to run procesor!
            procesor.EndInit();
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose (disposing is true). base.Dispose
        /// runs in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit at x 12, and inputs at x 240 with width 292, so each row ends at 532 and
        /// leaves 12 px to the 544 px client width. Text rows step down 26 px, with each box 3 px
        /// above its label (label y 15, box y 12). The buttons at y 490 end at 513, which leaves 12
        /// px to the 525 px height. TabIndex runs from 0 to 33 in top-to-bottom order, so Tab moves
        /// through the form row by row.
        /// </summary>
        void InitializeComponent()
        {
            label_NazevWebu = new Label();
            textBox_NazevWebu = new TextBox();
            label_DefaultLanguage = new Label();
            comboEx_DefaultLanguage = new Combo40();
            label_DefaultCurrency = new Label();
            comboEx_DefaultCurrency = new Combo40();
            label_DefaultCountry = new Label();
            comboEx_DefaultCountry = new Combo40();
            checkBox_JePlatceDPH = new CheckBox();
            label_ProductsPerPage = new Label();
            textBox_ProductsPerPage = new TextBox();
            label_CislovatObjednavkyOd = new Label();
            textBox_CislovatObjednavkyOd = new TextBox();
            label_ObjednavkaEmailOdesilatel = new Label();
            textBox_ObjednavkaEmailOdesilatel = new TextBox();
            label_ObjednavkaEmailKopie = new Label();
            textBox_ObjednavkaEmailKopie = new TextBox();
            label_ObjednavkaEmailSubject = new Label();
            textBox_ObjednavkaEmailSubject = new TextBox();
            label_DefaultDorucovaciDobaKdyzNeniSkladem = new Label();
            textBox_DefaultDorucovaciDobaKdyzNeniSkladem = new TextBox();
            checkBox_ProdavejJenSklad = new CheckBox();
            checkBox_OdebratProdaneZboziZeSkladu = new CheckBox();
            checkBox_NovyProduktNejvyssiPriorita = new CheckBox();
            label_MaxImageWidth = new Label();
            textBox_MaxImageWidth = new TextBox();
            label_MaxImageHeight = new Label();
            textBox_MaxImageHeight = new TextBox();
            label_GoogleAnalyticsCode = new Label();
            textBox_GoogleAnalyticsCode = new TextBox();
            label_HeurekaCode = new Label();
            textBox_HeurekaCode = new TextBox();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // label_NazevWebu
            // 
            label_NazevWebu.Location = new Point(12, 15);
            label_NazevWebu.Name = "label_NazevWebu";
            label_NazevWebu.Size = new Size(220, 16);
            label_NazevWebu.TabIndex = 0;
            label_NazevWebu.Text = "Název webu:";
            // 
            // textBox_NazevWebu
            // 
            textBox_NazevWebu.Location = new Point(240, 12);
            textBox_NazevWebu.Name = "textBox_NazevWebu";
            textBox_NazevWebu.Size = new Size(292, 20);
            textBox_NazevWebu.TabIndex = 1;
            // 
            // label_DefaultLanguage
            // 
            label_DefaultLanguage.Location = new Point(12, 41);
            label_DefaultLanguage.Name = "label_DefaultLanguage";
            label_DefaultLanguage.Size = new Size(220, 16);
            label_DefaultLanguage.TabIndex = 2;
            label_DefaultLanguage.Text = "Výchozí jazyk:";
            // 
            // comboEx_DefaultLanguage
            // 
            comboEx_DefaultLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_DefaultLanguage.Location = new Point(240, 38);
            comboEx_DefaultLanguage.Name = "comboEx_DefaultLanguage";
            comboEx_DefaultLanguage.Size = new Size(292, 21);
            comboEx_DefaultLanguage.TabIndex = 3;
            // 
            // label_DefaultCurrency
            // 
            label_DefaultCurrency.Location = new Point(12, 67);
            label_DefaultCurrency.Name = "label_DefaultCurrency";
            label_DefaultCurrency.Size = new Size(220, 16);
            label_DefaultCurrency.TabIndex = 4;
            label_DefaultCurrency.Text = "Výchozí měna:";
            // 
            // comboEx_DefaultCurrency
            // 
            comboEx_DefaultCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_DefaultCurrency.Location = new Point(240, 64);
            comboEx_DefaultCurrency.Name = "comboEx_DefaultCurrency";
            comboEx_DefaultCurrency.Size = new Size(292, 21);
            comboEx_DefaultCurrency.TabIndex = 5;
            // 
            // label_DefaultCountry
            // 
            label_DefaultCountry.Location = new Point(12, 93);
            label_DefaultCountry.Name = "label_DefaultCountry";
            label_DefaultCountry.Size = new Size(220, 16);
            label_DefaultCountry.TabIndex = 6;
            label_DefaultCountry.Text = "Výchozí stát:";
            // 
            // comboEx_DefaultCountry
            // 
            comboEx_DefaultCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_DefaultCountry.Location = new Point(240, 90);
            comboEx_DefaultCountry.Name = "comboEx_DefaultCountry";
            comboEx_DefaultCountry.Size = new Size(292, 21);
            comboEx_DefaultCountry.TabIndex = 7;
            // 
            // checkBox_JePlatceDPH
            // 
            checkBox_JePlatceDPH.Location = new Point(12, 116);
            checkBox_JePlatceDPH.Name = "checkBox_JePlatceDPH";
            checkBox_JePlatceDPH.Size = new Size(520, 20);
            checkBox_JePlatceDPH.TabIndex = 8;
            checkBox_JePlatceDPH.Text = "Jsem plátce DPH";
            // 
            // label_ProductsPerPage
            // 
            label_ProductsPerPage.Location = new Point(12, 145);
            label_ProductsPerPage.Name = "label_ProductsPerPage";
            label_ProductsPerPage.Size = new Size(220, 16);
            label_ProductsPerPage.TabIndex = 9;
            label_ProductsPerPage.Text = "Produktů na stránku:";
            // 
            // textBox_ProductsPerPage
            // 
            textBox_ProductsPerPage.Location = new Point(240, 142);
            textBox_ProductsPerPage.Name = "textBox_ProductsPerPage";
            textBox_ProductsPerPage.Size = new Size(292, 20);
            textBox_ProductsPerPage.TabIndex = 10;
            // 
            // label_CislovatObjednavkyOd
            // 
            label_CislovatObjednavkyOd.Location = new Point(12, 171);
            label_CislovatObjednavkyOd.Name = "label_CislovatObjednavkyOd";
            label_CislovatObjednavkyOd.Size = new Size(220, 16);
            label_CislovatObjednavkyOd.TabIndex = 11;
            label_CislovatObjednavkyOd.Text = "Číslovat objednávky od:";
            // 
            // textBox_CislovatObjednavkyOd
            // 
            textBox_CislovatObjednavkyOd.Location = new Point(240, 168);
            textBox_CislovatObjednavkyOd.Name = "textBox_CislovatObjednavkyOd";
            textBox_CislovatObjednavkyOd.Size = new Size(292, 20);
            textBox_CislovatObjednavkyOd.TabIndex = 12;
            // 
            // label_ObjednavkaEmailOdesilatel
            // 
            label_ObjednavkaEmailOdesilatel.Location = new Point(12, 197);
            label_ObjednavkaEmailOdesilatel.Name = "label_ObjednavkaEmailOdesilatel";
            label_ObjednavkaEmailOdesilatel.Size = new Size(220, 16);
            label_ObjednavkaEmailOdesilatel.TabIndex = 13;
            label_ObjednavkaEmailOdesilatel.Text = "Odesílatel e-mailu objednávky:";
            // 
            // textBox_ObjednavkaEmailOdesilatel
            // 
            textBox_ObjednavkaEmailOdesilatel.Location = new Point(240, 194);
            textBox_ObjednavkaEmailOdesilatel.Name = "textBox_ObjednavkaEmailOdesilatel";
            textBox_ObjednavkaEmailOdesilatel.Size = new Size(292, 20);
            textBox_ObjednavkaEmailOdesilatel.TabIndex = 14;
            // 
            // label_ObjednavkaEmailKopie
            // 
            label_ObjednavkaEmailKopie.Location = new Point(12, 223);
            label_ObjednavkaEmailKopie.Name = "label_ObjednavkaEmailKopie";
            label_ObjednavkaEmailKopie.Size = new Size(220, 16);
            label_ObjednavkaEmailKopie.TabIndex = 15;
            label_ObjednavkaEmailKopie.Text = "Kopie e-mailu objednávky:";
            // 
            // textBox_ObjednavkaEmailKopie
            // 
            textBox_ObjednavkaEmailKopie.Location = new Point(240, 220);
            textBox_ObjednavkaEmailKopie.Name = "textBox_ObjednavkaEmailKopie";
            textBox_ObjednavkaEmailKopie.Size = new Size(292, 20);
            textBox_ObjednavkaEmailKopie.TabIndex = 16;
            // 
            // label_ObjednavkaEmailSubject
            // 
            label_ObjednavkaEmailSubject.Location = new Point(12, 249);
            label_ObjednavkaEmailSubject.Name = "label_ObjednavkaEmailSubject";
            label_ObjednavkaEmailSubject.Size = new Size(220, 16);
            label_ObjednavkaEmailSubject.TabIndex = 17;
            label_ObjednavkaEmailSubject.Text = "Předmět e-mailu objednávky:";
            // 
            // textBox_ObjednavkaEmailSubject
            // 
            textBox_ObjednavkaEmailSubject.Location = new Point(240, 246);
            textBox_ObjednavkaEmailSubject.Name = "textBox_ObjednavkaEmailSubject";
            textBox_ObjednavkaEmailSubject.Size = new Size(292, 20);
            textBox_ObjednavkaEmailSubject.TabIndex = 18;
            // 
            // label_DefaultDorucovaciDobaKdyzNeniSkladem
            // 
            label_DefaultDorucovaciDobaKdyzNeniSkladem.Location = new Point(12, 275);
            label_DefaultDorucovaciDobaKdyzNeniSkladem.Name = "label_DefaultDorucovaciDobaKdyzNeniSkladem";
            label_DefaultDorucovaciDobaKdyzNeniSkladem.Size = new Size(220, 16);
            label_DefaultDorucovaciDobaKdyzNeniSkladem.TabIndex = 19;
            label_DefaultDorucovaciDobaKdyzNeniSkladem.Text = "Dodací doba, když není skladem (dny):";
            // 
            // textBox_DefaultDorucovaciDobaKdyzNeniSkladem
            // 
            textBox_DefaultDorucovaciDobaKdyzNeniSkladem.Location = new Point(240, 272);
            textBox_DefaultDorucovaciDobaKdyzNeniSkladem.Name = "textBox_DefaultDorucovaciDobaKdyzNeniSkladem";
            textBox_DefaultDorucovaciDobaKdyzNeniSkladem.Size = new Size(292, 20);
            textBox_DefaultDorucovaciDobaKdyzNeniSkladem.TabIndex = 20;
            // 
            // checkBox_ProdavejJenSklad
            // 
            checkBox_ProdavejJenSklad.Location = new Point(12, 298);
            checkBox_ProdavejJenSklad.Name = "checkBox_ProdavejJenSklad";
            checkBox_ProdavejJenSklad.Size = new Size(520, 20);
            checkBox_ProdavejJenSklad.TabIndex = 21;
            checkBox_ProdavejJenSklad.Text = "Prodávat jen zboží skladem";
            // 
            // checkBox_OdebratProdaneZboziZeSkladu
            // 
            checkBox_OdebratProdaneZboziZeSkladu.Location = new Point(12, 324);
            checkBox_OdebratProdaneZboziZeSkladu.Name = "checkBox_OdebratProdaneZboziZeSkladu";
            checkBox_OdebratProdaneZboziZeSkladu.Size = new Size(520, 20);
            checkBox_OdebratProdaneZboziZeSkladu.TabIndex = 22;
            checkBox_OdebratProdaneZboziZeSkladu.Text = "Odebrat prodané zboží ze skladu";
            // 
            // checkBox_NovyProduktNejvyssiPriorita
            // 
            checkBox_NovyProduktNejvyssiPriorita.Location = new Point(12, 350);
            checkBox_NovyProduktNejvyssiPriorita.Name = "checkBox_NovyProduktNejvyssiPriorita";
            checkBox_NovyProduktNejvyssiPriorita.Size = new Size(520, 20);
            checkBox_NovyProduktNejvyssiPriorita.TabIndex = 23;
            checkBox_NovyProduktNejvyssiPriorita.Text = "Nový produkt dostane nejvyšší prioritu";
            // 
            // label_MaxImageWidth
            // 
            label_MaxImageWidth.Location = new Point(12, 379);
            label_MaxImageWidth.Name = "label_MaxImageWidth";
            label_MaxImageWidth.Size = new Size(220, 16);
            label_MaxImageWidth.TabIndex = 24;
            label_MaxImageWidth.Text = "Max. šířka obrázku:";
            // 
            // textBox_MaxImageWidth
            // 
            textBox_MaxImageWidth.Location = new Point(240, 376);
            textBox_MaxImageWidth.Name = "textBox_MaxImageWidth";
            textBox_MaxImageWidth.Size = new Size(292, 20);
            textBox_MaxImageWidth.TabIndex = 25;
            // 
            // label_MaxImageHeight
            // 
            label_MaxImageHeight.Location = new Point(12, 405);
            label_MaxImageHeight.Name = "label_MaxImageHeight";
            label_MaxImageHeight.Size = new Size(220, 16);
            label_MaxImageHeight.TabIndex = 26;
            label_MaxImageHeight.Text = "Max. výška obrázku:";
            // 
            // textBox_MaxImageHeight
            // 
            textBox_MaxImageHeight.Location = new Point(240, 402);
            textBox_MaxImageHeight.Name = "textBox_MaxImageHeight";
            textBox_MaxImageHeight.Size = new Size(292, 20);
            textBox_MaxImageHeight.TabIndex = 27;
            // 
            // label_GoogleAnalyticsCode
            // 
            label_GoogleAnalyticsCode.Location = new Point(12, 431);
            label_GoogleAnalyticsCode.Name = "label_GoogleAnalyticsCode";
            label_GoogleAnalyticsCode.Size = new Size(220, 16);
            label_GoogleAnalyticsCode.TabIndex = 28;
            label_GoogleAnalyticsCode.Text = "Kód Google Analytics:";
            // 
            // textBox_GoogleAnalyticsCode
            // 
            textBox_GoogleAnalyticsCode.Location = new Point(240, 428);
            textBox_GoogleAnalyticsCode.Name = "textBox_GoogleAnalyticsCode";
            textBox_GoogleAnalyticsCode.Size = new Size(292, 20);
            textBox_GoogleAnalyticsCode.TabIndex = 29;
            // 
            // label_HeurekaCode
            // 
            label_HeurekaCode.Location = new Point(12, 457);
            label_HeurekaCode.Name = "label_HeurekaCode";
            label_HeurekaCode.Size = new Size(220, 16);
            label_HeurekaCode.TabIndex = 30;
            label_HeurekaCode.Text = "Kód Heureka:";
            // 
            // textBox_HeurekaCode
            // 
            textBox_HeurekaCode.Location = new Point(240, 454);
            textBox_HeurekaCode.Name = "textBox_HeurekaCode";
            textBox_HeurekaCode.Size = new Size(292, 20);
            textBox_HeurekaCode.TabIndex = 31;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(382, 490);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 32;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(460, 490);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 33;
            button_Cancel.Text = "Storno";
            // 
            // NastaveniEshopForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(544, 525);
            Controls.Add(label_NazevWebu);
            Controls.Add(textBox_NazevWebu);
            Controls.Add(label_DefaultLanguage);
            Controls.Add(comboEx_DefaultLanguage);
            Controls.Add(label_DefaultCurrency);
            Controls.Add(comboEx_DefaultCurrency);
            Controls.Add(label_DefaultCountry);
            Controls.Add(comboEx_DefaultCountry);
            Controls.Add(checkBox_JePlatceDPH);
            Controls.Add(label_ProductsPerPage);
            Controls.Add(textBox_ProductsPerPage);
            Controls.Add(label_CislovatObjednavkyOd);
            Controls.Add(textBox_CislovatObjednavkyOd);
            Controls.Add(label_ObjednavkaEmailOdesilatel);
            Controls.Add(textBox_ObjednavkaEmailOdesilatel);
            Controls.Add(label_ObjednavkaEmailKopie);
            Controls.Add(textBox_ObjednavkaEmailKopie);
            Controls.Add(label_ObjednavkaEmailSubject);
            Controls.Add(textBox_ObjednavkaEmailSubject);
            Controls.Add(label_DefaultDorucovaciDobaKdyzNeniSkladem);
            Controls.Add(textBox_DefaultDorucovaciDobaKdyzNeniSkladem);
            Controls.Add(checkBox_ProdavejJenSklad);
            Controls.Add(checkBox_OdebratProdaneZboziZeSkladu);
            Controls.Add(checkBox_NovyProduktNejvyssiPriorita);
            Controls.Add(label_MaxImageWidth);
            Controls.Add(textBox_MaxImageWidth);
            Controls.Add(label_MaxImageHeight);
            Controls.Add(textBox_MaxImageHeight);
            Controls.Add(label_GoogleAnalyticsCode);
            Controls.Add(textBox_GoogleAnalyticsCode);
            Controls.Add(label_HeurekaCode);
            Controls.Add(textBox_HeurekaCode);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NastaveniEshopForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení eshopu";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
