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
    }
}
