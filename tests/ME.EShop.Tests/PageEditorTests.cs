using System.Linq;
using System.Windows.Forms;
using ME.Editor;
using ME.EShop.Forms;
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

        class LanguagedForm : ILanguagedForm
        {
            public Language Switched;
            public void SwitchLanguageTo(Language lang) { Switched = lang; }
        }

        /// <summary>
        /// The main window's Jazyk menu lists the languages the web uses, in their order, with the
        /// current one checked; choosing one switches the window to it.
        /// </summary>
        [Fact]
        public void LanguageMenu_FollowsTheWebsLanguages_AndSwitches()
        {
            var ds = Shop.Login();
            var form = new LanguagedForm();
            using (var frm = new AppForm())
            {
                var helper = new LanguageMenuHelper(form, frm.mainMenu, frm.menuItem_Language);
                helper.UpdateMenu(ds);
                var items = frm.menuItem_Language.DropDownItems.Cast<ToolStripMenuItem>().ToList();
                Assert.Equal(new[] { "česky", "anglicky" }, items.Select(i => i.Text));
                Assert.Equal(ds.Status.CurrentLanguage.CeskyNazev, items.Single(i => i.Checked).Text);

                items[1].PerformClick();
                Assert.Equal("en", form.Switched.LangCode);
            }
        }
    }
}
