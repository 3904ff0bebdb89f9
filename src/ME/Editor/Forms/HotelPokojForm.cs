/*
 * Edits one hotel room in a modal dialog. RunForm wraps the room in a HotelPokojShell, and
 * ShowEdit stores that shell and calls ProcesorInit. ProcesorInit builds grid bridges for the base
 * price, the seasonal prices and the room properties. It then binds the image, the text boxes, the
 * room-type combo and those three bridges to a FormProcesorLang, registers how controls follow
 * resizing, and calls EndInit. Editing the bed or extra-bed count later sends the typed values
 * back into the shell and rebuilds both price grids.
 */
using System;
using System.Linq;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Windows.Forms;
using ME;
using ME.BaseForms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    public partial class HotelPokojForm : System.Windows.Forms.Form, IClosingForm
    {
        /// <summary>
        /// Created in ProcesorInit; holds the bindings between the form controls and the shell.
        /// </summary>
        private FormProcesorLang<HotelPokojShell, HotelPokojShell> procesor;
        /// <summary>
        /// The two price bridges are configured again from the bed counts whenever either count box
        /// changes.
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<HotelCenaPokojeShell> bridgeZakladniCena;
        private FentaNex.Windows.Forms.DataGrid.Bridge<HotelCenaPokojeShell> bridgeSezonniCeny;
        private FentaNex.Windows.Forms.DataGrid.Bridge<HotelVlastnostPokoje> bridgeVlastnosti;

        #region Data
        /// <summary>
        /// Data manager.
        /// </summary>
        private MasterInfo Master { get; }
        /// <summary>
        /// Zdroj dat.
        /// </summary>
        private IDataManager DataSource => Master.DataManagerCached;
        #endregion

        /// <summary>
        /// Wraps the room in a shell, runs the dialog, disposes the form and returns the Pokoj read
        /// from the shell that ShowEdit returns.
        /// </summary>
        public static HotelPokoj RunForm(MasterInfo master, IClosingForm formCaller, HotelPokoj pokoj)
        {
            var shell = new HotelPokojShell(master.DataManagerCached, pokoj);

            using (var form = new HotelPokojForm(master, formCaller))
                return form.ShowEdit(shell).Pokoj;
        }

        /// <inheritdoc/>
        public IClosingForm _caller { get; set; }
    
        /// <summary>
        /// Editovaný pokoj.
        /// </summary>
        private HotelPokojShell shell = null;


        /// <summary>
        /// Konstruktor editačního formuláře.
        /// </summary>
        /// <param name="master"></param>
        public HotelPokojForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;

            InitializeComponent();
        }

        /// <summary>
        /// Zobrazí formulář, v němž je možné editovat pokojové možnosti.
        /// </summary>
        /// <param name="pokoj"></param>
        /// <returns></returns>
        public HotelPokojShell ShowEdit(HotelPokojShell pokoj)
        {
            // Must be set before ProcesorInit, which reads shell.PocetLuzek and
            // shell.PocetPristylek directly when configuring the price grids.
            this.shell = pokoj;
            ProcesorInit();

            // Blocks until OK or Storno closes the dialog through their DialogResult. The result
            // is not checked here.
            ShowDialog();

            return shell.StoredValue();
        }

        /// <summary>
        /// Provede nastavení procesoru.
        /// </summary>
        private void ProcesorInit()
        {
            #region Základní cena
            bridgeZakladniCena = new FentaNex.Windows.Forms.DataGrid.Bridge<HotelCenaPokojeShell>(dataGridView_ZakladniCena, "")
            {
                MessageText_1Stránky = "ceny pokoje",
                MessageText_Stránek = "cen pokojů",
            };

            // The base price is a single shell, so it is wrapped in a one-element array and the
            // grid shows one row.
            bridgeZakladniCena.SetLoad(() => new HotelCenaPokojeShell[] { shell.ZakladniCenaShell });
            bridgeZakladniCena.SetSave((a) => a.UpdateSmart());
            // The false flag marks the base-price grid; the seasonal grid gets true. Both take the
            // current bed and extra-bed counts.
            GridSettings.SetGridHotelCenaPokojeShellX(bridgeZakladniCena, false, shell.PocetLuzek, shell.PocetPristylek, DataSource);
            #endregion
            #region Cena pokoje
            bridgeSezonniCeny = new FentaNex.Windows.Forms.DataGrid.Bridge<HotelCenaPokojeShell>(dataGridView_SezonniCeny, "")
            {
                MessageText_1Stránky = "ceny pokoje",
                MessageText_Stránek = "cen pokojů",
            };

            bridgeSezonniCeny.SetLoad(() => shell.SezonniCenyShell);
            bridgeSezonniCeny.SetSave((a) => a.UpdateSmart());
            GridSettings.SetGridHotelCenaPokojeShellX(bridgeSezonniCeny, true, shell.PocetLuzek, shell.PocetPristylek, DataSource);
            #endregion
            #region Vlastnsoti pokoje
            bridgeVlastnosti = new FentaNex.Windows.Forms.DataGrid.Bridge<HotelVlastnostPokoje>(
                dataGridView_Vlastnosti, "");
            // No save callback is set for the properties grid.
            bridgeVlastnosti.SetLoad(() => shell.VlastnostiPokoje);

            GridSettings.SetGridHotelVlastnostPokojeX(bridgeVlastnosti);
            #endregion

            procesor = new FormProcesorLang<HotelPokojShell, HotelPokojShell>(this, DataSource, shell)
            {
                FceTitleText = () => "Nastavení",
                FceUpdateSmart = (a) => a.UpdateSmart(),
            };

            // Naplnit ComboBox s kombo boxem Typ pokoje.
            var listTypPokoje = DataSource.SelectAll<HotelTypPokoje>().ToArray();

            #region Obrázek
            procesor.AddItemImage(panel_ImageMaster, button_Obrazek, button_Odstranit_Obrázek, button_NahledObrazku, label: "Hlavní obrázek",
                get: (a) => a.Fotografie, set: (a, val) => a.Fotografie = val);
            #endregion
            #region Information
            procesor.AddItem(textBox_CisloPokoje,
                label: "Číslo pokoje",
                get: (a) => a.CisloPokoje, set: (a, val) => a.CisloPokoje = val);
            // This box and the extra-bed box also raise TextChanged, which leads to
            // NastavCenoveGridy.
            procesor.AddItem(textBox_PocetLuzek,
                label: "Počet lůžek",
                get: (a) => a.PocetLuzek, set: (a, val) => a.PocetLuzek = val);
            procesor.AddItem(textBox_PocetPristylek,
                label: "Počet přistýlek",
                get: (a) => a.PocetPristylek, set: (a, val) => a.PocetPristylek = val);
            procesor.AddItem(textBox_Popis,
                label: "Popis",
                get: (a) => a.Popis, set: (a, val) => a.Popis = val);
            procesor.AddComboItem(comboEx_TypPokoje,
                label: "Typ pokoje", dataSource: listTypPokoje, displayText: (a) => a.Nazev,
                get: (a) => a.TypPokoje, set: (a, val) => a.TypPokoje = val);
            #endregion
            #region Grid Bridge
            // Registering the bridges lets the processor load and save the grids together with the
            // other fields.
            procesor.AddItemBridge(bridge: bridgeZakladniCena, label: "Základní cena");
            procesor.AddItemBridge(bridge: bridgeSezonniCeny, label: "Sezónní cena");
            procesor.AddItemBridge(bridge: bridgeVlastnosti, label: "Vlastnsoti");
            #endregion

            procesor.JoinXY(button_OK);
            procesor.JoinXY(button_Cancel);
            procesor.JoinWidthHeight(tabControl1);
            procesor.JoinWidthHeight(dataGridView_Vlastnosti);
            procesor.JoinWidth(dataGridView_ZakladniCena);
            procesor.JoinWidthHeight(dataGridView_SezonniCeny);
            procesor.JoinWidthHeight(textBox_Popis);
            procesor.JoinY(button_SezonniCena_Nova);
            procesor.JoinY(button_SezonniCena_Smazat);

            // Must stay last. NastavCenoveGridy does nothing until EndInitCalled is true, so text
            // changes made while the bindings are being set up do not rebuild the grids.
            procesor.EndInit();
        }

        /// <summary>
        /// Rebuilds both price grids after a bed count changes. The first step copies the form
        /// values into the shell, so the grids get the newly typed counts. For example, typing 3
        /// into the bed box stores 3 in shell.PocetLuzek before both grids are rebuilt with it.
        /// Without that step they would keep the old count. LoadData then refreshes the form from
        /// the updated shell.
        /// </summary>
        private void NastavCenoveGridy()
        {
            if (procesor.EndInitCalled)
            {
                this.TryFun(() =>
                {
                    procesor.SaveDataFromFormToObject();

                    GridSettings.SetGridHotelCenaPokojeShellX(bridgeZakladniCena, false, shell.PocetLuzek, shell.PocetPristylek, DataSource);
                    GridSettings.SetGridHotelCenaPokojeShellX(bridgeSezonniCeny, true, shell.PocetLuzek, shell.PocetPristylek, DataSource);

                    procesor.LoadData();
                });
            }
        }

        #region Zdalosti
        /// <summary>
        /// Both count handlers take the same path; they are wired to the text boxes in
        /// InitializeComponent.
        /// </summary>
        private void TextBox_PocetLuzek_TextChanged(object sender, System.EventArgs e)
        {
            NastavCenoveGridy();
        }

        private void TextBox_PocetPristylek_TextChanged(object sender, System.EventArgs e)
        {
            NastavCenoveGridy();
        }
        #endregion
    }
}
