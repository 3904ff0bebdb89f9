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
using static ME.EShop.Tests.PageEditorTests;

namespace ME.EShop.Tests
{
    /// <summary>The editor's jobs from the main window's menus on a caret or selection, checked in the stored page after Uložit.</summary>
    public class EditorActionsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public EditorActionsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>The window with the web open (as OtevriWeb) and the page "O nás" shown.</summary>
        static WebEngine OpenPage(AppForm frm, DataManagerCached ds)
        {
            var engine = OpenWeb(frm, ds);
            engine.ShowPage(ds.SelectAll<Page>().First());
            return engine;
        }

        static IHTMLElement Paragraph(WebEngine engine) =>
            engine.Browser.AxDoc.Elements().Single(e => e.className == "EditableContent").AsNode().firstChild as IHTMLElement;

        /// <summary>A right click in the page: the editor's context menu for the selection.</summary>
        internal static void RightClick(AppForm frm)
        {
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(frm.Browser, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            frm.context_Prvky.Close();
        }

        string Stored(DataManagerCached ds) => Shop.Login().SelectByID<EditableContent>(ds.SelectAll<Page>().First().EditableContentID).TextDataEx;

        /// <summary>
        /// Right-click menu Hypertextový odkaz → Upravit on a link: the link dialog opens on the
        /// link's address (its language menu had no language yet) and the new address is stored.
        /// </summary>
        [Fact]
        public void ContextMenu_EditLink_NewAddressIsStored()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            using (var timer = new Timer { Interval = 100 })
            {
                var engine = OpenPage(frm, ds);
                IHTMLElement p = Paragraph(engine);
                IHTMLElement a = engine.Browser.AxDoc.createElement("a");
                a.setAttribute("href", "http://www.obchod.example/stara");
                IMarkupPointer2 start = In(engine, p, 5);
                engine.Browser.AxDoc.AsMarkupServices().InsertElement(a, start, In(engine, p, 9));
                In(engine, a, 1).MoveCaretToMe(true);
                string strError = null;
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null) { strError = box.Text; box.Close(); return; }
                    var dlg = Application.OpenForms.OfType<ME.EShop.FormEdit.Anchor>().FirstOrDefault(f => f.Visible);
                    if (dlg == null) return;
                    timer.Stop();
                    dlg.Controls.Find("textBox_Adresa", true).Single().Text = "http://www.obchod.example/nova";
                    dlg.AcceptButton.PerformClick();
                };
                timer.Start();
                RightClick(frm);
                frm.context_Main_HypertextovyOdkaz_Upravit.PerformClick();
                frm.toolbox_Ulozit.PerformClick();

                Assert.Null(strError);
                Assert.Contains("href=\"http://www.obchod.example/nova\"", Stored(ds));
            }
        }

        /// <summary>Right-click menu Vložit bez formátování: the clipboard's text goes in at the caret, once.</summary>
        [Fact]
        public void ContextMenu_PasteWithoutFormatting_InsertsTheTextAtTheCaret()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPage(frm, ds);
                System.Windows.Forms.Clipboard.SetText("vlozeno");
                In(engine, Paragraph(engine), 2).MoveCaretToMe(true);
                RightClick(frm);
                frm.context_Main_VlozitBezFormatovani.PerformClick();
                frm.toolbox_Ulozit.PerformClick();

                Assert.Contains("Jsvlozenome ", Stored(ds));
            }
        }

        /// <summary>
        /// Runs the menu while a timer fills and confirms its dialog once; gives the caption of
        /// the first error box shown, or null.
        /// </summary>
        static string ConfirmDialog<TForm>(System.Action menu, System.Action<TForm> fill) where TForm : Form
        {
            using (var timer = new Timer { Interval = 100 })
            {
                string strError = null;
                bool bDone = false;
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null) { strError = strError ?? box.Text; box.Close(); return; }
                    var dlg = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                    if (dlg == null || bDone) return;
                    bDone = true;
                    fill(dlg);
                    dlg.AcceptButton.PerformClick();
                };
                timer.Start();
                menu();
                return strError;
            }
        }

        /// <summary>
        /// Formát formuláře on a named form: a new action applied, then a hidden field and OK.
        /// The form keeps its name and has both saves.
        /// </summary>
        [Fact]
        public void FormFormat_ApplyThenOk_KeepsTheNameAndBothSaves()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPage(frm, ds);
                Paragraph(engine).parentElement.innerHTML = "<form name=\"objednavka\" action=\"/poslat\"><p>Vzkaz</p></form>";
                In(engine, engine.Browser.AxDoc.Elements().First(e => e.tagName == "FORM").AsNode().firstChild as IHTMLElement, 1).MoveCaretToMe(true);
                Assert.Null(ConfirmDialog<ME.Editor.Dialog.Form_Form>(() => ME.Editor.Dialog.Form_Form.MenuFormFormat(engine), dlg =>
                {
                    dlg.Controls.Find("textBox_Action", true).Single().Text = "/prijmout";
                    dlg.Controls.Find("button_Apply", true).OfType<Button>().Single().PerformClick();
                    dlg.Controls.Find("textBox_Name1", true).Single().Text = "Komu";
                }));

                string form = engine.Browser.AxDoc.Elements().Single(e => e.tagName == "FORM").outerHTML;
                Assert.Contains("name=\"objednavka\"", form);
                Assert.Contains("action=\"/prijmout\"", form);
                Assert.Contains("name=\"Komu\"", form);
            }
        }

        /// <summary>
        /// Formát formuláře on a form with a z-index above 100, OK without a change: the dialog
        /// opens without an error and the z-index stays.
        /// </summary>
        [Fact]
        public void FormFormat_ZIndexAbove100_OpensAndStays()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPage(frm, ds);
                Paragraph(engine).parentElement.innerHTML = "<form style=\"z-index: 150\"><p>Vzkaz</p></form>";
                In(engine, engine.Browser.AxDoc.Elements().First(e => e.tagName == "FORM").AsNode().firstChild as IHTMLElement, 1).MoveCaretToMe(true);
                decimal nShown = 0;
                Assert.Null(ConfirmDialog<ME.Editor.Dialog.Form_Form>(() => ME.Editor.Dialog.Form_Form.MenuFormFormat(engine),
                    dlg => nShown = ((NumericUpDown)dlg.Controls.Find("numericUpDown_ZIndex", true).Single()).Value));

                Assert.Equal(150, nShown);
                Assert.Contains("z-index: 150", engine.Browser.AxDoc.Elements().Single(e => e.tagName == "FORM").style.cssText);
            }
        }

        /// <summary>
        /// Formát tabulky → Mřížka: a dashed grid line, OK and Uložit; every side of the cells
        /// gets the dashed style, as it gets the width.
        /// </summary>
        [Fact]
        public void TableFormat_GridLineStyle_GoesToAllSidesOfTheCells()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPage(frm, ds);
                In(engine, engine.Browser.AxDoc.Elements().First(e => e.tagName == "TD"), 1).MoveCaretToMe(true);
                Assert.Null(ConfirmDialog<ME.Editor.Dialog.Table>(() => ME.Editor.Dialog.Table.MenuFormat(engine), dlg =>
                {
                    var grid = dlg.Controls.Find("usrCtrlTableGrid", true).Single();
                    ((ComboBox)grid.Controls.Find("comboBox_Style", true).Single()).SelectedIndex = (int)ME.Editor.Struct.StyleBorder.LineStyle.Dashed;
                    ((NumericUpDown)grid.Controls.Find("numericUpDown_Width", true).Single()).Value = 2;
                }));
                frm.toolbox_Ulozit.PerformClick();

                Assert.Contains("<td style=\"border-top-width: 2px; border-left-width: 2px; border-right-width: 2px; border-bottom-width: 2px; "
                    + "border-top-style: dashed; border-left-style: dashed; border-right-style: dashed; border-bottom-style: dashed\">Adresa", Stored(ds));
            }
        }

        /// <summary>
        /// Hypertextový odkaz → Vybrat with the caret in bold text inside the link: the whole link
        /// is selected.
        /// </summary>
        [Fact]
        public void SelectLink_CaretInBoldTextOfTheLink_SelectsTheLink()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenPage(frm, ds);
                IHTMLElement p = Paragraph(engine);
                p.innerHTML = "Jsme <a href=\"http://www.obchod.example/\"><b>malý</b> obchod</a>.";
                In(engine, engine.Browser.AxDoc.Elements().Single(e => e.tagName == "B"), 2).MoveCaretToMe(true);
                ME.EShop.FormEdit.Anchor.MenuSelectHypertext(engine);
                Assert.Equal("malý obchod", engine.Selection.GetSelectedText());
            }
        }
    }
}
