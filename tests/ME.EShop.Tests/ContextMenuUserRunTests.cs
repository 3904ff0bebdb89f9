using System.Linq;
using System.Windows.Forms;
using mshtml;
using ME.DataEx;
using ME.Editor;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using FentaNex.Cms.WebServer;
using FentaNex.FileFormat.Html;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>The right-click menu's dialogs as a user runs them on "O nás" (its table), checked in the stored page after Uložit.</summary>
    public class ContextMenuUserRunTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public ContextMenuUserRunTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>The shown window with the web open (as OtevriWeb), "O nás" loaded and the caret in the table's last cell.</summary>
        static WebEngine OpenPageInLastCell(AppForm frm, DataManagerCached ds)
        {
            var engine = EditorInputTests.OpenShown(frm, ds);
            engine.ShowPage(ds.SelectAll<Page>().First());
            Application.DoEvents();
            engine.Browser.AxDoc.Elements().Last(e => e.tagName == "TD").MoveCaretToMe();
            EditorActionsTests.RightClick(frm);
            return engine;
        }

        /// <summary>Runs the menu item; the dialog it opens gets act, then OK.</summary>
        static void RunDialog<TForm>(ToolStripItem item, System.Action<TForm> act) where TForm : Form
        {
            using (CKFormsTests.WhenShown<TForm>(dlg =>
            {
                act(dlg);
                dlg.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
            }))
                item.PerformClick();
        }

        string Stored(DataManagerCached ds) => Shop.Login().SelectByID<EditableContent>(ds.SelectAll<Page>().First().EditableContentID).TextDataEx;

        /// <summary>
        /// Formát tabulky: a margin typed over the spin box's first 0 is stored (Mono read the box's
        /// Value as 0 still).
        /// </summary>
        [Fact]
        public void FormatTabulky_TypedMargin_IsStored()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                OpenPageInLastCell(frm, ds);
                RunDialog<ME.Editor.Dialog.Table>(frm.context_Main_FormatTabulky, dlg =>
                    dlg.Controls.Find("numericUpDown_Margin", true).Single().Controls.OfType<TextBox>().Single().Text = "7");
                frm.toolbox_Ulozit.PerformClick();

                Assert.Contains("margin: 7px", Stored(ds));
            }
        }

        /// <summary>Vložit → Textové pole, right click in it, Formát textového bloku: its dialog gets act, then OK, then Uložit; the stored page.</summary>
        string FormatNewTextBox(System.Action<ME.Editor.Dialog.DivBlock> act)
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPageInLastCell(frm, ds);
                frm.menuItem_Vlozit_TextovePole.PerformClick();
                engine.Browser.AxDoc.Elements().Last(e => e.tagName == "DIV").MoveCaretToMe();
                typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frm.Browser, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                frm.context_Prvky.Close();
                RunDialog(frm.context_Main_FormatTextovehoBloku, act);
                frm.toolbox_Ulozit.PerformClick();
                return Stored(ds);
            }
        }

        /// <summary>Formát textového bloku on a block from Vložit → Textové pole: the margin typed over the first 0 is stored.</summary>
        [Fact]
        public void FormatTextovehoBloku_TypedMargin_IsStored()
        {
            Assert.Matches("<div [^>]*margin: 7px", FormatNewTextBox(dlg =>
                dlg.Controls.Find("numericUpDown_Margin", true).Single().Controls.OfType<TextBox>().Single().Text = "7"));
        }

        /// <summary>
        /// Formát textového bloku, OK with no change, keeps the text box's thin solid black line (the
        /// current style's border-top-style and the like did not come from border-style and the like: "border: 0" was stored).
        /// </summary>
        [Fact]
        public void FormatTextovehoBloku_NoChange_KeepsTheBorder()
        {
            Assert.Matches("<div [^>]*border: 2px solid", FormatNewTextBox(dlg => { }));
        }

        /// <summary>
        /// After a dialog from the menu closed, the editor still takes its keys: Tab in the table's
        /// last cell adds a row (the main window counted as inactive and every key went past WebEngine).
        /// </summary>
        [Fact]
        public void AfterADialog_TabInTheLastCell_AddsARow()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPageInLastCell(frm, ds);
                RunDialog<ME.Editor.Dialog.TableCell>(frm.context_Main_FormatBunky, dlg => { });
                engine.Browser.Focus();
                var m = Message.Create(engine.Browser.Handle, (int)EWinMsgType.WM_KEYDOWN, (System.IntPtr)(int)Keys.Tab, System.IntPtr.Zero);
                engine.PreFilterMessage(ref m);
                frm.toolbox_Ulozit.PerformClick();

                Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(Stored(ds), "<tr").Count);
            }
        }
    }
}
