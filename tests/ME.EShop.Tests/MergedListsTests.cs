using System.Windows.Forms;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FormsListTests;

namespace ME.EShop.Tests
{
    /// <summary>Jobs of the merged lists and forms run as the menu opens them.</summary>
    public class MergedListsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public MergedListsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// SMS → Odeslat SMS: the circles' drop-down items are as tall as a combo of that font makes
        /// them (Mono draws no text in items given a height of 13, the list showed blank rows).
        /// </summary>
        [Fact]
        public void SmsOdeslat_CircleList_ItemsTallEnoughForTheirText()
        {
            int nVyska = 0, nVychozi = 0;
            Drive(() => SmsOdeslat.RunForm(new MasterInfo { DataManagerCached = Shop.Login() }),
                f => { var okruh = (ComboBox)Ctl(f, "comboEx_Okruh"); nVyska = okruh.ItemHeight; nVychozi = new ComboBox { Font = okruh.Font }.ItemHeight; f.Close(); });
            Assert.Equal(nVychozi, nVyska);
        }
    }
}
