namespace ME.Editor.Forms
{
    using System.Linq;
    using System.Windows.Forms;
    using FentaNex.Collections.Generic;
    using FentaNex.Windows.Forms;
    using FentaNex.Windows.Forms.DataGrid;
    using ME;
    using ME.EShop.DataEx;

    /// <summary>
    /// Editace produktu: základní údaje, kategorie, varianty, verze, doplňky a další obrázky,
    /// vše nad ProduktCombo, které se ukládá najednou (OK).
    /// </summary>
    public partial class ProduktForm
    {
        /// <summary>
        /// Shows the modal dialog over the product and returns its stored value: the saved
        /// product after OK, the unchanged one after Storno, null for a new one not saved.
        /// "Vytvořit kopii" saves, closes and opens the editor over a copy of the saved product.
        /// </summary>
        public static Produkt RunForm(DataManagerCached dataSource, IClosingForm formCaller, Produkt produkt)
        {
            Produkt ret;
            bool bCopyMe;
            using (ProduktForm form = new ProduktForm(dataSource, formCaller))
            {
                ret = form.ShowEdit(new ProduktCombo(produkt ?? new Produkt(dataSource)));
                bCopyMe = form.CopyMe;
            }
            if (bCopyMe && ret != null)
                RunFormDuplicate(dataSource, formCaller, ret);
            return ret;
        }

        /// <summary>
        /// Opens the editor over a copy of the product (all its parts duplicated, not yet saved);
        /// returns the saved copy, or null when the copy was not saved.
        /// </summary>
        public static Produkt RunFormDuplicate(DataManagerCached dataSource, IClosingForm formCaller, Produkt produkt)
        {
            using (ProduktForm form = new ProduktForm(dataSource, formCaller))
            {
                return form.ShowEdit((ProduktCombo)new ProduktCombo(produkt).Duplicate());
            }
        }

        /// <summary>
        /// Deletes the product after the user confirms it.
        /// </summary>
        public static void RunSmazat(Produkt produkt) => produkt.DeleteWithQuestion();

        private Produkt ShowEdit(ProduktCombo combo)
        {
            this.ProcesorInit(combo);
            base.ShowDialog();
            return this.Combo.StoredValue();
        }

        public ProduktForm(DataManagerCached dataSource, IClosingForm formCaller = null)
        {
            this.DataManagerCached = dataSource;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        private void ProcesorInit(ProduktCombo combo)
        {
            this.Procesor = new FormProcesor<ProduktCombo>(this, combo)
            {
                FceTitleText = () => "Produkt " + this.textBox_Nazev.Text,
                FceUpdateSmart = (p) => p.UpdateSmart()
            };
            this.ProduktFormVerze = new VerzeProduktuBridge(this);
            this.CreateBridgeKategorie();
            this.CreateBridgeVarianty();
            this.CreateBridgeDoplnky();
            this.CreateBridgeDalsiObrazky();

            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (p) => p.Nazev, (p, v) => p.Nazev = v);
            this.Procesor.AddItem(this.textBox_URL, "URL", (p) => p.URL, (p, v) => p.URL = v);
            this.Procesor.AddItem(this.textBox_Kod, "Kód", (p) => p.Code, (p, v) => p.Code = v);
            this.Procesor.AddComboItem(this.comboBox_TypProduktu, "Typ produktu", this.DataManagerCached.SelectAll<TypProduktu>().ToArray(),
                (t) => t.Nazev, (p) => p.TypProduktu, (p, v) => p.TypProduktu = v, "-- nenastaveno --");
            this.comboBox_TypProduktu.FceEquals = (a, b) => (a as TypProduktu)?.ID == (b as TypProduktu)?.ID;
            this.Procesor.AddItem(this.textBox_Cena, "Cena bez DPH", (p) => p.CenaBezDPH, (p, v) => p.CenaBezDPH = v);
            // Cena dohodou is kept as a zero price: saved after the price box, so it wins.
            this.Procesor.AddItem(this.checkBox_CenaDohodou, "Cena dohodou", (p) => p.ID > 0 && p.CenaBezDPH == 0, (p, v) => { if (v) p.CenaBezDPH = 0; });
            this.Procesor.AddItem(this.checkBox_Aktivni, "Aktivní", (p) => p.Aktivni, (p, v) => p.Aktivni = v);
            this.Procesor.AddItemBridge(this.BridgeKategorie, "Kategorie");
            this.Procesor.AddItemBridge(this.BridgeDalsiObrazky, "Další obrázky");

            this.Procesor.AddTabPageCondition(this.tabControl_Main, this.tabPage_Verze, () => this.Combo.TypProduktu != null, () => this.tabControl_Main.TabPages.IndexOf(this.tabPage_Varianty) + 1);
            this.Procesor.AddTabPageCondition(this.tabControl_Main, this.tabPage_Doplnky, () => this.Combo.TypProduktu?.ShowDoplnky ?? false, () => this.tabControl_Main.TabPages.IndexOf(this.tabPage_DalsiObrazky));
            this.Procesor.EndInit();

            this.InitTabPages();
            this.UpdateControls();
            this.SetToolstrip();
        }

        private void CreateBridgeDoplnky()
        {
            this.BridgeDoplnky = new Bridge<Produkt>(this.dataGrid_Doplnky);
            this.BridgeDoplnky.SetLoad(() => this.Combo.Doplnky);
            this.BridgeDoplnky.AddStringColumn("Kód", (a) => a.Code, 100);
            this.BridgeDoplnky.AddStringColumn("Název", (a) => a.NazevLang, 300);
        }

        /// <summary>
        /// Pages that depend on the product type (versions, accessories) are shown or hidden.
        /// </summary>
        private void InitTabPages() => this.Procesor.ValueChanged();

        /// <summary>
        /// A price by agreement leaves no price to enter.
        /// </summary>
        private void UpdateControls() => this.textBox_Cena.Enabled = !this.checkBox_CenaDohodou.Checked;

        /// <summary>
        /// The protected-section button is shown pressed while the product's address is limited to some customer groups.
        /// </summary>
        private void SetToolstrip() => this.toolStripButton_ChráněnáSekce.Checked = this.Combo.UrlCombo?.Kids_UrlAccessGroup.Length > 0;

        private FormProcesor<ProduktCombo> Procesor { get; set; }

        /// <summary>
        /// The product being edited (swapped by Procesor when it reloads after an action).
        /// </summary>
        private ProduktCombo Combo => this.Procesor.DataObject;

        private DataManagerCached DataManagerCached { get; }

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Set by "Vytvořit kopii": after closing, RunForm opens the editor over a copy.
        /// </summary>
        private bool CopyMe { get; set; }

        private Bridge<Produkt> BridgeDoplnky { get; set; }

        private Bridge<ProduktVariantaCombo> BridgeVarianty { get; set; }

        private Bridge<Kategorie> BridgeKategorie { get; set; }

        private Bridge<ProduktImage> BridgeDalsiObrazky { get; set; }

        private Mnozina<ProduktImage> MnozUlozit { get; set; }

        private VerzeProduktuBridge ProduktFormVerze { get; set; }

        /// <summary>
        /// Záložka verzí produktu: seznam verzí nad Combo, přidání a odebrání verze, obrázek verze.
        /// </summary>
        private sealed class VerzeProduktuBridge
        {
            private readonly ProduktForm Form;
            private readonly Bridge<VerzeProduktuCombo> Bridge;

            public VerzeProduktuBridge(ProduktForm form)
            {
                this.Form = form;
                this.Bridge = new Bridge<VerzeProduktuCombo>(form.dataGridView_Verze);
                this.Bridge.SetLoad(() => this.Form.Combo.VerzeCombo);
                this.Bridge.AddStringColumn("Kód", (a) => a.Kod, (a, v) => a.Kod = v, 100);
                this.Bridge.AddDecimalColumn("Cena bez DPH", (a) => a.CenaBezDPH, (a, v) => a.CenaBezDPH = v, 100);
                this.Bridge.AddIntColumn("Skladem", (a) => a.PocetKusuSkladem, (a, v) => a.PocetKusuSkladem = v, 70);
                this.Bridge.AddStringColumn("Obrázek", (a) => a.Image?.NativeURLForWeb, 200);
            }

            public void PridatVerzi()
            {
                this.Form.Combo.CreateVerze();
                this.Bridge.LoadAll();
            }

            public void OdebratVybraneVerze()
            {
                foreach (var verze in this.Bridge.SelectedItems)
                    this.Form.Combo.RemoveVerze(verze);
                this.Bridge.LoadAll();
            }

            public void PridatObrazek()
            {
                var verze = this.Bridge.SelectedItem_NotDirty;
                if (verze == null)
                    return;
                string strFile = this.Form.AskForImages(false).FirstOrDefault();
                if (strFile == null)
                    return;
                verze.Image = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(strFile, this.Form.DataManagerCached);
                this.Bridge.LoadAll();
            }

            public void SmazatObrazek()
            {
                foreach (var verze in this.Bridge.SelectedItems)
                    verze.Image = null;
                this.Bridge.LoadAll();
            }

            public void TypProduktuChanged() => this.Bridge.LoadAll();
        }
    }
}
