/*
 * Edits one invoice in a modal dialog. A shell object wraps the invoice and its line items, and a
 * form processor ties each text box and the line-item grid to shell properties through a getter
 * and an optional setter. The static RunForm overloads create the form, choose where the shell
 * comes from (an existing invoice, a new one from the data manager, or one built from a shipment),
 * build the bindings in ProcesorInit, show the dialog and return the invoice's StoredValue.
 * Editing the sequence number writes the form back to the object and reloads every field. The
 * toolbar opens the invoice PDF, after an optional save, or the linked order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    public partial class FakturaUniForm : Form, IClosingForm
    {

        /// <summary>
        /// Assigned by ShowEdit or ShowEditFromExpedice just before ProcesorInit; every binding
        /// lambda and event handler reads through it, so it must be set first.
        /// </summary>
        private FakturaUniShell Shell { get; set; }

        private IDataManager DataSource { get; }

        /// <summary>
        /// Comes from the constructor. When this form opens the order form, it passes itself as the
        /// caller, not this value.
        /// </summary>
        public IClosingForm _caller { get; set; } = null;

        /// <summary>
        /// Null until ProcesorInit runs. The toolbar and text-change handlers call into it without
        /// a null check.
        /// </summary>
        public FormProcesor<FakturaUniShell> Procesor { get; set; } = null;

        /// <summary>
        /// Links dataGrid_Polozky to Shell.Polozky. It is created anew on each ProcesorInit call.
        /// </summary>
        private Bridge<FakturaUniPolozka> BridgePolozky { get; set; } = null;

        /// <summary>
        /// A null invoice is passed through to ShowEdit, which then builds a new shell from the
        /// data source.
        /// </summary>
        public static FakturaUni RunForm(IDataManager dataSource, IClosingForm formCaller, FakturaUni faktura)
        {
            using (var frm = new FakturaUniForm(dataSource, formCaller))
            {
                return frm.ShowEdit(faktura);
            }
        }

        /// <summary>
        /// Edits the invoice that belongs to a shipment, or creates one from the shipment when none
        /// exists yet.
        /// </summary>
        public static FakturaUni RunForm(IDataManager dataSource, IClosingForm formCaller, ObjednavkaExpedice expedice)
        {
            using (var frm = new FakturaUniForm(dataSource, formCaller))
            {
                return frm.ShowEditFromExpedice(expedice);
            }
        }

        /// <summary>
        /// Stays false while ProcesorInit fills the controls, so TextChanged events raised during
        /// setup do not trigger a save-and-reload cycle.
        /// </summary>
        private bool Initialized = false;

        /// <summary>
        /// formCaller may be omitted. InitializeComponent only builds the controls; no data is
        /// bound until one of the Show methods runs.
        /// </summary>
        public FakturaUniForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;

            this._caller = formCaller;

            InitializeComponent();
        }

        /// <summary>
        /// ShowDialog blocks until OK or Storno is pressed. The result is read from the shell in
        /// both cases, because the dialog result is never checked.
        /// </summary>
        public FakturaUni ShowEdit(FakturaUni faktura)
        {
            if (faktura != null)
                Shell = new FakturaUniShell(faktura);
            else
                Shell = new FakturaUniShell(DataSource);

            ProcesorInit();

            this.ShowDialog();

            return Shell.Faktura.StoredValue();
        }

        public FakturaUni ShowEditFromExpedice(ObjednavkaExpedice expedice)
        {

            // expedice is dereferenced here, so a null shipment throws.
            var faktura = expedice.FakturaUni;

            if (faktura != null)
            {
                Shell = new FakturaUniShell(faktura);

                ProcesorInit();

                this.ShowDialog();

                return Shell.Faktura.StoredValue();
            }
            else
            {
                // There is no invoice yet, so the shell is built from the shipment itself.
                Shell = new FakturaUniShell(expedice);

                ProcesorInit();

                this.ShowDialog();

                // The invoice is attached to the shipment, and the shipment updated, only when the
                // invoice has a nonzero ID after the dialog closes. With ID 0 the shipment is left
                // as it was.
                if (Shell.Faktura.ID != 0)
                {
                    expedice.FakturaUni = Shell.Faktura;
                    expedice.UpdateSmart();
                }

                return Shell.Faktura.StoredValue();
            }
        }

        private void ProcesorInit()
        {
            this.BridgePolozky = new Bridge<FakturaUniPolozka>(this.dataGrid_Polozky, "")
            {
                MessageText_1Stránky = "položky faktury",
                MessageText_Stránek = "položek faktury",
            };

            // The lambda reads Shell.Polozky each time it loads, so it always uses the shell that
            // is current at that moment.
            this.BridgePolozky.SetLoad(() => this.Shell.Polozky);
            // Each edited line item gets its totals from its quantity, unit price and VAT rate and is
            // saved on its own through UpdateSmart; the invoice's totals follow its lines.
            this.BridgePolozky.SetSave(a =>
            {
                // Example: quantity 3 × unit price 12.345 gives 37.035 before Round2. VAT is then
                // computed from the already rounded net price.
                a.CenaBezDPH = (a.Mnozstvi * a.JednotkovaCena).Round2();
                a.DPH = (a.CenaBezDPH * a.ProcentoDPH / 100).Round2();
                // The gross price is not rounded again, so for every line it equals the net price
                // plus VAT exactly.
                a.CenaSDPH = a.CenaBezDPH + a.DPH;
                a.UpdateSmart();
                // After every line save, all three invoice totals are re-summed over every line.
                // The invoice VAT is therefore the sum of the per-line rounded VAT, not VAT
                // computed on the invoice total.
                this.Shell.Faktura.CenaBezDPH = this.Shell.Polozky.Sum(p => p.CenaBezDPH);
                this.Shell.Faktura.DPH = this.Shell.Polozky.Sum(p => p.DPH);
                this.Shell.Faktura.CenaSDPH = this.Shell.Polozky.Sum(p => p.CenaSDPH);
            });

            // Grid columns are configured before the bridge is registered with the processor
            // below.
            GridSettings.SetGridFakturaUniPolozkyX(this.BridgePolozky);

            // Tells the processor to persist the whole shell through the shell's own UpdateSmart.
            this.Procesor = new FormProcesor<FakturaUniShell>(this, Shell)
            {
                FceUpdateSmart = a => a.UpdateSmart(),
            };

            this.Procesor.AddItemBridge(this.BridgePolozky, "Položky");
            // This is a two-way binding through SekvencniCisloSafe. Its TextChanged handler is
            // what refreshes the derived number fields below.
            this.Procesor.AddItem(this.textBox_SekvencniCislo, "Sekvenční číslo", a => a.Faktura.SekvencniCisloSafe, (a, val) => a.Faktura.SekvencniCisloSafe = val);
            // Invoice number and series have getters only, and their text boxes are ReadOnly, so
            // they change only when the processor reloads.
            this.Procesor.AddItem(this.textBox_KompletniCislo, "Číslo fa", a => a.Faktura.CisloFakturyKomplet);
            this.Procesor.AddItem(this.textBox_Rada, "Řada faktury", a => a.Faktura.CisloRady);

            this.Procesor.AddItem(this.textBox_VariabilniSymbol, "Variabilní symbol", a => a.Faktura.VariabilniSymbol);
            this.Procesor.AddItem(this.textBox_KonstantniSymbol, "Konstantní symbol", a => a.Faktura.KonstantniSymbol);
            this.Procesor.AddItem(this.textBox_FormaUhrady, "Forma úhrady", a => a.Faktura.FormaUhrady, (a, val) => a.Faktura.FormaUhrady = val);

            this.Procesor.AddItem(this.textBox_DatumVystaveni, "Datum vystavení", a => a.Faktura.DatumVystaveni, (a, val) => a.Faktura.DatumVystaveni = val);
            this.Procesor.AddItem(this.textBox_DatumZdanPlneni, "Datum zdaň. plnění", a => a.Faktura.DatumUskutecneniPlneni, (a, val) => a.Faktura.DatumUskutecneniPlneni = val);
            this.Procesor.AddItem(this.textBox_DatumSplatnosti, "Datum splatnosti", a => a.Faktura.DatumSplatnosti, (a, val) => a.Faktura.DatumSplatnosti = val);

            // The three totals are display-only; their values come from the line-item save above.
            this.Procesor.AddItem(this.textBox_CenaBezDPH, "Cena bez DPH", a => a.Faktura.CenaBezDPH);
            this.Procesor.AddItem(this.textBox_DPH, "DPH", a => a.Faktura.DPH);
            this.Procesor.AddItem(this.textBox_CenaSDPH, "Cena s DPH", a => a.Faktura.CenaSDPH);

            // The order number and order date are read-only and come from the invoice.
            this.Procesor.AddItem(this.textBox_CisloObjednavky, "Číslo objednávky", a => a.Faktura.ObjednavkaCislo);
            this.Procesor.AddItem(this.textBox_DatumObjednavky, "Datum objednávky", a => a.Faktura.ObjednavkaDatum);

            // Supplier address, identification, contact and bank fields are all two-way bindings.
            this.Procesor.AddItem(this.textBox_Dodavatel_Nazev1, "1. řádek adresy", a => a.Faktura.Dodavatel_Nazev1, (a, val) => a.Faktura.Dodavatel_Nazev1 = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_Nazev2, "2. řádek adresy", a => a.Faktura.Dodavatel_Nazev2, (a, val) => a.Faktura.Dodavatel_Nazev2 = val);

            this.Procesor.AddItem(this.textBox_Dodavatel_Ulice, "Ulice", a => a.Faktura.Dodavatel_Ulice, (a, val) => a.Faktura.Dodavatel_Ulice = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_CisloPopisne, "Číslo popisné", a => a.Faktura.Dodavatel_CisloPopisne, (a, val) => a.Faktura.Dodavatel_CisloPopisne = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_Mesto, "Město", a => a.Faktura.Dodavatel_Mesto, (a, val) => a.Faktura.Dodavatel_Mesto = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_PSC, "PSČ", a => a.Faktura.Dodavatel_PSC, (a, val) => a.Faktura.Dodavatel_PSC = val);

            this.Procesor.AddItem(this.textBox_Dodavatel_IC, "IČ", a => a.Faktura.Dodavatel_IC, (a, val) => a.Faktura.Dodavatel_IC = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_DIC, "DIČ", a => a.Faktura.Dodavatel_DIC, (a, val) => a.Faktura.Dodavatel_DIC = val);

            this.Procesor.AddItem(this.textBox_Dodavatel_Mobil, "Mobil", a => a.Faktura.Dodavatel_Mobil, (a, val) => a.Faktura.Dodavatel_Mobil = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_Email, "Email", a => a.Faktura.Dodavatel_Email, (a, val) => a.Faktura.Dodavatel_Email = val);

            this.Procesor.AddItem(this.textBox_Dodavatel_CisloUctu, "Číslo účtu", a => a.Faktura.Dodavatel_CisloUctu, (a, val) => a.Faktura.Dodavatel_CisloUctu = val);
            this.Procesor.AddItem(this.textBox_Dodavatel_KodBanky, "Kód banky", a => a.Faktura.Dodavatel_KodBanky, (a, val) => a.Faktura.Dodavatel_KodBanky = val);

            // Customer fields follow the same two-way pattern. The delivery-address group below
            // binds to its own Odberatel_Dodaci properties.
            this.Procesor.AddItem(this.textBox_Odberatel_Nazev1, "1. řádek adresy", a => a.Faktura.Odberatel_Nazev1, (a, val) => a.Faktura.Odberatel_Nazev1 = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Nazev2, "2. řádek adresy", a => a.Faktura.Odberatel_Nazev2, (a, val) => a.Faktura.Odberatel_Nazev2 = val);

            this.Procesor.AddItem(this.textBox_Odberatel_Ulice, "Ulice", a => a.Faktura.Odberatel_Ulice, (a, val) => a.Faktura.Odberatel_Ulice = val);
            this.Procesor.AddItem(this.textBox_Odberatel_CisloPopisne, "Číslo popisné", a => a.Faktura.Odberatel_CisloPopisne, (a, val) => a.Faktura.Odberatel_CisloPopisne = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Mesto, "Město", a => a.Faktura.Odberatel_Mesto, (a, val) => a.Faktura.Odberatel_Mesto = val);
            this.Procesor.AddItem(this.textBox_Odberatel_PSC, "PSČ", a => a.Faktura.Odberatel_PSC, (a, val) => a.Faktura.Odberatel_PSC = val);

            this.Procesor.AddItem(this.textBox_Odberatel_IC, "IČ", a => a.Faktura.Odberatel_IC, (a, val) => a.Faktura.Odberatel_IC = val);
            this.Procesor.AddItem(this.textBox_Odberatel_DIC, "DIČ", a => a.Faktura.Odberatel_DIC, (a, val) => a.Faktura.Odberatel_DIC = val);

            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_Nazev1, "Dodací adresa - 1. řádek adresy", a => a.Faktura.Odberatel_Dodaci_Nazev1, (a, val) => a.Faktura.Odberatel_Dodaci_Nazev1 = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_Nazev2, "Dodací adresa - 2. řádek adresy", a => a.Faktura.Odberatel_Dodaci_Nazev2, (a, val) => a.Faktura.Odberatel_Dodaci_Nazev2 = val);

            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_Ulice, "Dodací adresa - Ulice", a => a.Faktura.Odberatel_Dodaci_Ulice, (a, val) => a.Faktura.Odberatel_Dodaci_Ulice = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_CisloPopisne, "Dodací adresa - Číslo popisné", a => a.Faktura.Odberatel_Dodaci_CisloPopisne, (a, val) => a.Faktura.Odberatel_Dodaci_CisloPopisne = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_Mesto, "Dodací adresa - Město", a => a.Faktura.Odberatel_Dodaci_Mesto, (a, val) => a.Faktura.Odberatel_Dodaci_Mesto = val);
            this.Procesor.AddItem(this.textBox_Odberatel_Dodaci_PSC, "Dodací adresa - PSČ", a => a.Faktura.Odberatel_Dodaci_PSC, (a, val) => a.Faktura.Odberatel_Dodaci_PSC = val);

            // EndInit is called only after every item and the bridge have been added.
            this.Procesor.EndInit();

            // UpdateControls is called once, after the bindings exist. It reads
            // Shell.Faktura.Objednavka only at this point.
            this.UpdateControls();

            // From here on, edits to the sequence number trigger a save and reload.
            Initialized = true;

        }

        private void UpdateControls()
        {
            // Example: an invoice with no linked order leaves the Objednávka button disabled.
            this.toolStripButton_Objednavka.Enabled = this.Shell.Faktura.Objednavka != null;
        }

        private void ToolStripButton1_PdfFaktura_Click(object sender, EventArgs e)
        {
            this.TryFun(() =>
            {
                // The PDF is built from stored data, so unsaved edits must be saved first. A false
                // answer to the question returns without saving or showing anything.
                if (Procesor.HasChanged())
                {
                    if (!Ut.Message.QuestionYNC_B("Před touto akcí je potřeba uložit tento formulář. Souhlasíte?")) return;
                    Procesor.SaveToDB();
                }
                Shell.Faktura.ShowFakturaPDF();
            });
        }

        /// <summary>
        /// Runs on every keystroke in the sequence-number box once initialisation is complete.
        /// </summary>
        private void TextBox_SekvencniCislo_TextChanged(object sender, EventArgs e)
        {
            this.TryFun(() =>
            {
                if (Initialized)
                {
                    // Writing the form to the object and then reloading all controls refreshes the
                    // read-only fields that depend on the sequence number, such as the complete
                    // invoice number.
                    Procesor.SaveDataFromFormToObject();
                    Procesor.LoadData();
                }
            });
        }

        private void ToolStripButton_Objednavka_Click(object sender, EventArgs e)
        {
            this.TryFun(() =>
            {
                // The order is read again on each click, not taken from the state saved by
                // UpdateControls.
                var objednavka = Shell.Faktura.Objednavka;

                // Opens the order form with this form as its caller and the same data manager.
                if (objednavka != null)
                    ObjednavkaForm.RunForm(DataSource, this, objednavka);
            });
        }
    }

}
