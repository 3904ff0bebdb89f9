using System;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class OrderFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public OrderFormsTests(ShopServerFixture shop) { Shop = shop; }

        [Fact]
        public void SeznamTypuPlateb_ShowsThePaymentTypesOfTheShop()
        {
            var ds = Shop.Login();
            new TypPlatby(ds) { Nazev = "Dobírka", CenaBezDPH = 30m, Poradi = 1 }.Insert();
            var master = new MasterInfo { DataManagerCached = ds };

            string[] arrNazvy = null;
            EventHandler onIdle = null;
            onIdle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<SeznamTypuPlateb>().FirstOrDefault();
                if (form == null) return;
                Application.Idle -= onIdle;
                var grid = (DataGridView)form.Controls.Find("dataGrid", true).Single();
                arrNazvy = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value as string).ToArray();
                form.Close();
            };
            Application.Idle += onIdle;
            SeznamTypuPlateb.Run(master);

            Assert.Contains("Dobírka", arrNazvy);
        }

        /// <summary>
        /// A product version marked sold out that also has a basket maximum: nothing of it can be
        /// ordered.
        /// </summary>
        [Fact]
        public void VerzeProduktu_SoldOutWithBasketMaximum_CannotBeOrdered()
        {
            var verze = Shop.Login().SelectByID<VerzeProduktu>(1);
            verze.Vyprodano = true;
            verze.MaxPocetKusuDoKosiku = 5;

            Assert.Equal(0m, verze.HorniLimitKusuKeKoupi);
            Assert.False(verze.JeMoznoProdavat);
        }

        /// <summary>
        /// The menu's order list shows the shop's orders, newest first; "Otevřít" opens the selected
        /// one in ObjednavkaForm with its items, and the changed state and town are saved to the shop.
        /// </summary>
        [Fact]
        public void SeznamObjednavek_OpenOrder_ChangesAreSavedToTheShop()
        {
            var ds = Shop.Login();
            string[] arrCisla = null, arrPolozky = null;
            string strCena = null;
            bool bOpened = false;
            Drive(() => SeznamObjednavek.Run(new MasterInfo { DataManagerCached = ds }), form =>
            {
                if (form is ObjednavkaForm edit)
                {
                    var grid = (DataGridView)edit.Controls.Find("dataGrid_Polozky", true).Single();
                    arrPolozky = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].FormattedValue?.ToString()).ToArray();
                    strCena = edit.Controls.Find("textBox_CenaPolozekBezDPH", true).Single().Text;
                    edit.Controls.Find("textBox_Obec", true).Single().Text = "Plzeň";
                    ((ComboBox)edit.Controls.Find("combo_Stav", true).Single()).SelectedItem = "Vyřizuje se";
                    edit.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                }
                else if (form is SeznamObjednavek list)
                {
                    var grid = (DataGridView)list.Controls.Find("dataGrid", true).Single();
                    if (!bOpened)
                    {
                        arrCisla = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].FormattedValue?.ToString()).ToArray();
                        bOpened = true;
                        grid.CurrentCell = grid.Rows[Array.IndexOf(arrCisla, "2026002")].Cells[0];
                        var toolStrip = (ToolStrip)list.Controls.Find("toolStrip1", true).Single();
                        var otevrit = toolStrip.Items.Cast<ToolStripItem>().Single(a => a.Name == "toolStripButton_Otevrit");
                        list.BeginInvoke((Action)otevrit.PerformClick);   // the editor's modal loop runs outside the timer's tick
                    }
                    else list.Close();
                }
            });

            Assert.Equal(new[] { "2026002", "2026001" }, arrCisla.Where(a => a.StartsWith("202600")));
            Assert.Equal(new[] { "Zelený čaj Sencha" }, arrPolozky);
            Assert.Equal(298m, decimal.Parse(strCena));
            var obj = Shop.Login().SelectByID<Objednavka>(2);
            Assert.Equal(("Plzeň", "Vyřizuje se", new DateTime(2026, 12, 8, 9, 15, 0)), (obj.Obec, obj.StavObjednavky?.Nazev, obj.DatumVznikuObjednavky));
        }

        /// <summary>
        /// The menu's invoice list shows the shop's invoices; "Otevřít" opens FakturaUniForm and the
        /// changed customer's town is saved.
        /// </summary>
        [Fact]
        public void SeznamFakturaUni_OpenInvoice_ChangesAreSavedToTheShop()
        {
            var ds = Shop.Login();
            string[] arrCisla = null;
            bool bOpened = false;
            Drive(() => SeznamFakturaUni.Run(ds), form =>
            {
                if (form is FakturaUniForm edit)
                {
                    edit.Controls.Find("textBox_Odberatel_Mesto", true).Single().Text = "Olomouc";
                    edit.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                }
                else if (form is SeznamFakturaUni list)
                {
                    var grid = (DataGridView)list.Controls.Find("dataGrid", true).Single();
                    if (!bOpened)
                    {
                        arrCisla = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].FormattedValue?.ToString()).ToArray();
                        bOpened = true;
                        grid.CurrentCell = grid.Rows[Array.IndexOf(arrCisla, "26CH001E")].Cells[0];
                        var toolStrip = (ToolStrip)list.Controls.Find("toolStrip1", true).Single();
                        var otevrit = toolStrip.Items.Cast<ToolStripItem>().Single(a => a.Name == "toolStripButton_Otevrit");
                        list.BeginInvoke((Action)otevrit.PerformClick);   // the editor's modal loop runs outside the timer's tick
                    }
                    else list.Close();
                }
            });

            Assert.Contains("26CH001E", arrCisla);
            Assert.Equal("Olomouc", Shop.Login().SelectByID<FakturaUni>(1).Odberatel_Mesto);
        }

        /// <summary>
        /// "Nová" in the invoice list opens the editor's new invoice: numbered and dated today when
        /// it opens, and saved with what was filled in.
        /// </summary>
        [Fact]
        public void SeznamFakturaUni_New_TheInvoiceIsNumberedAndDated()
        {
            var ds = Shop.Login();
            string strCislo = null;
            bool bClicked = false;
            Drive(() => SeznamFakturaUni.Run(ds), form =>
            {
                if (form is FakturaUniForm edit)
                {
                    strCislo = edit.Controls.Find("textBox_KompletniCislo", true).Single().Text;
                    edit.Controls.Find("textBox_Odberatel_Nazev1", true).Single().Text = "Nový odběratel";
                    edit.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                }
                else if (bClicked) form.Close();
                else
                {
                    bClicked = true;
                    var toolStrip = (ToolStrip)form.Controls.Find("toolStrip1", true).Single();
                    form.BeginInvoke((Action)toolStrip.Items.Cast<ToolStripItem>().Single(a => a.Name == "toolStripButton_Nova").PerformClick);
                }
            });

            var faktura = Shop.Login().SelectAll<FakturaUni>().Single(a => a.Odberatel_Nazev1 == "Nový odběratel");
            Assert.False(string.IsNullOrEmpty(strCislo));
            Assert.Equal((strCislo, DateTime.Today), (faktura.CisloFakturyKomplet, faktura.DatumVystaveni));
        }

        /// <summary>
        /// Items count without VAT and without delivery; shipping the rest takes every unshipped
        /// quantity, charges delivery with the first shipment only, and a deleted shipment gives its
        /// quantities back to dispatch.
        /// </summary>
        [Fact]
        public void Objednavka_ExpedujZbytekFaktury_ShipsWhatRemainsAndChargesDeliveryOnce()
        {
            var ds = Shop.Login();
            var obj = new Objednavka(ds) { CisloObjednavky = 2026901, DatumVznikuObjednavky = DateTime.Today, Jmeno = "Eva", Prijmeni = "Malá", Firma = "Malá a syn", TypDopravyID = 2 };
            obj.Insert();
            new PolozkaObjednavky(ds) { ObjednavkaID = obj.ID, Nazev = "Čaj A", Pocet = 2, JednotkovaCena = 100m, DPHProc = 21 }.Insert();
            new PolozkaObjednavky(ds) { ObjednavkaID = obj.ID, Nazev = "Čaj B", Pocet = 1, JednotkovaCena = 50.5m, DPHProc = 12 }.Insert();

            Assert.Equal(250.5m, obj.CenaPolozekBezDPH);
            Assert.Equal("Eva Malá, Malá a syn", obj.CelyNazevZakaznika);
            Assert.True(obj.JeCoExpedovat);

            var prvni = obj.ExpedujZbytekFaktury();
            Assert.Equal(new[] { 2m, 1m }, prvni.Polozky.Select(a => a.Pocet).OrderByDescending(a => a));
            Assert.Equal(99m, prvni.TypDopravyCenaBezDPH);
            Assert.False(Shop.Login().SelectByID<Objednavka>(obj.ID).JeCoExpedovat);
            Assert.Empty(obj.Faktury);

            new PolozkaObjednavky(ds) { ObjednavkaID = obj.ID, Nazev = "Čaj C", Pocet = 3, JednotkovaCena = 10m, DPHProc = 12 }.Insert();
            var druha = obj.ExpedujZbytekFaktury();
            Assert.Equal(3m, Assert.Single(druha.Polozky).Pocet);
            Assert.Equal(0m, druha.TypDopravyCenaBezDPH);

            druha.DeleteSmart();
            Assert.True(Shop.Login().SelectByID<Objednavka>(obj.ID).JeCoExpedovat);
        }

        /// <summary>
        /// What the order list's "Faktura" does for an order with goods to ship: the rest is
        /// shipped and FakturaUniForm, confirmed, issues the invoice from the shipment; the order
        /// then has that invoice.
        /// </summary>
        [Fact]
        public void FakturaUniForm_FromShipment_TheOrderGetsItsInvoice()
        {
            var ds = Shop.Login();
            var obj = new Objednavka(ds) { CisloObjednavky = 2026902, DatumVznikuObjednavky = DateTime.Today, Jmeno = "Ota", Prijmeni = "Dlouhý", Obec = "Kolín" };
            obj.Insert();
            new PolozkaObjednavky(ds) { ObjednavkaID = obj.ID, Nazev = "Čaj D", NazevKompaktni = "Čaj D", Pocet = 2, JednotkovaCena = 80m, DPHProc = 12 }.Insert();

            var expedice = obj.ExpedujZbytekFaktury();
            FakturaUni faktura = null;
            Drive(() => faktura = FakturaUniForm.RunForm(ds, null, expedice), form =>
                form.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick());

            var ulozena = Assert.Single(Shop.Login().SelectByID<Objednavka>(obj.ID).Faktury);
            Assert.Equal(faktura.ID, ulozena.ID);
            Assert.Equal(("Ota Dlouhý", "Kolín", 160m), (ulozena.Odberatel_Nazev1, ulozena.Odberatel_Mesto, ulozena.CenaBezDPH));
        }

        /// <summary>
        /// "Faktura" on the seed's order 2026001 (goods 149 + 129 at 12 %, delivery "Balík na poštu"
        /// 99 at 21 %): the invoice made from its shipment charges the delivery once, and the seed's
        /// invoice 26CH001E for that order has the same item amounts and totals.
        /// </summary>
        [Fact]
        public void FakturaUniShell_FromSeedOrder_ChargesDeliveryOnce()
        {
            var ds = Shop.Login();
            var shell = new FakturaUniShell(ds.SelectAll<Objednavka>().Single(a => a.CisloObjednavky == 2026001).ExpedujZbytekFaktury());
            var seed = ds.SelectByID<FakturaUni>(1);   // 26CH001E
            Assert.Equal(seed.Polozky.Select(a => (a.Mnozstvi, a.CenaBezDPH, a.ProcentoDPH, a.CenaSDPH)), shell.Polozky.Select(a => (a.Mnozstvi, a.CenaBezDPH, a.ProcentoDPH, a.CenaSDPH)));
            Assert.Equal((377m, 54.15m, 431.15m), (shell.Faktura.CenaBezDPH, shell.Faktura.DPH, shell.Faktura.CenaSDPH));
            Assert.Equal((seed.CenaBezDPH, seed.DPH, seed.CenaSDPH), (shell.Faktura.CenaBezDPH, shell.Faktura.DPH, shell.Faktura.CenaSDPH));
        }

        /// <summary>
        /// Reklama/Fakturační řady: the list shows the shop's series; Otevřít opens the editor,
        /// which refuses an empty name with the program's message and stays open; the new name is
        /// saved.
        /// </summary>
        [Fact]
        public void FakturacniRady_OpenRefusesEmptyName_RenameIsSaved()
        {
            var ds = Shop.Login();
            string[] arrNazvy = null;
            string strRefused = null;
            FormsListTests.Drive(() => FentaNex.App.Klient.Forms.FakturaUniFakturacniRada_Form.RunSeznam(ds),
                f => { var g = (DataGridView)f.Controls.Find("DataGridMain", true).Single(); arrNazvy = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue?.ToString()).ToArray(); g.CurrentCell = g.Rows[0].Cells[0]; FormsListTests.Click(f, "ToolStripButton_Otevrit"); },
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = ""; FormsListTests.Ok(f); },
                f => { strRefused = FormsListTests.BoxText(f); f.Close(); },
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = "Faktury 2027"; FormsListTests.Ok(f); },
                f => f.Close());
            Assert.Equal(new[] { "Faktury vydané" }, arrNazvy);
            Assert.Equal("Položka \"Název\" nesmí být prázdná", strRefused);
            Assert.Equal("Faktury 2027", Shop.Login().SelectByID<FakturaUniFakturacniRada>(1).Nazev);
        }

        /// <summary>
        /// Objednávky/Nastavení objednávek (NastaveniEShopOrderForm): the template chosen in the
        /// combo is saved, and the combo shows it when the form is opened again.
        /// </summary>
        [Fact]
        public void NastaveniEShopOrderForm_ChosenTemplate_IsSavedAndShownAgain()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            FormsListTests.Drive(() => NastaveniEShopOrderForm.RunForm(master, null),
                f => { ((ComboBox)FormsListTests.Ctl(f, "comboEx_Sablona")).SelectedIndex = 1; FormsListTests.Ok(f); });
            Assert.Equal("Základní", Shop.Login().Status.NastaveniEshopOrder.ModerniObjednavkovySystemVnejsiSablona?.Nazev);
            string strShown = null;
            FormsListTests.Drive(() => NastaveniEShopOrderForm.RunForm(new MasterInfo { DataManagerCached = Shop.Login() }, null),
                f => { strShown = FormsListTests.Ctl(f, "comboEx_Sablona").Text; f.Close(); });
            Assert.Equal("Základní", strShown);
        }

        /// <summary>
        /// Finanční přehled: one row each for tours, other bookings and the total, the total being
        /// the sum of the other two.
        /// </summary>
        [Fact]
        public void FinancniPrehled_TotalRowSumsTheOtherTwo()
        {
            object[] arrRows = null;
            FormsListTests.Drive(() => { using (var f = new ME.EShop.Forms.CKFinancniStatistikaForm(Shop.Login())) f.ShowIt(); }, f =>
            {
                arrRows = f.Controls.Find("dataGridView_CelkovyPrehled", true).OfType<ME.DataGridEx.DataGridView>().Single().GetAllObjects();
                f.Close();
            });
            object Val(int i, string strName) => arrRows[i].GetType().GetProperty(strName).GetValue(arrRows[i]);
            Assert.Equal(new object[] { "Zájezdy", "Nezájezdy", "Celkem" }, Enumerable.Range(0, 3).Select(i => Val(i, "Nazev")));
            foreach (string strSloupec in new[] { "Uhrazene", "Neuhrazene", "Celkem" })
                Assert.Equal((decimal)Val(0, strSloupec) + (decimal)Val(1, strSloupec), (decimal)Val(2, strSloupec));
        }

        /// <summary>The order states list (Stavy objednávek) shows the shop's states by their order.</summary>
        [Fact]
        public void SeznamStavuObjednavek_ShowsTheStatesInOrder()
        {
            string[] arrNazvy = null;
            FormsListTests.Drive(() => ME.EShop.Forms.SeznamStavuObjednavek.Run(new MasterInfo { DataManagerCached = Shop.Login() }), f =>
            {
                var grid = f.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                arrNazvy = grid.GetAllObjects().OfType<ObjednavkaExStav>().Select(a => a.Nazev).ToArray();
                f.Close();
            });
            Assert.Equal(new[] { "Nová", "Vyřizuje se", "Vyřízená" }, arrNazvy);
        }

        /// <summary>
        /// Runs a modal form and, while it (or a dialog it opens) is shown, hands the topmost form to
        /// step on each timer tick; step closes the forms when done.
        /// </summary>
        static void Drive(Action run, Action<Form> step)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == null) return;
                    if (form is SeznamObjednavek || form is ObjednavkaForm || form is SeznamFakturaUni || form is FakturaUniForm)
                        step(form);
                    else
                        form.Close();   // an unexpected message box: the test fails on its asserts
                };
                timer.Start();
                run();
            }
        }
    }
}
