using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class CatalogueFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CatalogueFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What the menu "Výrobci" does: SeznamVyrobcu.Run over the logged-in shop; the dialog shows
        /// the shop's manufacturers (read when it is open, then closed).
        /// </summary>
        [Fact]
        public void SeznamVyrobcu_Run_ShowsTheShopsManufacturers()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var grid = WhileOpen<SeznamVyrobcu>(() => SeznamVyrobcu.Run(master));
            var row = Assert.Single(grid.Rows);
            Assert.Equal(new[] { "Čajovna Praha", "http://cajovna.example", "1" }, row.Take(3));
        }

        /// <summary>
        /// The toolbar passes the current category: it is the selected row of the category list.
        /// </summary>
        [Fact]
        public void SeznamKategorii_Run_SelectsTheCategoryPassedIn()
        {
            var ds = Shop.Login();
            var master = new MasterInfo { DataManagerCached = ds };
            var grid = WhileOpen<SeznamKategorii>(() => SeznamKategorii.Run(master, ds.SelectByID<Kategorie>(2), null));
            Assert.Equal(3, grid.Rows.Length);   // the root and its two categories
            Assert.Contains("Příslušenství", grid.Rows[grid.Current][0]);
        }

        /// <summary>
        /// What the menu "Produkty" does: SeznamProduktu.Run over the logged-in shop; the list shows
        /// the shop's products.
        /// </summary>
        [Fact]
        public void SeznamProduktu_Run_ShowsTheShopsProducts()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var grid = WhileOpen<SeznamProduktu>(() => SeznamProduktu.Run(master));
            Assert.Contains(grid.Rows, r => r[1] == "Konvice Tetsubin");
        }

        /// <summary>
        /// What the menu item "Produkt" does: the editor over the product; a name changed and OK
        /// stores it, which a fresh read then shows.
        /// </summary>
        [Fact]
        public void ProduktForm_RunForm_OK_StoresTheChangedName()
        {
            var ds = Shop.Login();
            var saved = WhileEditing(() => ProduktForm.RunForm(ds, null, ds.SelectByID<Produkt>(2)),
                form => form.Controls.Find("textBox_Nazev", true).Single().Text = "Černý čaj Darjeeling");
            Assert.Equal(2, saved.ID);
            Assert.Equal("Černý čaj Darjeeling", Shop.Login().SelectByID<Produkt>(2).Nazev);
        }

        /// <summary>
        /// "Cena dohodou" stores the product with no price, whatever the price box holds.
        /// </summary>
        [Fact]
        public void ProduktForm_CenaDohodou_StoresZeroPrice()
        {
            var ds = Shop.Login();
            WhileEditing(() => ProduktForm.RunForm(ds, null, ds.SelectByID<Produkt>(1)), form =>
            {
                form.Controls.Find("textBox_Cena", true).Single().Text = "99";
                ((CheckBox)form.Controls.Find("checkBox_CenaDohodou", true).Single()).Checked = true;
                Assert.False(form.Controls.Find("textBox_Cena", true).Single().Enabled);
            });
            Assert.Equal(0m, Shop.Login().SelectByID<Produkt>(1).CenaBezDPH);
        }

        /// <summary>
        /// "Dle názvu" replaces an address that does not match the name by one made from the name;
        /// OK stores it with the product.
        /// </summary>
        [Fact]
        public void ProduktForm_NastavitDleNazvu_StoresTheUrlFromTheName()
        {
            var ds = Shop.Login();
            WhileEditing(() => ProduktForm.RunForm(ds, null, ds.SelectByID<Produkt>(1)), form =>
            {
                form.Controls.Find("textBox_Nazev", true).Single().Text = "Zelený čaj Gyokuro";
                ((Button)form.Controls.Find("button_NastavitDleNazvu", true).Single()).PerformClick();
            });
            Assert.Contains("gyokuro", Shop.Login().SelectByID<Produkt>(1).URL);
        }

        /// <summary>
        /// What "Vytvořit kopii produktu" does: the editor over a copy; OK stores it as a new
        /// product beside the original, in the original's categories.
        /// </summary>
        [Fact]
        public void ProduktForm_RunFormDuplicate_StoresACopy()
        {
            var ds = Shop.Login();
            var copy = WhileEditing(() => ProduktForm.RunFormDuplicate(ds, null, ds.SelectByID<Produkt>(3)),
                form => form.Controls.Find("textBox_Nazev", true).Single().Text = "Konvice Tetsubin (kopie)");
            var fresh = Shop.Login();
            Assert.NotEqual(3, copy.ID);
            Assert.Equal("Konvice Tetsubin (kopie)", fresh.SelectByID<Produkt>(copy.ID).Nazev);
            Assert.Equal("Konvice Tetsubin", fresh.SelectByID<Produkt>(3).Nazev);
            Assert.Contains(fresh.SelectAll<ProduktKategorie>(), a => a.ProduktID == copy.ID && a.KategorieID == 2);
        }

        /// <summary>
        /// What "Smazat produkt" does: after the question is answered yes, the product is gone.
        /// </summary>
        [Fact]
        public void ProduktForm_RunSmazat_Yes_DeletesTheProduct()
        {
            var ds = Shop.Login();
            var produkt = new Produkt(ds) { Nazev = "Na smazání" };
            produkt.UpdateSmart();
            Assert.NotNull(Shop.Login().SelectByID<Produkt>(produkt.ID));
            AnswerQuestion(DialogResult.Yes, () => ProduktForm.RunSmazat(produkt));
            Assert.Null(Shop.Login().SelectByID<Produkt>(produkt.ID));
        }

        /// <summary>
        /// The category list's Nová opens KategorieForm: an empty name is refused with the
        /// program's message and the editor stays open; the named category is stored under the
        /// root; Otevřít renames it; Smazat deletes it after the question.
        /// </summary>
        [Fact]
        public void SeznamKategorii_NewOpenDelete_ThroughKategorieForm()
        {
            var ds = Shop.Login();
            string strRefused = null;
            Kategorie nova = null;
            FormsListTests.Drive(() => SeznamKategorii.Run(new MasterInfo { DataManagerCached = ds }, null, null),
                f => FormsListTests.Click(f, "toolStripButton_Nova"),
                f => { Assert.IsType<KategorieForm>(f); FormsListTests.Ok(f); },
                f => { strRefused = FormsListTests.BoxText(f); f.Close(); },
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = "Šálky"; FormsListTests.Ok(f); },
                f => { nova = Shop.Login().SelectAll<Kategorie>().Single(a => a.Nazev == "Šálky"); var g = FormsListTests.Grid(f); g.CurrentCell = FormsListTests.Row(g, "Šálky").Cells[0]; FormsListTests.Click(f, "toolStripButton_Otevrit"); },
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = "Šálky a misky"; FormsListTests.Ok(f); },
                f => { Assert.Equal("Šálky a misky", Shop.Login().SelectByID<Kategorie>(nova.ID).Nazev); FormsListTests.Click(f, "toolStripButton_Smazat"); },
                f => f.DialogResult = DialogResult.Yes,
                f => f.Close());
            Assert.Equal("Položka \"Název\" nesmí být prázdná", strRefused);
            Assert.Equal("\\", ds.SelectByID<Kategorie>(nova.ParentID).Nazev);
            Assert.Null(Shop.Login().SelectByID<Kategorie>(nova.ID));
        }

        /// <summary>
        /// A product's price is kept without VAT; with VAT adds its rate (the kettle: 1290 at 21 %).
        /// </summary>
        [Fact]
        public void Produkt_CenaSDPH_AddsTheRateOfItsVat()
        {
            var produkt = Shop.Login().SelectByID<Produkt>(3);
            Assert.Equal((1290m, 21m, 1560.9m), (produkt.CenaBezDPH, produkt.ProcentoDPH, produkt.CenaSDPH));
        }

        /// <summary>Runs the modal product editor, lets fill change it once shown, then presses OK.</summary>
        static Produkt WhileEditing(System.Func<Produkt> run, System.Action<ProduktForm> fill)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ProduktForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    fill(form);
                    ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                };
                timer.Start();
                return run();
            }
        }

        /// <summary>Answers the message box that run shows (Mono shows it as a modal form).</summary>
        static void AnswerQuestion(DialogResult answer, System.Action run)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null) return;
                    timer.Stop();
                    box.DialogResult = answer;
                };
                timer.Start();
                run();
            }
        }

        /// <summary>Runs the modal list and reads its grid (cell texts, current row) once it is shown, then closes it.</summary>
        internal static (string[][] Rows, int Current) WhileOpen<TForm>(System.Action run, string strGrid = "dataGrid") where TForm : Form
        {
            (string[][], int) ret = (null, -1);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    var grid = form.Controls.Find(strGrid, true).OfType<DataGridView>().Single();
                    ret = (grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue?.ToString()).ToArray()).ToArray(),
                        grid.CurrentCell?.RowIndex ?? -1);
                    form.Close();
                };
                timer.Start();
                run();
            }
            return ret;
        }
    }
}
