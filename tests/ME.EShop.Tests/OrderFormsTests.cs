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
    }
}
