using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FentaNex.Cms.WebServer;
using FentaNex.FileFormat.Html;
using ME.DataEx;
using ME.Editor;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using mshtml;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>
    /// The mouse and keyboard in the page editor's browser, as the main window's message loop hands
    /// them on: first to WebEngine's message filter, then to the browser control. The pages show
    /// their heading, then the editable paragraph on the last line.
    /// </summary>
    public class EditorInputTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public EditorInputTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>The shown, active window with the web open (as OtevriWeb).</summary>
        internal static WebEngine OpenShown(AppForm frm, DataManagerCached ds)
        {
            var engine = PageEditorTests.OpenWeb(frm, ds);
            frm.Show();
            frm.Activate();
            Application.DoEvents();
            return engine;
        }

        internal static void On(Control c, string method, System.EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        /// <summary>A left click (or double click) at a point of the browser, held by Shift or not.</summary>
        internal static void Click(WebEngine engine, int x, int y, int clicks = 1)
        {
            On(engine.Browser, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
            On(engine.Browser, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
        }

        static void Key(WebEngine engine, Keys key)
        {
            var m = Message.Create(engine.Browser.Handle, (int)EWinMsgType.WM_KEYDOWN, (System.IntPtr)(int)(key & Keys.KeyCode), System.IntPtr.Zero);
            if (!engine.PreFilterMessage(ref m))
                On(engine.Browser, "OnKeyDown", new KeyEventArgs(key));
        }

        static void Type(WebEngine engine, string text)
        {
            foreach (char c in text)
            {
                var m = Message.Create(engine.Browser.Handle, (int)EWinMsgType.WM_CHAR, (System.IntPtr)c, System.IntPtr.Zero);
                if (!engine.PreFilterMessage(ref m))
                    On(engine.Browser, "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        /// <summary>The stored content (the home page's is 1 in the seed).</summary>
        string Saved(int nEditableContentID) => Shop.Login().SelectByID<EditableContent>(nEditableContentID).TextDataEx;

        /// <summary>
        /// An article: a click past the end of the paragraph puts the caret there, a click at the
        /// start of the line before its first letter; typed text goes in at the caret and Uložit
        /// stores it.
        /// </summary>
        [Fact]
        public void Click_PlacesTheCaret_TypedTextGoesInThere_AndIsSaved()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, ds);
                Clanek clanek = ds.SelectAll<Clanek>().First();
                engine.ShowClanek(clanek);
                Application.DoEvents();  // the shown window's browser completes the page through its queue
                int bottom = engine.Browser.Height - 2;
                Click(engine, engine.Browser.Width - 2, bottom);
                Type(engine, " Ahoj");
                Click(engine, 1, bottom);
                Type(engine, "Dobrý den. ");

                frm.toolbox_Ulozit.PerformClick();

                Assert.Equal("<p>Dobrý den. Dnes jsme otevřeli nový e-shop. Ahoj</p>", Saved(clanek.EditableContentID));
            }
        }

        /// <summary>
        /// A double click selects the word, Shift+Right extends the selection over the next
        /// ones, and the toolbar's Tučně makes exactly that text bold.
        /// </summary>
        [Fact]
        public void DoubleClick_SelectsTheWord_ShiftArrowsExtendIt_TucneActsOnIt()
        {
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, Shop.Login());
                engine.NavigateGoHome();
                Application.DoEvents();
                Click(engine, 1, engine.Browser.Height - 2, 2);
                Assert.Equal("Vítejte", engine.Selection.GetSelectedText());
                Key(engine, Keys.Shift | Keys.Right);
                Key(engine, Keys.Shift | Keys.Right);
                Assert.Equal("Vítejte v", engine.Selection.GetSelectedText());

                frm.toolbox_Bold.PerformClick();
                frm.toolbox_Ulozit.PerformClick();

                Assert.Contains("<span style=\"font-weight: bold\">Vítejte v</span> našem", Saved(1));
            }
        }

        /// <summary>
        /// A modal dialog disables the main window and enables it again (Mono repaints the
        /// browser with Refresh then): the unsaved edit and the caret stay.
        /// </summary>
        [Fact]
        public void EnabledToggling_KeepsTheUnsavedEditAndTheCaret()
        {
            using (var frm = new AppForm())
            {
                var engine = OpenShown(frm, Shop.Login());
                engine.NavigateGoHome();
                Application.DoEvents();
                Click(engine, engine.Browser.Width - 2, engine.Browser.Height - 2);
                Type(engine, "X");

                frm.Enabled = false;
                frm.Enabled = true;
                Application.DoEvents();
                Type(engine, "Y");

                Assert.True(engine.HasContentChanged());
                Assert.Contains("příslušenství.XY", engine.Browser.AxDoc.body.innerText);
            }
        }
    }
}
