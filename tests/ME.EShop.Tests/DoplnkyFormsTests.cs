using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class DoplnkyFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public DoplnkyFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Nová" in the add-on group list leads to: the editor over a new group; a name typed
        /// and OK stores the group, which a fresh read then shows.
        /// </summary>
        [Fact]
        public void SkupinaDoplnkuForm_OK_StoresTheNamedGroup()
        {
            var ds = Shop.Login();
            SkupinaDoplnku saved;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<SkupinaDoplnkuForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Nazev", true).Single().Text = "Omáčky";
                    ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                };
                timer.Start();
                saved = SkupinaDoplnkuForm.RunForm(ds, null, new SkupinaDoplnku(ds));
            }
            Assert.True(saved.ID > 0);
            Assert.Contains(Shop.Login().SelectAll<SkupinaDoplnku>(), a => a.Nazev == "Omáčky");
        }
    }
}
