/*
 * Dialog that switches web modules on and off in a single Modules record. The static Moduly table
 * holds, for each module, the checkbox text plus a getter and a setter on Modules. ProcesorInit
 * creates one checkbox per entry, in table order, and registers it with a FormProcesor that loads
 * and saves the flag. Adding a tuple to Moduly is therefore enough to add a checkbox. RunForm
 * fetches the record through Modules.GetModule, and ShowEdit stores it in shell before
 * ProcesorInit reads it. The modal dialog then runs until OK or Storno. Because the checkboxes are
 * built at run time, the designer code holds only the panel and the two buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Moduly webu: zaškrtávátko pro každý modul záznamu Modules. OK uloží záznam (FormProcesor);
    /// menu aplikace se podle modulů přestaví až po zavření (AppForm.UpdateMenu volá HorniMenu).
    /// </summary>
    public class ModulesForm : Form, IClosingForm
    {
        /// <summary>
        /// Text zaškrtávátka a příznak modulu, v pořadí, v jakém se zobrazí.
        /// </summary>
        private static readonly (string Text, Func<Modules, bool> Load, Action<Modules, bool> Save)[] Moduly =
        {
            ("Produkty", x => x.MaProdukty, (obj, val) => obj.MaProdukty = val),
            ("Košík", x => x.MaKosik, (obj, val) => obj.MaKosik = val),
            ("Objednávky", x => x.MaObjednavky, (obj, val) => obj.MaObjednavky = val),
            ("Ceny", x => x.MaCenu, (obj, val) => obj.MaCenu = val),
            ("Tlačítko Koupit", x => x.MaTlacitkoKoupit, (obj, val) => obj.MaTlacitkoKoupit = val),
            ("Vyhledávání", x => x.MaVyhledavani, (obj, val) => obj.MaVyhledavani = val),
            ("Třídění dle ceny", x => x.MaTrideniDleCeny, (obj, val) => obj.MaTrideniDleCeny = val),
            ("Dostupnost", x => x.MaDostupnost, (obj, val) => obj.MaDostupnost = val),
            ("Marže produktů", x => x.MaMarzeProduktu, (obj, val) => obj.MaMarzeProduktu = val),
            ("Cenové kategorie zákazníků", x => x.MaCenoveKategorieZakazniku, (obj, val) => obj.MaCenoveKategorieZakazniku = val),
            ("Cizojazyčné verze", x => x.MaCizojazycneVerze, (obj, val) => obj.MaCizojazycneVerze = val),
            ("Eshop pro více států", x => x.MaMultistateEshop, (obj, val) => obj.MaMultistateEshop = val),
            ("Články", x => x.MaClanky, (obj, val) => obj.MaClanky = val),
            ("Diskuse", x => x.MaDiskuse, (obj, val) => obj.MaDiskuse = val),
            ("Chráněné sekce", x => x.MaChraneneSekce, (obj, val) => obj.MaChraneneSekce = val),
            ("Automatické stránky", x => x.MaAutomaticPages, (obj, val) => obj.MaAutomaticPages = val),
            ("Správa webu", x => x.MaWebAdmin, (obj, val) => obj.MaWebAdmin = val),
            ("Nové přihlášení", x => x.MaNovyLogin, (obj, val) => obj.MaNovyLogin = val),
            ("Google Merchant feed", x => x.MaGoogleMerchantFeed, (obj, val) => obj.MaGoogleMerchantFeed = val),
            ("Heureka feed", x => x.MaHeurekaFeed, (obj, val) => obj.MaHeurekaFeed = val),
            ("Modul Objednávky", x => x.MaModulObjednavky, (obj, val) => obj.MaModulObjednavky = val),
            ("Modul Fakturace", x => x.MaModulEshopFakturace, (obj, val) => obj.MaModulEshopFakturace = val),
            ("Modul Expedice", x => x.MaModulEshopExpedice, (obj, val) => obj.MaModulEshopExpedice = val),
            ("Modul GP webpay", x => x.MaModulGPWebpay, (obj, val) => obj.MaModulGPWebpay = val),
            ("Modul Zásilkovna", x => x.MaModulZasilkovna, (obj, val) => obj.MaModulZasilkovna = val),
            ("Modul Doprava do zahraničí", x => x.MaModulDopravaDoZahranici, (obj, val) => obj.MaModulDopravaDoZahranici = val),
            ("Modul Pohoda import/export", x => x.MaModulPohodaImportExport, (obj, val) => obj.MaModulPohodaImportExport = val),
            ("Modul Standardní export", x => x.MaModulStandardExport, (obj, val) => obj.MaModulStandardExport = val),
            ("Modul Business", x => x.MaModulBusiness, (obj, val) => obj.MaModulBusiness = val),
            ("Modul Emailing", x => x.MaModulEmailing, (obj, val) => obj.MaModulEmailing = val),
            ("Modul SMS", x => x.MaModulSms, (obj, val) => obj.MaModulSms = val),
            ("Modul Dárkový poukaz", x => x.MaModulDarkovyPoukaz, (obj, val) => obj.MaModulDarkovyPoukaz = val),
            ("Modul Recenze", x => x.MaModulRecenze, (obj, val) => obj.MaModulRecenze = val),
            ("Modul GDPR souhlas", x => x.MaModulGdprSouhlas, (obj, val) => obj.MaModulGdprSouhlas = val),
            ("Modul Cookies", x => x.MaModulCookies, (obj, val) => obj.MaModulCookies = val),
            ("Modul Cookies 2022", x => x.MaModulCookies2022, (obj, val) => obj.MaModulCookies2022 = val),
            ("Modul Cookies 2023", x => x.MaModulCookies2023, (obj, val) => obj.MaModulCookies2023 = val),
            ("Modul Akce", x => x.MaModulAkce, (obj, val) => obj.MaModulAkce = val),
            ("Modul Restaurace", x => x.MaModulRestaurace, (obj, val) => obj.MaModulRestaurace = val),
            ("Modul Hotel", x => x.MaModulHotel, (obj, val) => obj.MaModulHotel = val),
            ("Modul Cestovní kancelář", x => x.MaModulCestovniKancelar, (obj, val) => obj.MaModulCestovniKancelar = val),
            ("Modul Reality", x => x.MaModulReality, (obj, val) => obj.MaModulReality = val),
            ("Modul Copy centrum", x => x.MaModulCopyCentrum, (obj, val) => obj.MaModulCopyCentrum = val),
        };

        /// <summary>
        /// Created by ProcesorInit over shell. It is the only place the checkboxes are tied to the
        /// record.
        /// </summary>
        private FormProcesor<Modules> procesor;
        private FlowLayoutPanel flowLayoutPanel_Moduly;
        private Button button_OK;
        private Button button_Cancel;
        /// <summary>
        /// Set once in the constructor. DataSource reads Master.DataManagerCached on each access,
        /// so Master must not be null when DataSource is used.
        /// </summary>
        private MasterInfo Master { get; }
        IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Otevře moduly jako dialog nad jediným záznamem Modules (Modules.GetModule).
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm formCaller)
        {
            using (ModulesForm frm = new ModulesForm(master, formCaller))
            {
                // GetModule is called with frm.DataSource, which works because the constructor has
                // already stored master.
                frm.ShowEdit(Modules.GetModule(frm.DataSource));
            }
        }

        /// <summary>
        /// Assigned by ShowEdit just before ProcesorInit, which builds the processor over it.
        /// Calling ProcesorInit earlier would bind to null.
        /// </summary>
        Modules shell = null;
        private System.ComponentModel.IContainer components = null;

        public ModulesForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        private void ShowEdit(Modules modules)
        {
            shell = modules;
            ProcesorInit();
            // The dialog result is not read here. Loading and storing the flags is up to the
            // processor set up above.
            ShowDialog();
        }

        void ProcesorInit()
        {
            procesor = new FormProcesor<Modules>(this, shell);

            foreach (var modul in Moduly)
            {
                // With default 3-pixel margins each box takes about 256 by 26 pixels before
                // scaling. About 18 fit in the panel's 470-pixel height, so the 43 entries wrap
                // into three columns that fit in its 776-pixel width.
                var checkBox = new CheckBox { Text = modul.Text, Size = new Size(250, 20) };
                flowLayoutPanel_Moduly.Controls.Add(checkBox);
                // The table text serves both as the checkbox label and as the item's caption in
                // the processor.
                procesor.AddItem(checkBox, modul.Text, modul.Load, modul.Save);
            }

            //-this is the last called method to run procesor!
            procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is anchored on all four sides so it grows with the window, while OK and Storno
        /// stay at the bottom right. AutoScroll takes over when the columns no longer fit.
        /// </summary>
        void InitializeComponent()
        {
            flowLayoutPanel_Moduly = new FlowLayoutPanel();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // flowLayoutPanel_Moduly
            // 
            flowLayoutPanel_Moduly.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel_Moduly.AutoScroll = true;
            flowLayoutPanel_Moduly.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel_Moduly.Location = new Point(12, 12);
            flowLayoutPanel_Moduly.Name = "flowLayoutPanel_Moduly";
            flowLayoutPanel_Moduly.Size = new Size(776, 470);
            flowLayoutPanel_Moduly.TabIndex = 0;
            // 
            // button_OK
            // 
            button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(638, 492);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 1;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(716, 492);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 2;
            button_Cancel.Text = "Storno";
            // 
            // ModulesForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(800, 527);
            Controls.Add(flowLayoutPanel_Moduly);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            Name = "ModulesForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Moduly webu";
            ResumeLayout(false);
        }
    }
}
