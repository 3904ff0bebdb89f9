using System.Drawing;
using mshtml;
using ME.Editor.Struct;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Forms;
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
}
