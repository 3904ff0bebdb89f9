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

        /// <summary>
        /// The add-on group list: a group made through Nová and renamed through Otevřít keeps its
        /// new name (the new row's cell, left in edit mode, is committed before the editor opens),
        /// and Smazat asks only the delete question and deletes it.
        /// </summary>
        [Fact]
        public void SeznamSkupinDoplnku_NewRenameDelete_ThroughTheEditor()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            string strQuestion = null;
            FormsListTests.Drive(() => SeznamSkupinDoplnku.Run(master),
                f => FormsListTests.Click(f, "toolStripButton_Nova"),
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = "Sirupy"; FormsListTests.Ok(f); },
                f => FormsListTests.Click(f, "toolStripButton_Otevrit"),
                f => { FormsListTests.Ctl(f, "textBox_Nazev").Text = "Sirupy a džemy"; FormsListTests.Ok(f); },
                f => { Assert.Contains(Shop.Login().SelectAll<SkupinaDoplnku>(), a => a.Nazev == "Sirupy a džemy"); FormsListTests.Click(f, "toolStripButton_Smazat"); },
                f => { strQuestion = FormsListTests.BoxText(f); f.DialogResult = DialogResult.Yes; },
                f => f.Close());
            Assert.StartsWith("Opravdu chcete smazat", strQuestion);
            Assert.DoesNotContain(Shop.Login().SelectAll<SkupinaDoplnku>(), a => a.Nazev.StartsWith("Sirupy"));
        }
    }
}
