using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class SiteFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public SiteFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The menu's Měny a kurzy list, run as HorniMenu runs it, against a shop logged in to the
        /// stand-in: while it is open its grid holds the seed currencies with their rates; closing
        /// it ends Run.
        /// </summary>
        [Fact]
        public void SeznamCurrencies_Run_ShowsTheShopsCurrencies()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            string[][] rows = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<SeznamCurrencies>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    var grid = AllControls(form).OfType<DataGridView>().Single();
                    rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue?.ToString()).ToArray()).ToArray();
                    form.Close();
                };
                timer.Start();
                SeznamCurrencies.Run(master, null);
            }
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "CZK", "Česká koruna", "Kč" }, rows[0].Take(3));
            Assert.Equal("EUR", rows[1][0]);
            Assert.Equal("25.2", rows[1][3]);
        }

        /// <summary>
        /// A settings dialog as the menu opens it: ticking Testovací režim in the GP webpay settings
        /// and pressing OK stores the one settings row, as a fresh login reads it.
        /// </summary>
        [Fact]
        public void NastaveniGPWebpayForm_OK_StoresTheSettingsRow()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<NastaveniGPWebpayForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    AllControls(form).OfType<CheckBox>().Single(c => c.Name == "checkBox_TestMode").Checked = true;
                    AllControls(form).OfType<Button>().Single(b => b.Name == "button_OK").PerformClick();
                };
                timer.Start();
                NastaveniGPWebpayForm.RunForm(master, null);
            }
            Assert.True(ME.EShop.DataEx.NastaveniGPWebpay.GetMe(Shop.Login()).TestMode);
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        /// <summary>
        /// Physical quantities: a one-call list (UniversalSeznamFormData) whose grid setup comes from
        /// the caller's initializer; it shows the shop's quantities.
        /// </summary>
        [Fact]
        public void SeznamVelicin_Run_ShowsTheShopsQuantities()
        {
            var grid = CatalogueFormsTests.WhileOpen<FentaNex.Cms.Forms.UniversalSeznamForm>(() => Seznam_Velicina.Run(Shop.Login()), "DataGridMain");
            Assert.Contains(grid.Rows, r => r[0] == "Hmotnost");
        }

        /// <summary>
        /// The web's template list shows the shop's templates with their URL and type.
        /// </summary>
        [Fact]
        public void SeznamSablon_Run_ShowsTheShopsTemplates()
        {
            var grid = CatalogueFormsTests.WhileOpen<SeznamSablon>(() => SeznamSablon.Run(new MasterInfo { DataManagerCached = Shop.Login() }));
            Assert.Contains(grid.Rows, r => r.Take(3).SequenceEqual(new[] { "Základní", "/sablony/zakladni.html", "Stránka" }));
        }
    }
}
