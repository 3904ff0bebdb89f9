using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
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
            string[][] rows = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<SeznamVyrobcu>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    var grid = form.Controls.Find("dataGrid", true).OfType<DataGridView>().Single();
                    rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue?.ToString()).ToArray()).ToArray();
                    form.Close();
                };
                timer.Start();
                SeznamVyrobcu.Run(master);
            }
            var row = Assert.Single(rows);
            Assert.Equal(new[] { "Čajovna Praha", "http://cajovna.example", "1" }, row.Take(3));
        }
    }
}
