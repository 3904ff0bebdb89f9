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
            Assert.Equal(2, grid.Rows.Length);
            Assert.Contains("Příslušenství", grid.Rows[grid.Current][0]);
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
