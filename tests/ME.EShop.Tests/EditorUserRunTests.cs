using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FentaNex.Cms.WebServer;
using FentaNex.FileFormat.Html;
using ME.DataEx;
using ME.Editor;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.EditorInputTests;

namespace ME.EShop.Tests
{
    /// <summary>Jobs of the page editor as a user does them in the main window.</summary>
    public class EditorUserRunTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public EditorUserRunTests(ShopServerFixture shop) { Shop = shop; }

        static void Wait()
        {
            for (int i = 0; i < 10; i++) { Thread.Sleep(50); Application.DoEvents(); }
        }

        static void Key(WebEngine engine, Keys key, int times) =>
            Enumerable.Range(0, times).ToList().ForEach(i => On(engine.Browser, "OnKeyDown", new KeyEventArgs(key)));

        /// <summary>
        /// Tabulka → Vložit sloupce napravo with the caret in a cell of "O nás": when the closing menu
        /// has the part under it painted, the whole page is still drawn again (the new column showed
        /// only after the next click).
        /// </summary>
        [Fact]
        public void TableColumnInserted_ThePageIsDrawnAgain()
        {
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, Shop.Login());
                engine.ShowPage(Shop.Login().SelectAll<Page>().First(p => p.Nazev == "O nás"));
                Application.DoEvents();
                Click(engine, 1, engine.Browser.Height - 2);   // the table's last row
                Wait();
                int nWhole = 0;
                engine.Browser.Paint += (s, e) => { if (e.ClipRectangle.Contains(engine.Browser.ClientRectangle)) nWhole++; };

                frm.menuItem_Tabulka_Vlozit_SloupceNapravo.PerformClick();
                using (Graphics g = engine.Browser.CreateGraphics())
                    On(engine.Browser, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 40, 10)));   // where the menu closed
                Wait();

                Assert.True(nWhole > 0, "the page was not drawn again after the column was inserted");
            }
        }

        /// <summary>
        /// Tučně on "Nabízíme", which a space parts from the following &lt;strong&gt;: the space is
        /// stored (the stored page read "Nabízíme</span><strong>zelené").
        /// </summary>
        [Fact]
        public void Tucne_BeforeAnInlineElement_TheSpaceBetweenIsStored()
        {
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, Shop.Login());
                engine.NavigateGoHome();
                Application.DoEvents();
                Click(engine, 1, engine.Browser.Height - 2);   // before "Vítejte v našem čajovém obchodě. "
                Key(engine, Keys.Right, 33);
                Key(engine, Keys.Shift | Keys.Right, 8);
                Assert.Equal("Nabízíme", engine.Selection.GetSelectedText());

                frm.toolbox_Bold.PerformClick();
                frm.toolbox_Ulozit.PerformClick();

                Assert.Matches("Nabízíme</span>\\s+<strong>zelené", Shop.Login().SelectByID<EditableContent>(1).TextDataEx);
            }
        }

        /// <summary>
        /// Přejít na cíl with the caret at a picture in a link to the picture (as Vložit → Galerii
        /// obrázků makes them): the picture's address is shown as a picture, not as its bytes.
        /// </summary>
        [Fact]
        public void PrejitNaCil_OnALinkedPicture_ShowsThePicture()
        {
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, Shop.Login());
                engine.NavigateGoHome();
                Application.DoEvents();
                engine.Browser.AxDoc.Elements().Single(e => e.className == "EditableContent").innerHTML = "<p>Čaj <a href=\"/img/zeleny-caj.png\"><img src=\"/img/zeleny-caj.png\"></a></p>";
                Click(engine, engine.Browser.Width - 2, engine.Browser.Height - 2);   // after the picture

                frm.toolbox_PrejitNaCil.PerformClick();
                Wait();

                Assert.EndsWith("/img/zeleny-caj.png", engine.Browser.Url.AbsoluteUri);
                Assert.StartsWith("<img", engine.Browser.DomDocument.body.innerHTML, System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
