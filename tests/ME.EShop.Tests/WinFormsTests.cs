/*
 * Tests for the FentaNex Bridge<Row>, which ties objects to a WinForms DataGridView, and for the
 * older ME.DataGridEx grid. The Bridge tests load Row objects into grid rows and check column text
 * parsing, type checks and allowed-value sets. They also check that nullable columns read empty
 * text as null and that a search keeps the selected object current. The last test checks that a
 * mouse point on the older grid comes back in grid coordinates.
 */
using System.Linq;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Windows.Forms.DataGrid;
using Xunit;

namespace ME.EShop.Tests
{
    public class WinFormsTests
    {
        /// <summary>
        /// Minimal object for the grid: the tests give each Row a distinct ID and fill only the
        /// fields their columns read.
        /// </summary>
        public class Row : IHasID
        {
            public int ID { get; set; }
            public string Nazev { get; set; }
            public int Pocet { get; set; }
            public decimal Sazba { get; set; }
        }

        [Fact]
        public void Bridge_LoadsObjectsIntoGridRows()
        {
            // Both tests that read rows back place the grid on a form; the column-rule tests use a
            // bare grid.
            using (var form = new Form())
            {
                var grid = new DataGridView();
                form.Controls.Add(grid);
                var bridge = new Bridge<Row>(grid);
                bridge.AddColumn("Název", r => r.Nazev);
                bridge.AddColumn("Počet", r => r.Pocet, 60);
                // Rows follow the input order, so the second object lands at Rows[1], and Cells[0]
                // is the first column added, Název.
                bridge.LoadData(new[] { new Row { ID = 1, Nazev = "A", Pocet = 3 }, new Row { ID = 2, Nazev = "B", Pocet = 5 } }, null);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("B", grid.Rows[1].Cells[0].Value);
            }
        }

        [Fact]
        public void ColumnRules_TypeCheckAndAllowedValues()
        {
            var bridge = new Bridge<Row>(new DataGridView());
            var colPocet = bridge.AddColumnNN("Počet", r => r.Pocet, (r, v) => r.Pocet = v);
            // ValidateCellType answers "rejected?": a number passes (an invalid one would show a message box).
            Assert.False(colPocet.ValidateCellType("12"));
            // The parsed value comes back typed as int 12, not as the text "12".
            Assert.Equal(12, colPocet.GetValueFromString("12"));

            // As PriceBoxControl does: a column limited to the VAT rates.
            var colSazba = bridge.AddColumnNN("Sazba", r => r.Sazba, (r, v) => r.Sazba = v, 60, "N0");
            // With no PovoleneHodnoty set, 10 passes; once the set holds only 21 and 12, just
            // those members pass.
            Assert.True(colSazba.JePovolenaHodnota(10m));
            colSazba.PovoleneHodnoty = new Mnozina<decimal>(new[] { 21m, 12m });
            Assert.True(colSazba.JePovolenaHodnota(21m));
            Assert.False(colSazba.JePovolenaHodnota(10m));
        }

        [Fact]
        public void NullableColumns_TakeEmptyTextAsNull()
        {
            // As a pasted empty field reaches them: the type check lets empty text through.
            var bridge = new Bridge<Row>(new DataGridView());
            // The setter maps null to 0 because Pocet is a plain int.
            var colPoradi = bridge.AddIntXColumn("Pořadí", r => r.Pocet, (r, v) => r.Pocet = v ?? 0, 60);
            Assert.False(colPoradi.ValidateCellType(""));
            Assert.Null(colPoradi.GetValueFromString(""));
            var colSleva = bridge.AddDecimalXColumn("Sleva", r => r.Sazba, (r, v) => r.Sazba = v ?? 0);
            Assert.Null(colSleva.GetValueFromString(""));
        }

        /// <summary>
        /// Puts the DataStore search call behind a public Search method so the test can run it.
        /// </summary>
        class SearchBridge : Bridge<Row>
        {
            public SearchBridge(DataGridView grid) : base(grid) { }
            public void Search(string strText) => DataStore.SetSearchQueryAndUpdateGridAndDatastore(strText);
        }

        [Fact]
        public void Bridge_SearchKeepsTheSelectedObjectCurrent()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView();
                form.Controls.Add(grid);
                var bridge = new SearchBridge(grid);
                bridge.AddColumn("Název", r => r.Nazev);
                // The index i gives IDs 1 to 4 for x1, y2, x3 and x4.
                bridge.LoadData(new[] { "x1", "y2", "x3", "x4" }.Select((s, i) => new Row { ID = i + 1, Nazev = s }), null);
                // Row index 2 holds x3, the object that should stay selected.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                bridge.Search("x");
                // x3 is now the second of x1, x3, x4: the row at its old index holds x4.
                Assert.Equal("x3", bridge.SelectedItem_NotDirty.Nazev);
            }
        }

        /// <summary>
        /// The older grid (ME.DataGridEx), placed away from the screen's corner: the point of its
        /// own mouse event is the point in the grid.
        /// </summary>
        [Fact]
        public void DataGridEx_GetMousePoint_GivesThePointInTheGrid()
        {
            // The form at (100, 80) and the grid at (30, 20) put grid coordinates well apart from
            // screen coordinates, so a conversion between them would change the point.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(100, 80) })
            {
                var grid = new ME.DataGridEx.DataGridView { Location = new System.Drawing.Point(30, 20) };
                form.Controls.Add(grid);
                form.Show();
                // The arguments are the button, one click, x 5, y 7 and wheel delta 0; the point
                // (5, 7) is expected back unchanged.
                Assert.Equal(new System.Drawing.Point(5, 7), grid.GetMousePoint(new MouseEventArgs(MouseButtons.Right, 1, 5, 7, 0)));
            }
        }
    }
}
