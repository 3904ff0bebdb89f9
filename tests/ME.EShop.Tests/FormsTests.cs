/*
 * Tests for the form-binding helpers and the older list forms. `FormsTests` works on in-memory
 * records and bare controls: `EndInit` loads record values into controls, `CheckAndSave` or
 * `SaveToDB` converts control contents back through the setters, and `MasterInfo` and `Combo40`
 * are checked on their own. `FullDataGridFormsTests` opens modal lists against the
 * `ShopServerFixture`. While a list blocks, `WhileShown` uses WinForms timers polling
 * `Application.OpenForms` to press the list's buttons, fill each editor once, and answer message
 * boxes Yes while keeping their texts. Afterwards every result is checked through a fresh
 * `Shop.Login()`.
 */
using System;
using System.Linq;
using FentaNex.Sys;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ME.BaseForms;
using ME.Editor;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>
    /// Takes no fixture, because every record used here is built in memory.
    /// </summary>
    public class FormsTests
    {
        /// <summary>
        /// Minimal `IHasID` record; the `Combo40` test shows it is matched by `ID`, not by
        /// instance.
        /// </summary>
        class Row : IHasID
        {
            public int ID { get; set; }
        }

        /// <summary>
        /// `HasChanged` always returns true, so every accepted save reaches `UpdateSmart`.
        /// `Ulozeno` counts those calls, which tells a stored save from a refused one.
        /// </summary>
        class Zaznam : IHasChanged, IHasUpdateSmart
        {
            public int Pocet;
            public string Nazev;
            public DateTime Termin;
            public Row Typ;
            public int Ulozeno;
            public bool HasChanged() => true;
            public void UpdateSmart() => Ulozeno++;
        }

        /// <summary>
        /// Raises the protected `OnValidating` through reflection, as leaving the control would. It
        /// returns `e.Cancel`, so true means a handler refused the control's text.
        /// </summary>
        static bool Validating(Control c)
        {
            var e = new CancelEventArgs();
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            return e.Cancel;
        }

        [Fact]
        public void FormProcesor_LoadsTextBoxes_SavesConvertedValues_AndRefusesEmptyRequiredField()
        {
            var rec = new Zaznam { Pocet = 5, Nazev = "Stůl" };
            using (var form = new Form())
            {
                // Items are added before `EndInit`; the asserts right after `EndInit` show that
                // this is when values reach the controls.
                var proc = new FormProcesor<Zaznam>(form, rec);
                TextBox tbPocet = new TextBox(), tbNazev = new TextBox(), tbJenCist = new TextBox();
                proc.AddItem<int>(tbPocet, "Počet", a => a.Pocet, (a, v) => a.Pocet = v);
                proc.AddItemNotNull<string>(tbNazev, "Název", a => a.Nazev, (a, v) => a.Nazev = v);
                // An item given only a getter loads its value but makes the box read-only, as the
                // assert below checks.
                proc.AddItem<string>(tbJenCist, "Jen číst", a => a.Nazev);
                proc.EndInit();
                Assert.Equal("5", tbPocet.Text);
                Assert.True(tbJenCist.ReadOnly);

                tbPocet.Text = "7";
                tbNazev.Text = "  Židle ";
                // Converts "7" to the int 7, trims "  Židle " to "Židle", and calls `UpdateSmart`
                // once, so `Ulozeno` becomes 1.
                proc.CheckAndSave();
                Assert.Equal(7, rec.Pocet);
                Assert.Equal("Židle", rec.Nazev);
                Assert.Equal(1, rec.Ulozeno);

                // Whitespace only counts as empty for the not-null item. The thrown message names
                // the item's label, and `Ulozeno` stays 1, so nothing was saved.
                tbNazev.Text = "   ";
                var ex = Assert.Throws<ExceptionMessage>(() => proc.CheckAndSave());
                Assert.Contains("Název", ex.Message);
                Assert.Equal(1, rec.Ulozeno);
            }
        }

        [Fact]
        public void FormProcesorDatumACas_ShowsDateAndTime_SavesThem_AndRefusesBadDate()
        {
            var rec = new Zaznam { Termin = new DateTime(2026, 3, 5, 8, 15, 0) };
            using (var form = new Form())
            {
                var proc = new FormProcesor<Zaznam>(form, rec);
                TextBox tbDatum = new TextBox(), tbCas = new TextBox();
                // Binds one `DateTime` to two boxes. The time box shows hours and minutes
                // ("08:15"), and the date box text parses in cs-CZ.
                proc.AddItemsDatumCas(tbDatum, tbCas, new Label { Text = "Datum" }, new Label { Text = "Čas" }, a => a.Termin, (a, v) => a.Termin = v);
                proc.EndInit();
                Assert.Equal("08:15", tbCas.Text);
                Assert.Equal(new DateTime(2026, 3, 5), DateTime.Parse(tbDatum.Text, new System.Globalization.CultureInfo("cs-CZ")));

                // In cs-CZ, "6.4.2026" is day 6 of April. Combined with "17:30", it gives 6 April
                // 2026 17:30.
                tbDatum.Text = "6.4.2026";
                tbCas.Text = "17:30";
                proc.SaveToDB();
                Assert.Equal(new DateTime(2026, 4, 6, 17, 30, 0), rec.Termin);

                // There is no 32nd day or 13th month. Validating cancels, `SaveToDB` throws, and
                // `Termin` keeps the last saved value.
                tbDatum.Text = "32.13.2026";
                Assert.True(Validating(tbDatum));
                Assert.Throws<ExceptionMessage>(() => proc.SaveToDB());
                Assert.Equal(new DateTime(2026, 4, 6, 17, 30, 0), rec.Termin);
            }
        }

        [Fact]
        public void FormProcesorCombo40_OffersNullEntry_LoadsAndSavesTheChosenObject()
        {
            var arr = new[] { new Row { ID = 1 }, new Row { ID = 2 } };
            var rec = new Zaznam { Typ = new Row { ID = 2 } };
            using (var form = new Form())
            using (var combo = new Combo40())
            {
                var proc = new FormProcesor<Zaznam>(form, rec);
                // The null-entry text is inserted as item 0 as soon as the item is added, before
                // `EndInit`.
                proc.AddComboItem(combo, "Typ", arr, r => "Typ " + r.ID, a => a.Typ, (a, v) => a.Typ = v, "-- žádný --");
                Assert.Equal("-- žádný --", combo.Items[0]);
                proc.EndInit();
                // `EndInit` selects the entry of the record's current `Typ` (`ID` 2), so the text
                // reads "Typ 2".
                Assert.Equal("Typ 2", combo.Text);

                // Choosing the null entry at index 0 makes `SaveToDB` write null.
                combo.SelectedIndex = 0;
                proc.SaveToDB();
                Assert.Null(rec.Typ);
                // Selecting by displayed name saves the very array instance, as `Assert.Same`
                // checks.
                combo.ValueName = "Typ 1";
                proc.SaveToDB();
                Assert.Same(arr[0], rec.Typ);
            }
        }

        [Fact]
        public void FormProcesorCenaSDPH_ShowsNetRateAndGross_AndSavesThemAsShown()
        {
            // The data manager only serves as the owner passed to the `CiselnikDPH` constructors.
            var ds = new DataManager_Shopconnect_Client(new Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { }), new DataExClassFactory());
            var dph21 = new CiselnikDPH(ds) { ID = 1, ProcentoDPH = 21 };
            var dph12 = new CiselnikDPH(ds) { ID = 2, ProcentoDPH = 12 };
            // The gross price is computed from the rate: 100 at 21 % gives 121, which `EndInit`
            // shows below.
            var cena = new CenaPlusDph { CenaBezDPH = 100, SazbaDPH = dph21, CenaSDPH = dph21.ComputeCenaSDPH_Presna(100) };
            using (var form = new Form())
            {
                var proc = new FormProcesor<Zaznam>(form, new Zaznam());
                NumericUpDown nudBez = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 }, nudS = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 };
                var comboDph = new ComboBox();
                comboDph.Items.AddRange(new object[] { dph21, dph12 });
                // With the three labels and the setter left null, the constructor throws
                // `ArgumentNullException`.
                Assert.Throws<ArgumentNullException>(() => new FormProcesorItemCenaSDPH<Zaznam>(proc, nudBez, comboDph, nudS, null, null, null, a => cena, null));
                // The setter replaces the captured `cena`, so the asserts after the save read the
                // newly stored value.
                proc.AddFormItem(new FormProcesorItemCenaSDPH<Zaznam>(proc, nudBez, comboDph, nudS, new Label(), new Label(), new Label(), a => cena, (a, v) => cena = v));
                proc.EndInit();
                Assert.Equal(new object[] { 100m, dph21, 121m }, new object[] { nudBez.Value, comboDph.SelectedItem, nudS.Value });

                nudBez.Value = 200;
                comboDph.SelectedItem = dph12;
                // 200 at 12 % gives 224. The three controls are saved as shown: net, rate and
                // gross.
                nudS.Value = dph12.ComputeCenaSDPH_Presna(200);
                proc.SaveToDB();
                Assert.Equal(new object[] { 200m, dph12, 224m }, new object[] { cena.CenaBezDPH, cena.SazbaDPH, cena.CenaSDPH });
            }
        }

        /// <summary>
        /// `ID` 0 marks a new record. `UniqueIdent` is a fresh GUID for each instance, so two new
        /// records never share it.
        /// </summary>
        class Zaznam2 : IModelessIdent
        {
            public int ID { get; set; }
            public string UniqueIdent { get; } = Guid.NewGuid().ToString();
        }

        [Fact]
        public void MasterInfo_OpensOneModelessFormPerRecord_NewRecordKeepsItsFormAfterGettingID()
        {
            var master = new MasterInfo();
            int nCreated = 0;
            // Returns the form handed to the show callback. `nCreated` counts how often the
            // factory ran.
            Form Open(IModelessIdent rec)
            {
                Form opened = null;
                master.RegisterModelessForm<Form>(rec, () => { nCreated++; return new Form(); }, f => { opened = f; f.Show(); });
                return opened;
            }
            var recNew = new Zaznam2();
            // The first open of the unsaved record creates the form.
            Form form = Open(recNew);
            // Opening the same unsaved record again reuses that form.
            Open(recNew);
            // The record gets an `ID` while its form is open. The two opens below, by the same
            // instance and by another instance with `ID` 5, still find the same form, so
            // `nCreated` stays 1.
            recNew.ID = 5;
            Open(recNew);
            Open(new Zaznam2 { ID = 5 });
            Assert.Equal(1, nCreated);

            // Closing the form frees its record. The next open with `ID` 5 creates a second form,
            // making `nCreated` 2.
            form.Close();
            Open(new Zaznam2 { ID = 5 }).Close();
            Assert.Equal(2, nCreated);
            master.Dispose();
        }

        [Fact]
        public void Combo40_FindsValueByID_IgnoresDuplicateNames_AndReadOnlyKeepsOnlySelection()
        {
            using (var combo = new Combo40())
            {
                // Three rows; each is shown as "Řádek " plus its `ID`.
                combo.Init(new[] { new Row { ID = 1 }, new Row { ID = 2 }, new Row { ID = 3 } }, r => "Řádek " + r.ID);
                // Its name duplicates row 2, so after `FlushAdded` the count stays 3 and the
                // soft-added row is dropped.
                combo.AddSoft("Řádek 2", new Row { ID = 99 });
                combo.FlushAdded();
                Assert.Equal(3, combo.Items.Count);

                combo.Value = new Row { ID = 2 };   // another instance, same ID
                Assert.Equal("Řádek 2", combo.Text);
                Assert.Equal(2, ((Row)combo.Value).ID);

                combo.Value = new Row { ID = 7 };   // not in the list: nothing selected
                Assert.Equal(-1, combo.SelectedIndex);

                // Selects by displayed name. Turning on `ReadOnly` then leaves only the selected
                // item, and `Value` still resolves to row 3.
                combo.ValueName = "Řádek 3";
                combo.ReadOnly = true;
                Assert.Equal(new object[] { "Řádek 3" }, combo.Items.Cast<object>().ToArray());
                Assert.Equal(3, ((Row)combo.Value).ID);
            }
        }
    }

    /// <summary>
    /// The older lists of the travel agency and the hotel (FormFullDataGrid: toolbar Nový, Otevřít,
    /// Smazat over an editor of the row) against the shop-server stand-in.
    /// </summary>
    public class FullDataGridFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public FullDataGridFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The toolbar buttons are private fields of `FormFullDataGrid`. Invoking
        /// `ToolBar.OnButtonClick` runs the same handler a click runs, synchronously, so an editor
        /// it opens modally blocks this call until it closes.
        /// </summary>
        internal static void Press(Form list, string strButton)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var btn = (ToolBarButton)typeof(ME.WinForm.FormFullDataGrid).GetField(strButton, flags).GetValue(list);
            typeof(ToolBar).GetMethod("OnButtonClick", flags).Invoke(btn.Parent, new object[] { new ToolBarButtonClickEventArgs(btn) });
        }

        /// <summary>
        /// Gives each row of the list's "dataGrid" as an array of cell values; the tests find rows
        /// by a cell they contain.
        /// </summary>
        static object[][] Rows(Form list) =>
            list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single().GetRowsArray().Cast<object[]>().ToArray();

        /// <summary>
        /// Runs the modal list; once shown, act presses its buttons; an editor it opens gets fill,
        /// message boxes are answered yes and their texts collected; then the list is closed.
        /// </summary>
        static string[] WhileShown<TList, TEditor>(Action run, Action<TList> act, Action<TEditor> fill) where TList : Form where TEditor : Form
        {
            var messages = new System.Collections.Generic.List<string>();
            // A `System.Windows.Forms.Timer` ticks on the UI thread, including inside the modal
            // loops of the list and of any editor opened from it.
            Timer Every(Action tick) { var t = new Timer { Interval = 50 }; t.Tick += (s, e) => tick(); t.Start(); return t; }
            bool bActed = false;
            var editorsFilled = new System.Collections.Generic.HashSet<Form>();
            using (Every(() =>
            {
                // A box is found by its type name and taken only while visible with no result yet,
                // so a box already answered is not counted twice while it closes.
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                if (box == null) return;
                // The shown text is read from the private field `msgbox_text`.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                // Setting `DialogResult` on a modal form closes it with that result.
                box.DialogResult = DialogResult.Yes;
            }))
            using (Every(() =>
            {
                // Each editor instance is filled only once. An editor that refuses OK stays
                // visible, and without the set it would be filled again on every tick.
                var editor = Application.OpenForms.OfType<TEditor>().FirstOrDefault(f => f.Visible && !editorsFilled.Contains(f));
                if (editor == null) return;
                editorsFilled.Add(editor);
                fill(editor);
            }))
            using (Every(() =>
            {
                var list = Application.OpenForms.OfType<TList>().FirstOrDefault(f => f.Visible);
                // `bActed` lets `act` run only once. If `act` opens a modal editor, it waits
                // inside that loop while the other timers fill the editor and answer boxes.
                if (list == null || bActed) return;
                bActed = true;
                act(list);
                // Closing the list ends its modal loop, so `run` returns and the timers are
                // disposed.
                list.Close();
            }))
                run();
            return messages.ToArray();
        }

        /// <summary>Presses OK; an editor that refuses its values and stays open is then closed by Storno.</summary>
        static void OK(Form editor)
        {
            // An editor that refuses its values stays visible after OK. Storno then closes it,
            // otherwise the modal loop would never end.
            editor.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
            if (editor.Visible) editor.Controls.Find("button_Cancel", true).OfType<Button>().Single().PerformClick();
        }

        /// <summary>
        /// Destination regions (menu CK_Oblasti): Nový opens the region editor under the seed's
        /// destination country, OK inserts the named region; Otevřít renames it; Smazat deletes it
        /// after the question. Each change shows in the list at once and in a fresh read.
        /// </summary>
        [Fact]
        public void SeznamCKDestinaceOblasti_NewOpenDelete_AreSaved()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            // Each round opens a new list, so it shows rows read fresh.
            void Run() { using (var f = new SeznamCKDestinaceOblasti(master, null)) f.ShowIt(); }
            string strNazev = "Kréta";
            int nID = 0;
            WhileShown<SeznamCKDestinaceOblasti, CKDestinaceOblastForm>(Run, list => Press(list, "toolBarButton_Novy"), f =>
            {
                f.Controls.Find("textBox_Nazev", true).Single().Text = strNazev;
                OK(f);
            });
            // The new region's `ID` is taken from a fresh read by its name and used by the next
            // two rounds.
            nID = Shop.Login().SelectAll<CKDestinaceOblast>().Single(a => a.Nazev == "Kréta").ID;

            strNazev = "Kréta – sever";
            WhileShown<SeznamCKDestinaceOblasti, CKDestinaceOblastForm>(Run, list =>
            {
                var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                // The row must be current before Otevřít; it is found by the old name.
                grid.CurrentRowIndex = Array.FindIndex(Rows(list), r => r.Contains("Kréta"));
                Press(list, "toolBarButton_Otevrit");
                // Runs after the editor has closed, because `Press` returned only then; the list
                // already shows the new name.
                Assert.Contains(Rows(list), r => r.Contains("Kréta – sever"));
            }, f => { f.Controls.Find("textBox_Nazev", true).Single().Text = strNazev; OK(f); });
            Assert.Equal("Kréta – sever", Shop.Login().SelectByID<CKDestinaceOblast>(nID).Nazev);

            var messages = WhileShown<SeznamCKDestinaceOblasti, CKDestinaceOblastForm>(Run, list =>
            {
                var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                grid.CurrentRowIndex = Array.FindIndex(Rows(list), r => r.Contains("Kréta – sever"));
                Press(list, "toolBarButton_Smazat");
            }, f => { });
            // The confirmation was answered Yes by the message timer, which recorded its text.
            Assert.Contains("Chcete opravdu smazat vybrané záznamy (celkem 1)?", messages);
            Assert.Null(Shop.Login().SelectByID<CKDestinaceOblast>(nID));
        }

        /// <summary>
        /// The editors' own check: OK on a region with no name shows "Nastavte název" and the
        /// editor stays open (Storno then closes it, nothing is stored).
        /// </summary>
        [Fact]
        public void CKDestinaceOblastForm_EmptyName_IsRefusedAndTheEditorStaysOpen()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            bool bStillOpen = false;
            var messages = WhileShown<SeznamCKDestinaceOblasti, CKDestinaceOblastForm>(() => { using (var f = new SeznamCKDestinaceOblasti(master, null)) f.ShowIt(); },
                list => Press(list, "toolBarButton_Novy"), f =>
                {
                    f.Controls.Find("textBox_Nazev", true).Single().Text = "  ";
                    // Clicks OK directly rather than through `OK`, so visibility can be read
                    // between OK and Storno. The refusal box is answered by the message timer.
                    f.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                    bStillOpen = f.Visible;
                    f.Controls.Find("button_Cancel", true).OfType<Button>().Single().PerformClick();
                });
            Assert.True(bStillOpen);
            Assert.Contains("Nastavte název", messages);
            // Only the one region already present remains; the refused and cancelled one was not
            // stored.
            Assert.Single(Shop.Login().SelectAll<CKDestinaceOblast>());
        }

        /// <summary>
        /// Hotel rooms (menu Hotel_Pokoje): Nový opens the room editor over an empty room; its number
        /// filled in and OK inserts the room.
        /// </summary>
        [Fact]
        public void SeznamHotelPokoj_New_InsertsTheRoom()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var messages = WhileShown<ME.EShop.FormOld.SeznamHotelPokoj, ME.EShop.FormsOld.HotelPokoj>(() => ME.EShop.FormOld.SeznamHotelPokoj.Run(master),
                list => Press(list, "toolBarButton_Novy"), f =>
                {
                    ((NumericUpDown)f.Controls.Find("numericUpDown_CisloPokoje", true).Single()).Value = 102;
                    ((ComboBox)f.Controls.Find("comboEx_TypPokoje", true).Single()).SelectedIndex = 1;   // Dvoulůžkový
                    // With a number and type set, OK is accepted; the empty `messages` below shows
                    // no refusal was shown.
                    OK(f);
                });
            Assert.Empty(messages);
            Assert.Contains(Shop.Login().SelectAll<HotelPokoj>(), a => a.CisloPokoje == 102);
        }

        /// <summary>
        /// A stored room renumbered to the number another room has: refused, no second room 101.
        /// </summary>
        [Fact]
        public void SeznamHotelPokoj_RenumberToExistingNumber_IsRefused()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            // Stored before the list opens, so it is among the rows the list reads.
            new HotelPokoj(Shop.Login()) { CisloPokoje = 103, TypPokojeID = 1 }.Insert();
            var messages = WhileShown<ME.EShop.FormOld.SeznamHotelPokoj, ME.EShop.FormsOld.HotelPokoj>(() => ME.EShop.FormOld.SeznamHotelPokoj.Run(master),
                list =>
                {
                    var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                    // Finds the room by any cell whose text is "103".
                    grid.CurrentRowIndex = Array.FindIndex(Rows(list), r => r.Any(c => c?.ToString() == "103"));
                    Press(list, "toolBarButton_Otevrit");
                }, f =>
                {
                    ((NumericUpDown)f.Controls.Find("numericUpDown_CisloPokoje", true).Single()).Value = 101;
                    // OK is refused with the message below, and the helper then closes the editor
                    // with Storno.
                    OK(f);
                });
            Assert.Contains("Pokoj čísla 101 už v databázi existuje", messages);
            Assert.Single(Shop.Login().SelectAll<HotelPokoj>(), a => a.CisloPokoje == 101);
        }

        /// <summary>
        /// Hotel rooms: Smazat from the list's own menu (Pokoj) deletes the selected room after the
        /// question, as the toolbar's Smazat does.
        /// </summary>
        [Fact]
        public void SeznamHotelPokoj_MenuSmazat_DeletesTheSelectedRoom()
        {
            var pokoj = new HotelPokoj(Shop.Login()) { CisloPokoje = 104, TypPokojeID = 1 };
            pokoj.Insert();
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var messages = WhileShown<ME.EShop.FormOld.SeznamHotelPokoj, ME.EShop.FormsOld.HotelPokoj>(() => ME.EShop.FormOld.SeznamHotelPokoj.Run(master),
                list =>
                {
                    var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                    grid.CurrentRowIndex = Array.FindIndex(Rows(list), r => r.Any(c => c?.ToString() == "104"));
                    // Clicks the item at index 3 of the list's first menu; the delete question
                    // collected below shows it is Smazat.
                    list.Menu.MenuItems[0].MenuItems[3].PerformClick();
                }, f => { });
            Assert.Contains("Chcete opravdu smazat vybrané záznamy (celkem 1)?", messages);
            Assert.Null(Shop.Login().SelectByID<HotelPokoj>(pokoj.ID));
        }

        /// <summary>
        /// Insurance types (menu CK_TypyPojisteni): Smazat from the list's own menu deletes the
        /// selected type after the question, as the toolbar's Smazat does.
        /// </summary>
        [Fact]
        public void SeznamCKTypPojisteni_MenuSmazat_DeletesTheSelectedType()
        {
            var typ = new CKTypPojisteni(Shop.Login()) { Nazev = "Storno zájezdu", DenniSazba = 25m };
            typ.Insert();
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var messages = WhileShown<SeznamCKTypPojisteni, FormCKTypPojisteni>(() => { using (var f = new SeznamCKTypPojisteni(master)) f.ShowIt(); },
                list =>
                {
                    var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                    // The row holding the inserted type's name is made current before the menu's
                    // Smazat is clicked.
                    grid.CurrentRowIndex = Array.FindIndex(Rows(list), r => r.Contains("Storno zájezdu"));
                    list.Menu.MenuItems[0].MenuItems[3].PerformClick();
                }, f => { });
            Assert.Contains("Chcete opravdu smazat vybrané záznamy (celkem 1)?", messages);
            Assert.Null(Shop.Login().SelectByID<CKTypPojisteni>(typ.ID));
        }
    }
}
