using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class RestauraceFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public RestauraceFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Nový" in the menu-card list does: the editor over a new menu card; a name typed and
        /// OK inserts the card, which a fresh read then shows.
        /// </summary>
        [Fact]
        public void RestauraceJidelniListek_ShowNew_OK_InsertsTheNamedCard()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            bool bSaved;
            using (var form = new ME.EShop.Forms.RestauraceJidelniListek(master))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Nazev", true).Single().Text = "Polední menu";
                    ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                };
                timer.Start();
                bSaved = form.ShowNew(null);
            }
            Assert.True(bSaved);
            Assert.Contains(Shop.Login().SelectAll<ME.EShop.DataEx.RestauraceJidelniListek>(), a => a.Nazev == "Polední menu");
        }

        /// <summary>
        /// The dish list (menu Restaurace_Jidla) shows each dish with its type and its price with VAT
        /// (250 Kč + 12 % = 280 Kč).
        /// </summary>
        [Fact]
        public void SeznamRestauraceJidla_ShowsTheDishWithItsPriceWithVat()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            object[] row = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ME.EShop.Forms.SeznamRestauraceJidla>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    row = (object[])form.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single().GetRowsArray()[0];
                    form.Close();
                };
                timer.Start();
                ME.EShop.Forms.SeznamRestauraceJidla.RunForm(master);
            }
            Assert.Equal(new object[] { "Čajová polévka", "Polévky", "280" }, new[] { row[0], row[1], row[3] });
        }
    }
}
