using System.Linq;
using System.Windows.Forms;
using FentaNex.Cms.WebServer;
using mshtml;
using ME.Editor;
using ME.Editor.Forms;
using ME.EShop.Forms;
using FentaNex.FileFormat.Html;
using ME.DataEx;
using ME.EShop.DataEx;
using Xunit;
using static ME.EShop.Tests.PageEditorTests;

namespace ME.EShop.Tests
{
    /// <summary>The editor's Vložit → Galerii obrázků, the Menu toolbar (MenuForm), closing while loading.</summary>
    public class MenuGalerieTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public MenuGalerieTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>Runs the action while a timer hands each dialog it opens to step (unknown ones are closed).</summary>
        static void Drive<TForm>(System.Action run, System.Action<TForm> step) where TForm : Form
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is AppForm));
                    if (form is TForm t) step(t);
                    else form?.Close();
                };
                timer.Start();
                run();
            }
        }

        /// <summary>
        /// Vložit → Galerii obrázků: Storno in the gallery choice inserts nothing; the chosen
        /// gallery's two pictures come in at the caret, each as a version in a fancybox link.
        /// </summary>
        [Fact]
        public void VlozitGalerii_InsertsTheGallerysPicturesWithFancybox_StornoNothing()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                IHTMLElement content = engine.Browser.AxDoc.Elements().Single(e => e.className == "EditableContent");
                IMarkupPointer2 ptr = engine.Browser.AxDoc.CreateMarkupPointer();
                ptr.MoveAdjacentToElement(content.AsNode().firstChild as IHTMLElement, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
                ptr.SelectTo(ptr);

                foreach (string strButton in new[] { "button_Storno", "button_OK" })
                    Drive<ME.BaseForms.VyberObjektu>(frm.menuItem_Vlozit_GaleriiObrazku.PerformClick, f =>
                    {
                        var grid = (DataGridView)f.Controls.Find("dataGrid", true).Single();
                        grid.CurrentCell = grid.Rows[0].Cells[0];
                        ((Button)f.Controls.Find(strButton, true).Single()).PerformClick();
                    });

                var imgs = content.AllKids().Where(e => e.tagName == "IMG").ToList();
                Assert.Equal(2, imgs.Count);
                Assert.Equal(new[] { "/imgvar/1/160x120/zeleny-caj.png", "/imgvar/3/120x160/konvice.png" },
                    imgs.Select(i => new System.Uri(((IHTMLAnchorElement)i.parentElement).href).AbsolutePath));
                Assert.True(frm.toolbox_Undo.Enabled);
            }
        }

        /// <summary>
        /// Menu toolbar → a web menu opens MenuForm: an item added there is saved to the shop, and
        /// Zobrazit na webu takes the editor to the item's URL.
        /// </summary>
        [Fact]
        public void MenuForm_AddedItemIsSaved_ZobrazitGoesToItsUrl()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.NavigateGoHome();
                int nStep = 0;
                string[] arrNazvy = null;
                Drive<MenuForm>(frm.toolbox_SeznamMenu.DropDownItems.Cast<ToolStripItem>().Single(a => a.Text == "Hlavní menu").PerformClick, f =>
                {
                    var grid = (DataGridView)f.Controls.Find("dataGrid", true).Single();
                    var toolStrip = (ToolStrip)f.Controls.Find("toolStrip1", true).Single();
                    switch (nStep++)
                    {
                        case 0:
                            arrNazvy = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].FormattedValue as string).ToArray();
                            f.BeginInvoke((System.Action)toolStrip.Items["toolStripButton_Nova"].PerformClick);
                            break;
                        case 1:
                            grid.EndEdit();
                            grid.Rows[3].Cells[0].Value = "Sencha";
                            grid.Rows[3].Cells[1].Value = "/caje/zeleny-caj-sencha";
                            f.BeginInvoke((System.Action)toolStrip.Items["toolStripButton_UlozitZmeny"].PerformClick);
                            break;
                        case 2:
                            grid.CurrentCell = grid.Rows[3].Cells[0];
                            f.BeginInvoke((System.Action)toolStrip.Items["toolStripButton_Zobrazit"].PerformClick);
                            break;
                    }
                });

                Assert.Equal(new[] { "O nás", "Čaje", "Příslušenství" }, arrNazvy);
                var item = Shop.Login().SelectAll<ME.EShop.DataEx.MenuItem>().Single(a => a.Nazev == "Sencha");
                Assert.Equal((1, 4, "/caje/zeleny-caj-sencha"), (item.MenuID, item.Poradi, item.URL));
                Assert.EndsWith("/caje/zeleny-caj-sencha", frm.ToolStripTextBox_URL.Text);
            }
        }

        /// <summary>
        /// A page loaded whose contents the editor has not taken yet (closing the web before the
        /// home page finished loading) counts as unchanged: closing asks nothing.
        /// </summary>
        [Fact]
        public void WebEngine_PageNotFinishedLoading_IsUnchanged()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = new WebEngine(frm, ds, new CurrentStatusFeederData { DataSource = ds });
                engine.NavigateGoHome();   // DocumentCompleted not handled: nothing remembered
                Assert.NotEmpty(engine.GetEditableContents(false));
                Assert.False(engine.HasContentChanged());
            }
        }
    }
}
