using System.Linq;
using FentaNex.FileFormat.Html;
using ME.DataEx;
using ME.EShop.DataEx;
using ME.WebBrowser;
using Xunit;

namespace ME.EShop.Tests
{
    public class PageEditorTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public PageEditorTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The editor shows a web address's page in its browser in debug mode: the page's
        /// editable content comes up editable.
        /// </summary>
        [Fact]
        public void ShowUrl_LoadsThePageInDebugMode_WithItsContentEditable()
        {
            var ds = Shop.Login();
            Url url = ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Produkt);
            using (var browser = new WebBrowserEx())
            {
                EShopCoreUtils.ShowUrl(url, browser);
                Assert.Contains("debug=", browser.LocationURL);
                var content = browser.AxDoc.Elements().Single(e => e.className == "EditableContent");
                Assert.Equal("true", content.GetAttribute("contenteditable"));
            }
        }
    }
}
