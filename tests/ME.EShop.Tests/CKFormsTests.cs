using System.Linq;
using System.Windows.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FullDataGridFormsTests;

namespace ME.EShop.Tests
{
    public class CKFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CKFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Nový" in the insurance-type list opens: FormCKTypPojisteni, filled in and confirmed,
        /// inserts the insurance type into the shop.
        /// </summary>
        [Fact]
        public void FormCKTypPojisteni_ShowNew_InsertsTheFilledInType()
        {
            var ds = Shop.Login();
            bool bSaved;
            using (var form = new FormCKTypPojisteni(new MasterInfo { DataManagerCached = ds }))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Nazev", true).Single().Text = " Storno zájezdu ";
                    ((NumericUpDown)form.Controls.Find("numericUpDown_DenniSazba", true).Single()).Value = 25m;
                    form.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                };
                timer.Start();
                bSaved = form.ShowNew(null);
            }

            Assert.True(bSaved);
            var typ = Assert.Single(ds.SelectAll<CKTypPojisteni>());
            Assert.Equal(("Storno zájezdu", 25m), (typ.Nazev, typ.DenniSazba));

            // The list the menu opens (its toolbar images come from its .resx) shows the new type.
            int nRows = -1;
            using (var list = new SeznamCKTypPojisteni(new MasterInfo { DataManagerCached = ds }))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (!list.Visible) return;
                    timer.Stop();
                    nRows = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single().GetRowsArray().Count;
                    list.Close();
                };
                timer.Start();
                list.ShowIt();
            }
            Assert.Equal(1, nRows);
        }

        /// <summary>
        /// Starts a timer that, once a visible TForm is open, stops and runs act on it (act may open
        /// further modal forms; their own timers run meanwhile).
        /// </summary>
        internal static Timer WhenShown<TForm>(System.Action<TForm> act) where TForm : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }

        internal static T Find<T>(Form form, string strName) where T : Control =>
            form.Controls.Find(strName, true).OfType<T>().Single();

        /// <summary>
        /// "Nové" in the hotels list: FormCKHotel, filled in and confirmed, saves the hotel with its
        /// resort and address; the list shows it beside the seed's hotel and a fresh read gives it back.
        /// </summary>
        [Fact]
        public void SeznamCKHotely_Nove_SavesTheHotelWithItsAddress()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            int nRows = -1;
            using (var list = new SeznamCKHotely(master, null))
            using (WhenShown<FormCKHotel>(form =>
            {
                Find<TextBox>(form, "textBox_Nazev").Text = "Hotel Adriatic";
                Find<ComboBox>(form, "comboEx_DestinaceStredisko").SelectedIndex = 1;
                Find<TextBox>(form, "textBox_Obec").Text = "Poreč";
                Find<CheckBox>(form, "checkBox_JeTip").Checked = true;
                Find<Button>(form, "button_OK").PerformClick();
            }))
            using (WhenShown<SeznamCKHotely>(form =>
            {
                form.Menu.MenuItems[0].MenuItems[0].PerformClick();
                nRows = Find<ME.DataGridEx.DataGridView>(form, "DataGrid").GetRowsArray().Count;
                form.Close();
            }))
                list.ShowIt();

            Assert.Equal(2, nRows);
            var hotel = Assert.Single(Shop.Login().SelectAll<CKHotel>(), h => h.Nazev == "Hotel Adriatic");
            Assert.Equal((true, "Poreč", "Mikulov"), (hotel.JeTip, hotel.Adresa.Obec, hotel.DestinaceStredisko.Nazev));
        }

        /// <summary>
        /// "Smazat" in the hotels list (its toolbar is cleared, so the menu is the only delete): the
        /// selected hotel, confirmed, is deleted; the seed's hotel stays.
        /// </summary>
        [Fact]
        public void SeznamCKHotely_Smazat_DeletesTheSelectedHotel()
        {
            var hotel = new CKHotel(Shop.Login()) { Nazev = "Hotel Riviera", DestinaceStrediskoID = 1 };
            hotel.Insert();
            using (var list = new SeznamCKHotely(new MasterInfo { DataManagerCached = Shop.Login() }, null))
            using (var yes = new Timer { Interval = 50 })
            using (WhenShown<SeznamCKHotely>(form =>
            {
                var grid = Find<ME.DataGridEx.DataGridView>(form, "DataGrid");
                grid.CurrentRowIndex = System.Array.FindIndex(grid.GetRowsArray().Cast<object[]>().ToArray(), r => r.Contains("Hotel Riviera"));
                form.Menu.MenuItems[0].MenuItems[3].PerformClick();
                form.Close();
            }))
            {
                yes.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.OfType<Form>().Where(b => b.GetType().Name == "MessageBoxForm" && b.Visible).ToArray())
                        box.DialogResult = DialogResult.Yes;
                };
                yes.Start();
                list.ShowIt();
            }
            Assert.Null(Shop.Login().SelectByID<CKHotel>(hotel.ID));
            Assert.Contains(Shop.Login().SelectAll<CKHotel>(), h => h.Nazev == "Hotel U Čajovny");
        }
    }
}

namespace ME.EShop.Tests
{
    /// <summary>
    /// Reservations, on a shop of their own (the lists' row counts stay the test's own).
    /// </summary>
    public class CKRezervaceFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CKRezervaceFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Nový" in the reservations list opens: FormCKRezervace with a hotel, an orderer and a
        /// traveller added through FormCKRezervaceCestujici saves all three under the next free
        /// number; editing it again keeps the number and the traveller; the reservations list shows
        /// it beside the seed's one and the travellers list shows the traveller.
        /// </summary>
        [Fact]
        public void FormCKRezervace_NewThenEdit_SavesOrdererAndTraveller()
        {
            var ds = Shop.Login();
            var master = new MasterInfo { DataManagerCached = ds };

            bool bSaved;
            using (var form = new FormCKRezervace(master))
            using (CKFormsTests.WhenShown<FormCKRezervaceCestujici>(f =>
            {
                CKFormsTests.Find<TextBox>(f, "textBox_Prijmeni").Text = "Novák";
                CKFormsTests.Find<TextBox>(f, "textBox_Jmeno").Text = "Petr";
                CKFormsTests.Find<Button>(f, "button_OK").PerformClick();
            }))
            using (CKFormsTests.WhenShown<FormCKRezervace>(f =>
            {
                CKFormsTests.Find<ComboBox>(f, "comboEx_Hotel").SelectedIndex = 1;
                CKFormsTests.Find<TextBox>(f, "textBox_ObjednavatelPrijmeni").Text = "Nováková";
                CKFormsTests.Find<TabControl>(f, "tabControl").SelectedIndex = 1;
                CKFormsTests.Find<Button>(f, "button_CestujiciNovy").PerformClick();
                CKFormsTests.Find<Button>(f, "button_OK").PerformClick();
            }))
                bSaved = form.ShowNew(null);

            Assert.True(bSaved);
            var rez = Assert.Single(Shop.Login().SelectAll<CKRezervace>(), r => r.ID != 1);
            Assert.Equal((2026002, "Hotel U Čajovny", "Nováková"), (rez.CisloRezervace, rez.Hotel.Nazev, rez.Objednavatel.Prijmeni));
            Assert.Equal("Novák", Assert.Single(rez.Cestujici).Prijmeni);

            using (var form = new FormCKRezervace(master))
            using (CKFormsTests.WhenShown<FormCKRezervace>(f =>
            {
                CKFormsTests.Find<TextBox>(f, "textBox_PoznamkaNaRoomingListUbytovani").Text = "Pozdní příjezd";
                CKFormsTests.Find<Button>(f, "button_OK").PerformClick();
            }))
                Assert.Equal(DialogResult.OK, form.ShowEdit(rez, null));

            rez = Shop.Login().SelectByID<CKRezervace>(rez.ID);
            Assert.Equal((2026002, "Pozdní příjezd"), (rez.CisloRezervace, rez.PoznamkaNaRoomingListUbytovani));
            Assert.Equal("Petr", Assert.Single(rez.Cestujici).Jmeno);

            int nRezervace = -1;
            using (var list = new SeznamCKRezervaci(new MasterInfo { DataManagerCached = Shop.Login() }))
            using (CKFormsTests.WhenShown<SeznamCKRezervaci>(f =>
            {
                nRezervace = CKFormsTests.Find<ME.DataGridEx.DataGridView>(f, "DataGrid").GetRowsArray().Count;
                f.Close();
            }))
                list.ShowIt();
            Assert.Equal(2, nRezervace);

            int nRows = -1;
            using (var list = new SeznamCKRezervaceCestujici(new MasterInfo { DataManagerCached = Shop.Login() }))
            using (CKFormsTests.WhenShown<SeznamCKRezervaceCestujici>(f =>
            {
                nRows = CKFormsTests.Find<ME.DataGridEx.DataGridView>(f, "dataGrid").GetRowsArray().Count;
                f.Close();
            }))
                list.ShowIt();
            Assert.Equal(1, nRows);
        }
    }
}

namespace ME.EShop.Tests
{
    /// <summary>
    /// The period dialog of the reservations list's documents, on a shop of its own (it adds an
    /// insurance type).
    /// </summary>
    public class CKRoomingListTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CKRoomingListTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// "Výstup pro pojišťovnu": the arrivals period chosen in FormRoomingListSettings picks the
        /// seed's July reservation (the default period, this week, holds none); its insured
        /// traveller goes to the clipboard with 10 insured days (a day either side of 4.–11. 7.).
        /// </summary>
        [Fact]
        public void VystupProPojistovnu_ThePeriodChosenPicksTheReservations()
        {
            var ds = Shop.Login();
            var typ = new CKTypPojisteni(ds) { Nazev = "Léčebné výlohy", DenniSazba = 20m, ExportovatProPojistovnu = true };
            typ.Insert();
            var osoba = new Osoba(ds) { Prijmeni = "Svoboda", Jmeno = "Jan" };
            osoba.Insert();
            new CKRezervaceCestujici(ds) { CKRezervaceID = 1, OsobaID = osoba.ID, TypPojisteniID = typ.ID }.Insert();

            string strVystup = null;
            using (var list = new SeznamCKRezervaci(new MasterInfo { DataManagerCached = Shop.Login() }))
            using (var closer = new Timer { Interval = 50 })
            using (CKFormsTests.WhenShown<FormRoomingListSettings>(f =>
            {
                f.NastupOd = new System.DateTime(2026, 7, 1);
                f.NastupDo = new System.DateTime(2026, 7, 10);
                CKFormsTests.Find<Button>(f, "button_OK").PerformClick();
            }))
            using (CKFormsTests.WhenShown<SeznamCKRezervaci>(f =>
            {
                f.Menu.MenuItems[1].MenuItems[1].PerformClick();
                strVystup = Clipboard.GetText();
                f.Close();
            }))
            {
                // The message that the list is on the clipboard is closed when it shows.
                closer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.OfType<Form>().Where(b => b.GetType().Name == "MessageBoxForm" && b.Visible).ToArray())
                        box.Close();
                };
                closer.Start();
                list.ShowIt();
            }

            Assert.Contains("Svoboda\tJan\t", strVystup);
            Assert.Contains("\t20\t200\n", strVystup);
        }
    }
}

namespace ME.EShop.Tests
{
    /// <summary>
    /// The travel agency's plain lists (carriers, payments, invoices, series, orderers) and the
    /// editors their Nový/Otevřít open, on a shop of their own.
    /// </summary>
    public class CKSeznamyFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CKSeznamyFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// Runs the orderers list; once shown, act presses a button; the editor it opens gets fill
        /// (then OK, or Storno if it stays open); message boxes are answered and collected.
        /// </summary>
        string[] Orderers(System.Action<SeznamObjednavatelu> act, System.Action<CKZakaznikForm> fill)
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var messages = new System.Collections.Generic.List<string>();
            Timer Every(System.Action tick) { var t = new Timer { Interval = 50 }; t.Tick += (s, e) => tick(); t.Start(); return t; }
            bool bActed = false, bFilled = false;
            using (Every(() =>
            {
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                if (box == null) return;
                messages.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                box.DialogResult = DialogResult.OK;
            }))
            using (Every(() =>
            {
                var editor = Application.OpenForms.OfType<CKZakaznikForm>().FirstOrDefault(f => f.Visible);
                if (editor == null || bFilled) return;
                bFilled = true;
                fill(editor);
                CKFormsTests.Find<Button>(editor, "button_OK").PerformClick();
                if (editor.Visible) CKFormsTests.Find<Button>(editor, "button_Cancel").PerformClick();
            }))
            using (Every(() =>
            {
                var list = Application.OpenForms.OfType<SeznamObjednavatelu>().FirstOrDefault(f => f.Visible);
                if (list == null || bActed) return;
                bActed = true;
                act(list);
                list.Close();
            }))
            using (var f = new SeznamObjednavatelu(master))
                f.ShowIt();
            return messages.ToArray();
        }

        /// <summary>
        /// Orderers (menu CK_Objednavatele): Nový opens CKZakaznikForm, OK inserts the orderer with
        /// its person; Otevřít on its row renames it; an empty surname is refused with "Nastavte
        /// příjmení" and nothing more is stored.
        /// </summary>
        [Fact]
        public void SeznamObjednavatelu_NewOpen_AreSavedAndEmptySurnameRefused()
        {
            Orderers(list => Press(list, "toolBarButton_Novy"), f =>
            {
                CKFormsTests.Find<TextBox>(f, "textBox_Jmeno").Text = "Petr";
                CKFormsTests.Find<TextBox>(f, "textBox_Prijmeni").Text = " Dvořák ";
                CKFormsTests.Find<TextBox>(f, "textBox_Obec").Text = "Brno";
            });
            var zakaznik = Assert.Single(Shop.Login().SelectAll<CKZakaznik>());
            Assert.Equal(("Petr", "Dvořák", "Brno"), (zakaznik.Jmeno, zakaznik.Prijmeni, zakaznik.Obec));

            Orderers(list =>
            {
                CKFormsTests.Find<ME.DataGridEx.DataGridView>(list, "dataGrid").CurrentRowIndex = 0;
                Press(list, "toolBarButton_Otevrit");
            }, f => CKFormsTests.Find<TextBox>(f, "textBox_Prijmeni").Text = "Dvořáková");
            Assert.Equal("Dvořáková", Shop.Login().SelectByID<CKZakaznik>(zakaznik.ID).Prijmeni);

            var messages = Orderers(list => Press(list, "toolBarButton_Novy"), f => CKFormsTests.Find<TextBox>(f, "textBox_Jmeno").Text = "Jan");
            Assert.Contains("Nastavte příjmení", messages);
            Assert.Single(Shop.Login().SelectAll<CKZakaznik>());
        }
    }
}
