using System.Drawing;
using mshtml;
using ME.Editor.Struct;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Forms;
using ME.Editor.Forms;
using System.Collections.Generic;
using Xunit;

namespace ME.EShop.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// What MainEntry.Main does: renderer, splash screen, then the main window with its top menu
        /// and toolbars; ExceptionCloseApplication from a menu action closes the window.
        /// </summary>
        [Fact]
        public void MainWindow_OpensWithMenuAndToolbars_AndClosesOnExceptionCloseApplication()
        {
            ToolStripManager.Renderer = new Office2007Renderer();
            using (var splash = new SplashScreen())
            {
                splash.Show();
                Application.DoEvents();
                splash.Hide();
            }
            using (var frm = new AppForm())
            {
                frm.Show();
                Application.DoEvents();
                Assert.True(frm.mainMenu.Visible);
                Assert.Equal(new[] { "Web", "Zobrazit", "Vložit", "Tabulka", "Katalog produktů", "Nastavení", "Prodej", "Restaurace", "Cestovní kancelář", "Reklama", "Hotel", "Jazyk" },
                    frm.mainMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Contains(frm.menuItem_Web_OtevřítWeb, frm.menuItem_Web.DropDownItems.Cast<ToolStripItem>());
                Assert.True(frm.toolbox_Bold.Visible && frm.ToolStripTextBox_URL.Visible);
                Assert.False(frm.toolbox_Undo.Enabled);

                frm.TryFun(() => throw new ExceptionCloseApplication());
                Application.DoEvents();
                Assert.False(frm.Visible);
            }
        }

        /// <summary>
        /// The editor's message filter decoding: a character, a Ctrl key, and a second release of
        /// the same side mouse button in time counting as a double click (go back / forward).
        /// </summary>
        [Fact]
        public void KeyboardStatus_DecodesKeysAndSideButtonDoubleClick()
        {
            var status = new ME.Editor.KeyboardStatus();
            var chr = status.ProcessMessage(Message.Create(System.IntPtr.Zero, 0x0102, (System.IntPtr)'ž', (System.IntPtr)1));
            Assert.Equal('ž', chr.UnicodeChar);
            Assert.True(chr.IsKeyboardMessage);
            var key = status.ProcessMessage(Message.Create(System.IntPtr.Zero, 0x0100, (System.IntPtr)(int)Keys.B, (System.IntPtr)1));
            Assert.Equal(Keys.B, key.VirtualKeyCode);
            Assert.Equal(1, key.RepeatCount);

            System.IntPtr xButton1 = (System.IntPtr)(1 << 16);
            Assert.False(status.ProcessMessage(Message.Create(System.IntPtr.Zero, 0x020C, xButton1, System.IntPtr.Zero)).MouseXButton1DoubleClick);
            var second = status.ProcessMessage(Message.Create(System.IntPtr.Zero, 0x020C, xButton1, System.IntPtr.Zero));
            Assert.True(second.MouseXButton1DoubleClick);
            Assert.False(second.MouseXButton2DoubleClick);
            Assert.True(second.IsMouseActionMessage);
        }

        static IHTMLElement Element(string html, string id)
            => ((IHTMLDocument3)new HTMLDocumentClass("<html><body>" + html + "</body></html>", "http://127.0.0.1/")).getElementById(id);

        /// <summary>
        /// The border dialog's data: a uniform border is read side by side and written back as one
        /// shorthand; a zero width reads as style None and writes "border: 0".
        /// </summary>
        [Fact]
        public void StyleBorder_ReadsSidesAndWritesShorthand_ZeroWidthIsNone()
        {
            var border = new StyleBorder();
            border.LoadDataFrom(new[] { Element("<table id='t' style='border:2px solid #ff0000'></table>", "t") });
            Assert.Equal(StyleBorder.LineStyle.Solid, border.BorderStyle[3]);
            Assert.Equal(2m, border.BorderWidth[0]);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), border.BorderColor[2].Value.ToArgb());

            var target = Element("<div id='d'></div>", "d");
            border.SaveDataTo(new[] { target });
            Assert.Contains("2px solid #ff0000", target.style.cssText.ToLower());

            border.LoadDataFrom(new[] { Element("<div id='z' style='border:0px solid #000000'></div>", "z") });
            Assert.Equal(StyleBorder.LineStyle.None, border.BorderStyle[0]);
        }
    }

    public class MainWindowWebTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public MainWindowWebTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// Web → Otevřít web: the login refuses a wrong password with the program's error box and
        /// the window stays usable; the right one signs in to the stand-in and the menus follow the
        /// web's modules; a menu item opens its list on the web's data; Zavřít web, then Konec.
        /// </summary>
        [Fact]
        public void MainWindow_OpensWebThroughLogin_MenusFollowModules_ListOpens_KonecCloses()
        {
            ToolStripManager.Renderer = new Office2007Renderer();
            var errors = new List<string>();
            string strPassword = "spatne-heslo";
            using (var frm = new AppForm())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null) { errors.Add(box.Text); box.Close(); strPassword = "shop123"; return; }
                    var login = Application.OpenForms.OfType<Login>().FirstOrDefault(f => f.Visible);
                    if (login == null) return;
                    login.Controls.Find("comboBox_Web", true).Single().Text = Shop.Url;
                    login.Controls.Find("textBox_Jmeno", true).Single().Text = "admin";
                    login.Controls.Find("textBox_Password", true).Single().Text = strPassword;
                    // after this tick returns: Mono does not tick a busy timer under the modal error box
                    login.BeginInvoke((System.Action)(() => login.Controls.Find("button_Prihlasit", true).OfType<Button>().Single().PerformClick()));
                };
                frm.Show();
                Application.DoEvents();
                Assert.False(frm.menuItem_Katalog.Enabled);
                string strTitle = frm.Text;
                timer.Start();

                frm.menuItem_Web_OtevřítWeb.PerformClick();
                // the home page loads after the login (its title comes with it)
                for (int i = 0; i < 100 && frm.Text == strTitle; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.Contains("Čajový obchod", frm.Text);
                Assert.Single(errors);
                Assert.NotNull(frm.WebEngine);
                Assert.True(frm.menuItem_Katalog.Enabled && frm.menuItem_CK.Available);
                Assert.False(frm.menuItem_Nastaveni_NastaveniGPWebpay.Available);

                var grid = CatalogueFormsTests.WhileOpen<SeznamVyrobcu>(() => frm.menuItem_Vyrobci.PerformClick());
                Assert.Equal("Čajovna Praha", Assert.Single(grid.Rows)[0]);

                frm.menuItem_Web_ZavřítWeb.PerformClick();
                Assert.Null(frm.WebEngine);
                Assert.False(frm.menuItem_Katalog.Enabled);
                frm.menuItem_Web_Konec.PerformClick();
                Application.DoEvents();
                Assert.False(frm.Visible);
                Assert.Single(errors);
            }
        }
    }
}
