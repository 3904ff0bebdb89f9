/*
 * Edits one web-shop order in a modal dialog. RunForm creates the form and disposes it once
 * ShowEdit returns. ShowEdit binds the order to the controls through a FormProcesor, built in
 * ProcesorInit, and then blocks in ShowDialog. ProcesorInit first sets up a Bridge that fills the
 * items grid from the same order object, then registers the header, customer and delivery fields,
 * and ends with EndInit. The result is read from the processor's data object after the dialog
 * closes, not from the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Editace objednávky: číslo a datum, stav, doprava a platba, zákazník a dodací adresa; položky
    /// objednávky jsou jen zobrazeny.
    /// </summary>
    public partial class ObjednavkaForm : Form, IClosingForm
    {
        /// <summary>
        /// Source of a new order when none is passed, and of the state, transport and payment lists
        /// for the combo boxes.
        /// </summary>
        private IDataManager DataSource { get; }

        /// <summary>
        /// Kept from the constructor argument; null when the form is created without a caller.
        /// </summary>
        public IClosingForm _caller { get; set; } = null;

        /// <summary>
        /// Null until ProcesorInit runs, so ShowEdit is the only shown path that makes it usable;
        /// ShowEdit reads it again after the dialog returns.
        /// </summary>
        public FormProcesor<Objednavka> Procesor { get; set; } = null;

        /// <summary>
        /// Grid binding for the read-only list of order items; it is set up before Procesor because
        /// the processor's FceLoadData calls its LoadAll.
        /// </summary>
        private Bridge<PolozkaObjednavky> BridgePolozky { get; set; } = null;

        /// <summary>
        /// Shows the modal dialog over the order and returns its stored value: the saved order after
        /// OK, the unchanged one after Storno.
        /// </summary>
        public static Objednavka RunForm(IDataManager dataSource, IClosingForm formCaller, Objednavka objednavka)
        {
            // The using block disposes the form only after ShowEdit has already read the stored
            // value.
            using (var frm = new ObjednavkaForm(dataSource, formCaller))
            {
                return frm.ShowEdit(objednavka);
            }
        }

        public ObjednavkaForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;

            this._caller = formCaller;

            InitializeComponent();
        }

        /// <summary>
        /// A null order is replaced by a new Objednavka over DataSource, so the same dialog also
        /// creates orders.
        /// </summary>
        public Objednavka ShowEdit(Objednavka objednavka)
        {
            ProcesorInit(objednavka ?? new Objednavka(DataSource));

            this.ShowDialog();

            // Reached only after ShowDialog returns.
            return this.Procesor.DataObject.StoredValue();
        }

        private void ProcesorInit(Objednavka objednavka)
        {
            // The items are shown only; they are edited on the web shop's side.
            this.BridgePolozky = new Bridge<PolozkaObjednavky>(this.dataGrid_Polozky, "")
            {
                MessageText_1Stránky = "položky objednávky",
                MessageText_Stránek = "položek objednávky",
            };
            // The lambda reads objednavka.Polozky each time the bridge loads, not once at setup.
            this.BridgePolozky.SetLoad(() => objednavka.Polozky);
            this.BridgePolozky.AddStringColumn("Kód", a => a.Kod, null, 90);
            this.BridgePolozky.AddStringColumn("Název", a => a.NazevDoObjednavkyPlochy, null, 300);
            this.BridgePolozky.AddDecimalColumn("Počet", a => a.Pocet, null, 70);
            this.BridgePolozky.AddDecimalColumn("Jedn. cena bez DPH", a => a.CenaJednotkovaBezDPH, null, 110);
            this.BridgePolozky.AddDecimalColumn("DPH %", a => a.DPHProc, null, 60);
            this.BridgePolozky.AddDecimalColumn("Cena bez DPH", a => a.CenaBezDPH, null, 100);
            this.BridgePolozky.AddDecimalColumn("Cena s DPH", a => a.CenaSDPH, null, 100);
            this.BridgePolozky.AddDecimalColumn("Vyexpedováno", a => a.PocetVyexpedovanych, null, 90);

            // The window title is built from the order-number text box, so it follows whatever is
            // typed there.
            this.Procesor = new FormProcesor<Objednavka>(this, objednavka)
            {
                FceTitleText = () => "Objednávka " + this.textBox_CisloObjednavky.Text,
                FceUpdateSmart = a => a.UpdateSmart(),
                FceLoadData = () => this.BridgePolozky.LoadAll(),
            };

            this.Procesor.AddItem(this.textBox_CisloObjednavky, "Číslo objednávky", a => a.CisloObjednavky, (a, val) => a.CisloObjednavky = val);
            // When the order was made, with its time: shown only (read-only in the designer).
            this.Procesor.AddItem(this.textBox_DatumVzniku, "Vznik", a => a.DatumVznikuObjednavky.ToString("g"));
            // The choice lists are materialised once, when the form is set up, so states,
            // transports or payments added later appear only after the form is reopened.
            this.Procesor.AddComboItem(this.combo_Stav, "Stav", ObjednavkaExStav.StavyPodlePoradi(DataSource), a => a.Nazev, a => a.StavObjednavky, (a, val) => a.StavObjednavky = val, "(žádný)");
            this.Procesor.AddComboItem(this.combo_TypDopravy, "Doprava", DataSource.SelectAll<TypDopravy>().ToArray(), a => a.Nazev, a => a.TypDopravy, (a, val) => a.TypDopravy = val, "(žádná)");
            this.Procesor.AddComboItem(this.combo_TypPlatby, "Platba", DataSource.SelectAll<TypPlatby>().ToArray(), a => a.Nazev, a => a.TypPlatby, (a, val) => a.TypPlatby = val, "(žádná)");

            this.Procesor.AddItem(this.textBox_Jmeno, "Jméno", a => a.Jmeno, (a, val) => a.Jmeno = val);
            this.Procesor.AddItem(this.textBox_Prijmeni, "Příjmení", a => a.Prijmeni, (a, val) => a.Prijmeni = val);
            this.Procesor.AddItem(this.textBox_Firma, "Firma", a => a.Firma, (a, val) => a.Firma = val);
            this.Procesor.AddItem(this.textBox_Ulice, "Ulice", a => a.Ulice, (a, val) => a.Ulice = val);
            this.Procesor.AddItem(this.textBox_CisloPopisne, "Číslo popisné", a => a.CisloPopisne, (a, val) => a.CisloPopisne = val);
            this.Procesor.AddItem(this.textBox_Obec, "Obec", a => a.Obec, (a, val) => a.Obec = val);
            this.Procesor.AddItem(this.textBox_PSC, "PSČ", a => a.PSC, (a, val) => a.PSC = val);
            this.Procesor.AddItem(this.textBox_IC, "IČ", a => a.IC, (a, val) => a.IC = val);
            this.Procesor.AddItem(this.textBox_DIC, "DIČ", a => a.DIC, (a, val) => a.DIC = val);

            this.Procesor.AddItem(this.textBox_DodaciJmeno, "Dodací adresa - Jméno", a => a.DodaciJmeno, (a, val) => a.DodaciJmeno = val);
            this.Procesor.AddItem(this.textBox_DodaciPrijmeni, "Dodací adresa - Příjmení", a => a.DodaciPrijmeni, (a, val) => a.DodaciPrijmeni = val);
            this.Procesor.AddItem(this.textBox_DodaciFirma, "Dodací adresa - Firma", a => a.DodaciFirma, (a, val) => a.DodaciFirma = val);
            this.Procesor.AddItem(this.textBox_DodaciUlice, "Dodací adresa - Ulice", a => a.DodaciUlice, (a, val) => a.DodaciUlice = val);
            this.Procesor.AddItem(this.textBox_DodaciCisloPopisne, "Dodací adresa - Číslo popisné", a => a.DodaciCisloPopisne, (a, val) => a.DodaciCisloPopisne = val);
            this.Procesor.AddItem(this.textBox_DodaciObec, "Dodací adresa - Obec", a => a.DodaciObec, (a, val) => a.DodaciObec = val);
            this.Procesor.AddItem(this.textBox_DodaciPSC, "Dodací adresa - PSČ", a => a.DodaciPSC, (a, val) => a.DodaciPSC = val);

            // Display only: no setter, the text box is read-only in the designer.
            this.Procesor.AddItem(this.textBox_CenaPolozekBezDPH, "Cena položek bez DPH", a => a.CenaPolozekBezDPH);

            // Called only after every field has been registered.
            this.Procesor.EndInit();
        }
    }
}
