using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>Lists on FentaNex.Windows.Forms.DataGrid.Bridge, opened as the menu opens them.</summary>
    public class BridgeListsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public BridgeListsTests(ShopServerFixture shop) { Shop = shop; }

        static ToolStripItem Button(Form f, string strName) =>
            f.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single().Items[strName];

        /// <summary>
        /// Typy produktů: a cell edited, another row selected, Smazat → save the edit? Yes →
        /// delete? Yes: the edit is stored and the selected row deleted (the save reloads the rows);
        /// Uložit změny is then off.
        /// </summary>
        [Fact]
        public void TypyProduktu_EditThenSmazat_SavesTheEditAndDeletesTheSelectedRow()
        {
            new TypProduktu(Shop.Login()) { Nazev = "Dárkové" }.Insert();
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var boxes = new List<string>();
            bool bUlozitAfter = true;
            FormsListTests.Drive(() => SeznamTypuProduktu.Run(master),
                f =>
                {
                    var g = FormsListTests.Grid(f);
                    FormsListTests.Type(g, FormsListTests.Row(g, "Základní").Cells[0], "Základní balení");
                    g.CurrentCell = FormsListTests.Row(g, "Dárkové").Cells[0];
                    FormsListTests.Click(f, "toolStripButton_Smazat");
                },
                f => { boxes.Add(FormsListTests.BoxText(f)); f.DialogResult = DialogResult.Yes; },
                f => { boxes.Add(FormsListTests.BoxText(f)); f.DialogResult = DialogResult.Yes; },
                f => bUlozitAfter = Button(f, "toolStripButton_UlozitZmeny").Enabled);
            Assert.StartsWith("Opravdu chcete smazat", boxes[1]);
            Assert.False(bUlozitAfter, "Uložit změny enabled with nothing left to save");
            var arrNazvy = Shop.Login().SelectAll<TypProduktu>().Select(a => a.Nazev).ToArray();
            Assert.Contains("Základní balení", arrNazvy);
            Assert.DoesNotContain("Dárkové", arrNazvy);
        }

        /// <summary>
        /// Slevové kódy (UniversalSeznamForm): the toolbar with Nová/Uložit změny/Smazat lies
        /// within its panel above the grid; the one row's Kód typed and the list closed while the
        /// cell is still in edit: the close asks to save, Yes stores it.
        /// </summary>
        [Fact]
        public void SlevoveKody_ToolbarShown_EditLeftInCellIsSavedOnClosing()
        {
            var ds = Shop.Login();
            string strBox = null;
            FormsListTests.Drive(() => ME.KlientForms.EShop.SeznamEshopDiscountCodes.RunSeznam(ds),
                // a few ticks: Mono puts the strips back at their designer places after showing
                f => { }, f => { }, f => { },
                f =>
                {
                    var panel = ((ToolStripContainer)FormsListTests.Ctl(f, "ToolStripContainer1")).TopToolStripPanel;
                    Assert.True(Button(f, "ToolStripButton_Nova").Owner.Bottom <= panel.Height, "toolbar under the grid");
                    var g = (DataGridView)FormsListTests.Ctl(f, "DataGridMain");
                    g.CurrentCell = g.Rows[0].Cells[0];
                    g.BeginEdit(true);
                    g.EditingControl.Text = "ZIMA15";
                    f.BeginInvoke((Action)f.Close);
                },
                f => { strBox = FormsListTests.BoxText(f); f.DialogResult = DialogResult.Yes; });
            Assert.StartsWith("Změnili jste data 1", strBox);
            Assert.Equal("ZIMA15", Shop.Login().SelectAll<EshopDiscountCode>().Single().CodeText);
        }

        /// <summary>
        /// Jednotky: one edit (typed, cell left) enables Uložit změny, which stores it; a second
        /// edit is then dropped with No at closing.
        /// </summary>
        [Fact]
        public void Jednotky_OneEdit_EnablesUlozitZmeny()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            bool bEnabled = false;
            FormsListTests.Drive(() => SeznamJednotek.Run(master),
                f =>
                {
                    var g = FormsListTests.Grid(f);
                    FormsListTests.Type(g, FormsListTests.Row(g, "gram").Cells[1], "gr");
                    bEnabled = Button(f, "toolStripButton_UlozitZmeny").Enabled;
                    FormsListTests.Click(f, "toolStripButton_UlozitZmeny");
                },
                f =>
                {
                    var g = FormsListTests.Grid(f);
                    FormsListTests.Type(g, FormsListTests.Row(g, "gram").Cells[1], "grr");
                    f.BeginInvoke((Action)f.Close);
                },
                f => f.DialogResult = DialogResult.No);
            Assert.True(bEnabled);
            Assert.Equal("gr", Shop.Login().SelectAll<Jednotka>().Single(a => a.Nazev == "gram").Zkratka);
        }

        /// <summary>
        /// Jednotky: a Násobek typed with a decimal comma ("0,5") is taken and stored as 0.5.
        /// </summary>
        [Fact]
        public void Jednotky_NasobekWithDecimalComma_IsStored()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            FormsListTests.Drive(() => SeznamJednotek.Run(master),
                f =>
                {
                    var g = FormsListTests.Grid(f);
                    FormsListTests.Type(g, FormsListTests.Row(g, "kilogram").Cells[4], "0,5");
                    bool bInEdit = g.IsCurrentCellInEditMode;
                    if (bInEdit) g.CancelEdit();
                    Assert.False(bInEdit, "the cell stayed in edit");
                    f.BeginInvoke((Action)f.Close);
                },
                f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0.5m, Shop.Login().SelectAll<Jednotka>().Single(a => a.Nazev == "kilogram").NasobekMasterJednotky);
        }

        /// <summary>
        /// Zákaznické skupiny: a click on a combo cell and one more on it opens its combo (Mono made the
        /// form's BindingContext only then, and the grid, binding again, went back to its first cell);
        /// Cenová skupina Základní and Stránka po přihlášení /o-nas chosen, Uložit změny: both stored.
        /// </summary>
        [Fact]
        public void ZakaznickeSkupiny_ComboCellsClicked_ChosenValuesAreStored()
        {
            var ds = Shop.Login();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            FormsListTests.Drive(() => Seznam_CustomerGroup.Run(ds), f =>
            {
                var g = FormsListTests.Grid(f);
                foreach (var (strColumn, strText) in new[] { ("Cenová skupina", "Základní"), ("Stránka po přihlášení", "/o-nas") })
                {
                    var r = g.GetCellDisplayRectangle(g.Columns[strColumn].Index, 0, false);
                    foreach (var strOn in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
                        typeof(DataGridView).GetMethod(strOn, flags).Invoke(g, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 10, r.Y + 5, 0) });
                    var combo = (ComboBox)g.EditingControl;
                    combo.SelectedIndex = combo.FindStringExact(strText);
                }
                FormsListTests.Click(f, "toolStripButton_UlozitZmeny");
            });
            var skupina = Shop.Login().SelectByID<CustomerGroup>(1);
            Assert.Equal((1, "/o-nas"), (skupina.CenovaSkupinaZakaznikuID, skupina.UvodniURL));
        }

        /// <summary>
        /// Slevový kód without an end date, opened and confirmed with OK: it stays without one.
        /// </summary>
        [Fact]
        public void SlevovyKod_WithoutEndDate_KeepsNoEndDateAfterOK()
        {
            var ds = Shop.Login();
            FormsListTests.Drive(() => ME.KlientForms.EShop.EshopDiscountCodeForm.Edit(ds.SelectByID<EshopDiscountCode>(1)),
                f => { FormsListTests.Ctl(f, "_textBoxMinimumOrderAmout").Text = "0"; f.BeginInvoke((Action)(() => ((Button)FormsListTests.Ctl(f, "_buttonOK")).PerformClick())); });
            Assert.Null(Shop.Login().SelectByID<EshopDiscountCode>(1).ValidToDate);
        }
    }
}
