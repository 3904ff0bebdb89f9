using System.Linq;
using System.Windows.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class CKFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public CKFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Nový" in the insurance-type list opens: FormCKTypPojisteni, filled in and confirmed,
        /// inserts the insurance type into the shop.
        /// </summary>
        [Fact]
        public void FormCKTypPojisteni_ShowNew_InsertsTheFilledInType()
        {
            var ds = Shop.Login();
            bool bSaved;
            using (var form = new FormCKTypPojisteni(new MasterInfo { DataManagerCached = ds }))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Nazev", true).Single().Text = " Storno zájezdu ";
                    ((NumericUpDown)form.Controls.Find("numericUpDown_DenniSazba", true).Single()).Value = 25m;
                    form.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
                };
                timer.Start();
                bSaved = form.ShowNew(null);
            }

            Assert.True(bSaved);
            var typ = Assert.Single(ds.SelectAll<CKTypPojisteni>());
            Assert.Equal(("Storno zájezdu", 25m), (typ.Nazev, typ.DenniSazba));

            // The list the menu opens (its toolbar images come from its .resx) shows the new type.
            int nRows = -1;
            using (var list = new SeznamCKTypPojisteni(new MasterInfo { DataManagerCached = ds }))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (!list.Visible) return;
                    timer.Stop();
                    nRows = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single().GetRowsArray().Count;
                    list.Close();
                };
                timer.Start();
                list.ShowIt();
            }
            Assert.Equal(1, nRows);
        }
    }
}
