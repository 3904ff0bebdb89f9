using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FullDataGridFormsTests;

namespace ME.EShop.Tests
{
    /// <summary>
    /// Lists over ME.DataGridEx.DataGridView (FormFullDataGrid) opened as the menu opens them, and the
    /// spin boxes of their editors, driven while the modal windows are shown.
    /// </summary>
    public class OldGridListsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public OldGridListsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>Runs the modal list; once shown, act gets it; each editor opened is handed to the next of editors; then the list is closed.</summary>
        static void WhileShown<TList>(Action run, Action<TList, ME.DataGridEx.DataGridView> act, params Action<Form>[] editors) where TList : Form
        {
            var queue = new Queue<Action<Form>>(editors);
            var seen = new HashSet<Form>();
            Timer Every(Action<Form> tick, Func<Form, bool> which)
            {
                var t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && which(f) && !seen.Contains(f));
                    if (form != null && seen.Add(form)) tick(form);
                };
                t.Start();
                return t;
            }
            ME.DataGridEx.DataGridView Grid(Control c) => c as ME.DataGridEx.DataGridView ?? c.Controls.Cast<Control>().Select(Grid).FirstOrDefault(g => g != null);
            using (Every(f => queue.Dequeue()(f), f => f is ME.WinForm.FormEditBase))
            using (Every(f => { act((TList)f, Grid(f)); f.Close(); }, f => f is TList))
                run();
        }

        static void Click(Form editor, string strButton) => editor.Controls.Find(strButton, true).OfType<Button>().Single().PerformClick();

        /// <summary>
        /// Typy jídel: the seed's one row shows when the list opens; a row added by Nový shows, and
        /// selecting it moves the current row, so Otevřít opens it (Mono's DataGrid failed on the first
        /// row of an empty list: that row stayed hidden).
        /// </summary>
        [Fact]
        public void TypyJidla_RowsShowOnOpen_OtevritOpensTheSelectedRow()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            int nShownOnOpen = -1, nShownAfterNew = -1;
            string strOpened = null;
            WhileShown<SeznamRestauraceTypyJidla>(() => SeznamRestauraceTypyJidla.RunForm(master), (list, grid) =>
            {
                nShownOnOpen = grid.VisibleRowCount;
                Press(list, "toolBarButton_Novy");
                nShownAfterNew = grid.VisibleRowCount;
                grid.CurrentRowIndex = Array.FindIndex(grid.GetRowsArray().Cast<object[]>().ToArray(), r => r.Contains("Dezerty"));
                Press(list, "toolBarButton_Otevrit");
            },
            f => { f.Controls.Find("textBox_Nazev", true).Single().Text = "Dezerty"; Click(f, "button_OK"); },
            f => { strOpened = f.Controls.Find("textBox_Nazev", true).Single().Text; Click(f, "button_Cancel"); });
            Assert.Equal(new object[] { 1, 2, "Dezerty" }, new object[] { nShownOnOpen, nShownAfterNew, strOpened });
        }

        /// <summary>
        /// Hotel → Obsazení pokojů fills its grid in one go (SuspendLayoutEx): with a second room
        /// added to the seed's, both room rows show.
        /// </summary>
        [Fact]
        public void ObsazeniPokoju_ShowsARowPerRoom()
        {
            var ds = Shop.Login();
            new ME.EShop.DataEx.HotelPokoj(ds) { CisloPokoje = 102, TypPokojeID = 1 }.Insert();
            int nShown = -1;
            WhileShown<ME.EShop.FormOld.HotelObsazeniPokoju>(() => ME.EShop.FormOld.HotelObsazeniPokoju.Run(new MasterInfo { DataManagerCached = Shop.Login() }),
                (list, grid) => nShown = grid.VisibleRowCount);
            Assert.Equal(2, nShown);
        }

        /// <summary>
        /// Obsazení pokojů, Ctrl + left click on a room's name (its row header, no day column):
        /// nothing is marked, no block is stored and no error shows.
        /// </summary>
        [Fact]
        public void ObsazeniPokoju_CtrlClickOnRoomName_MarksNothing()
        {
            int nRezervaci = Shop.Login().SelectAll<ME.EShop.DataEx.HotelRezervace>().Count();
            var changeX = typeof(ME.EShop.FormOld.HotelObsazeniPokoju).GetMethod("ChangeX", BindingFlags.NonPublic | BindingFlags.Instance);
            Exception error = null;
            WhileShown<ME.EShop.FormOld.HotelObsazeniPokoju>(() => ME.EShop.FormOld.HotelObsazeniPokoju.Run(new MasterInfo { DataManagerCached = Shop.Login() }), (list, grid) =>
            {
                var cell = grid.GetCellBounds(0, 0);
                try { changeX.Invoke(list, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X - 5, cell.Y + cell.Height / 2, 0) }); }
                catch (TargetInvocationException ex) { error = ex.InnerException; }
            });
            Assert.Null(error);
            Assert.Equal(nRezervaci, Shop.Login().SelectAll<ME.EShop.DataEx.HotelRezervace>().Count());
        }

        /// <summary>
        /// Restaurace → Menu, Nový: a number typed into the Pořadí spin box (its text box, as a key
        /// press changes it) is stored, not 0.
        /// </summary>
        [Fact]
        public void RestauraceMenu_New_StoresTheOrderTypedIntoTheSpinBox()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            WhileShown<SeznamRestauraceMenu>(() => SeznamRestauraceMenu.RunForm(master), (list, grid) => Press(list, "toolBarButton_Novy"), f =>
            {
                f.Controls.Find("textBox_Nazev", true).Single().Text = "Polední menu";
                f.Controls.Find("numericUpDown_Poradi", true).Single().Controls.OfType<TextBox>().Single().Text = "3";
                Click(f, "button_OK");
            });
            Assert.Equal(3, Shop.Login().SelectAll<RestauraceMenu>().Single(a => a.Nazev == "Polední menu").Poradi);
        }

        /// <summary>
        /// Hotel → Pokoje → Otevřít → Ceny: 1250 typed into Základní cena's "1 Lůž.:" cell (key
        /// presses to the cell's DataGridTextBox, which threw without its grid), then OK, whose focus
        /// ends the edit: the price is stored.
        /// </summary>
        [Fact]
        public void HotelPokoj_PriceTypedIntoZakladniCena_IsStored()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            FormsListTests.Drive(() => ME.EShop.FormOld.SeznamHotelPokoj.Run(master), list => list.BeginInvoke((Action)(() => Press(list, "toolBarButton_Otevrit"))), f =>
            {
                ((TabControl)f.Controls.Find("tabControl1", true).Single()).SelectedIndex = 1;
                var ceny = (ME.DataGridEx.DataGridView)f.Controls.Find("dataGridView_ZakladniCena", true).Single();
                ceny.CurrentCell = new DataGridCell(0, 0);
                var box = ceny.Controls.OfType<DataGridTextBox>().Single(b => b.Visible);
                foreach (char c in "1250")
                    wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });   // WM_CHAR
                f.Controls.Find("button_OK", true).Single().Focus();
                Click(f, "button_OK");
            }, list => list.Close());
            Assert.Equal(1250m, Shop.Login().SelectAll<ME.EShop.DataEx.HotelPokoj>().Single().ZakladniCena.CenyLuzek[0].CenaSDPH_ForWeb);
        }
    }
}
