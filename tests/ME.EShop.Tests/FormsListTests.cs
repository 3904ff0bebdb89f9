using System;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class FormsListTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public FormsListTests(ShopServerFixture shop) { Shop = shop; }

        [Fact]
        public void SeznamAutoSenderGroups_ListsTheGroupsOfTheDataManager()
        {
            var ds = Shop.Login();
            new ME.EShop.DataEx.AutoSenderGroup(ds) { Nazev = "Novinky" }.Insert();

            string[] nazvy = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<SeznamAutoSenderGroups>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                Application.Idle -= idle;
                var grid = form.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                nazvy = grid.GetAllObjects().OfType<ME.EShop.DataEx.AutoSenderGroup>().Select(a => a.Nazev).ToArray();
                form.Close();
            };
            Application.Idle += idle;
            SeznamAutoSenderGroups.RunForm(new MasterInfo { DataManagerCached = ds });

            Assert.Equal(new[] { "Novinky" }, nazvy);
        }
    }
}
