using System.Linq;
using System.Windows.Forms;
using FentaNex.Cms.WebServer;
using mshtml;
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

        /// <summary>What OtevriWeb does after the login: the editor over the window's browser.</summary>
        internal static WebEngine OpenWeb(AppForm frm, DataManagerCached ds)
        {
            var engine = new WebEngine(frm, ds, new CurrentStatusFeederData { DataSource = ds });
            typeof(AppForm).GetProperty("WebEngine").SetValue(frm, engine);
            frm.Browser.DocumentCompleted += engine.AxWebBrowser_DocumentCompleted;
            frm.UpdateMenu();
            return engine;
        }

        static IHTMLElement ContentElem(WebEngine engine) => engine.Browser.AxDoc.Elements().Single(e => e.className == "EditableContent");

        static string Content(WebEngine engine) => ContentElem(engine).innerHTML;

        /// <summary>A pointer at the start of the element's content, moved the given steps right.</summary>
        internal static IMarkupPointer2 In(WebEngine engine, IHTMLElement elem, int nChars)
        {
            IMarkupPointer2 ptr = engine.Browser.AxDoc.CreateMarkupPointer();
            ptr.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
            ptr.RightMove(nChars);
            return ptr;
        }

        /// <summary>Runs the action while a timer confirms the modal dialog it opens.</summary>
        static void ConfirmDialog<TForm>(System.Action action, System.Action<TForm> fill) where TForm : Form
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    timer.Stop();
                    fill(form);
                    form.AcceptButton.PerformClick();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Home page, a product's page, back and forward: the address box and the current-object
        /// button follow the page (AxWebBrowser_DocumentCompleted).
        /// </summary>
        [Fact]
        public void Navigation_AddressBoxAndCurrentObjectFollowThePage()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.NavigateGoHome();
                string home = frm.ToolStripTextBox_URL.Text;
                Assert.EndsWith("/", home);
                Assert.False(frm.toolbox_CurrentURL.Enabled);

                engine.ShowUrl(ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Produkt));
                Assert.EndsWith("/caje/zeleny-caj-sencha", frm.ToolStripTextBox_URL.Text);
                Assert.Equal("Aktuální produkt", frm.toolbox_CurrentURL.Text);
                Assert.Equal("Zelený čaj Sencha", engine.CurrentUrl.Produkt.Nazev);

                engine.NavigateGoBack();
                Assert.Equal(home, frm.ToolStripTextBox_URL.Text);
                engine.NavigateGoForward();
                Assert.EndsWith("/caje/zeleny-caj-sencha", frm.ToolStripTextBox_URL.Text);
            }
        }

        /// <summary>Bold and italic of the selected text; undo takes the step back, redo again.</summary>
        [Fact]
        public void Format_BoldAndItalicOfTheSelection_UndoAndRedo()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                IHTMLElement p = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                In(engine, p, 5).SelectTo(In(engine, p, 9));
                Assert.Equal("malý", engine.Selection.GetSelectedText());

                engine.IEdit.SetBoldStatus(true);
                Assert.StartsWith("<p>Jsme <span style=\"font-weight: bold;\">malý</span> rodinný", Content(engine));
                Assert.True(frm.toolbox_Undo.Enabled);
                string bold = Content(engine);

                engine.IUndo.Undo();
                Assert.StartsWith("<p>Jsme malý rodinný", Content(engine));
                engine.IUndo.Redo();
                Assert.Equal(bold, Content(engine));

                p = ContentElem(engine).AsNode().firstChild as IHTMLElement;  // undo and redo rewrite the body
                In(engine, p, 0).SelectTo(In(engine, p, 4));
                engine.IEdit.InvertItalicStatus();
                Assert.StartsWith("<p><span style=\"font-style: italic;\">Jsme</span> <span", Content(engine));
            }
        }

        /// <summary>
        /// Insert: a table through its dialog (2 rows, 3 columns, bordered cells) at the start of
        /// the editable content, and a picture dropped on the page (window.external, ScriptManager):
        /// registered with the shop and shown in a fancybox link.
        /// </summary>
        [Fact]
        public void Insert_TableThroughItsDialog_AndADroppedPicture()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowUrl(ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Kategorie));
                ConfirmDialog<ME.Editor.Dialog.TableInsert>(() => engine.ActionsHtml.VlozitTabulku(), f =>
                {
                    ((NumericUpDown)f.Controls.Find("numericUpDown_Radky", true).Single()).Value = 2;
                    ((NumericUpDown)f.Controls.Find("numericUpDown_Sloupce", true).Single()).Value = 3;
                });
                IHTMLElement table = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                Assert.Equal("TABLE", table.tagName);
                Assert.Equal(6, table.AllKids().Count(e => e.tagName == "TD" && e.style.cssText.Contains("border-top-style: solid")));

                var png = new System.IO.MemoryStream();
                using (var bmp = new System.Drawing.Bitmap(8, 6))
                    bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                int nImages = ds.SelectAll<ImageOriginal>().Count();
                ((ME.UnsafeNativeMethods.IDocHostUIHandler)engine).GetExternal(out object external);
                var scripts = (ScriptManager)external;
                scripts.StartDroppingFiles(1);
                Assert.Equal(0, scripts.DropFile("cup.png", "image/png", png.Length, "data:image/png;base64," + System.Convert.ToBase64String(png.ToArray())));
                scripts.FinishDroppingFiles();

                Assert.Equal(nImages + 1, ds.SelectAll<ImageOriginal>().Count());
                IHTMLElement img = ContentElem(engine).AllKids().Single(e => e.tagName == "IMG");
                Assert.Equal("A", img.parentElement.tagName);
                Assert.Contains("cup.png", img.getAttribute("src", 0) as string);
            }
        }

        /// <summary>
        /// Vložit tabulku: Počet řádků 0 typed and left (shown as 1), then 3 typed over it and OK
        /// without leaving: the table has 3 rows of 2 (Mono read the box's Value as 1 still).
        /// </summary>
        [Fact]
        public void Insert_TableWithRowsRetypedAfterACorrection()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowUrl(ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Kategorie));
                ConfirmDialog<ME.Editor.Dialog.TableInsert>(() => engine.ActionsHtml.VlozitTabulku(), f =>
                {
                    var rows = (NumericUpDown)f.Controls.Find("numericUpDown_Radky", true).Single();
                    rows.Controls.OfType<TextBox>().Single().Text = "0";
                    Assert.Equal(1, rows.Value);   // validated as on leaving the box: it shows 1
                    rows.Controls.OfType<TextBox>().Single().Text = "3";
                });
                IHTMLElement table = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                Assert.Equal(3, table.AllKids().Count(e => e.tagName == "TR"));
                Assert.Equal(6, table.AllKids().Count(e => e.tagName == "TD"));
            }
        }

        /// <summary>
        /// The table jobs on the page's contact table: merge the two cells of a row, split them
        /// again, a column on the right and one on the left, then delete the table.
        /// </summary>
        [Fact]
        public void Tables_MergeSplitColumnAndDelete()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                IHTMLElement Cell(int i) => ContentElem(engine).AllKids().Where(e => e.tagName == "TD").ElementAt(i);
                int Cells() => ContentElem(engine).AllKids().Count(e => e.tagName == "TD");

                In(engine, Cell(0), 0).SelectTo(In(engine, Cell(1), 1));
                ME.Editor.Dialog.Table.MenuJoinCells(engine);
                Assert.Equal((3, 2, "AdresaČajová 1, Praha"), (Cells(), ((IHTMLTableCell)Cell(0)).colSpan, Cell(0).innerText));

                In(engine, Cell(0), 0).SelectTo(In(engine, Cell(0), 1));
                ME.Editor.Dialog.Table.MenuSplitCells(engine);
                Assert.Equal((4, 1), (Cells(), ((IHTMLTableCell)Cell(0)).colSpan));

                In(engine, Cell(0), 0).SelectTo(In(engine, Cell(0), 1));
                ME.Editor.Dialog.Table.MenuInsertColumnOnRight(engine);
                Assert.Equal(6, Cells());

                In(engine, Cell(3), 0).SelectTo(In(engine, Cell(3), 1));
                ME.Editor.Dialog.Table.MenuInsertColumnOnLeft(engine);
                Assert.Equal((8, "AdresaČajová 1, Praha", "Telefon"), (Cells(), Cell(1).innerText.Trim(), Cell(5).innerText.Trim()));

                In(engine, Cell(0), 0).SelectTo(In(engine, Cell(0), 1));
                ME.Editor.TableEdit.DeleteTable(engine.Selection);
                Assert.Equal("<p>Jsme malý rodinný obchod s čajem.</p>", Content(engine));
            }
        }

        /// <summary>
        /// A right click in the browser with the caret in a table cell opens the editor's context
        /// menu (through WebEngine's UI handler) with the table's items; the clipboard is empty.
        /// </summary>
        [Fact]
        public void ContextMenu_RightClickInATableCell_OffersTheTableItems()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                System.Windows.Forms.Clipboard.Clear();
                var cell = ContentElem(engine).AllKids().First(e => e.tagName == "TD");
                In(engine, cell, 0).SelectTo(In(engine, cell, 1));
                typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(engine.Browser, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                Assert.True(frm.context_Prvky.Visible);
                Assert.Contains(frm.context_Main_Tabulka, frm.context_Prvky.Items.Cast<ToolStripItem>());
                frm.context_Prvky.Close();
            }
        }

        /// <summary>
        /// The Publikovat/Nepublikovat box follows the opened page, and the user's choice is
        /// stored on the page's address in the shop.
        /// </summary>
        [Fact]
        public void Publikovat_ChoiceIsStoredOnThePagesUrl()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                var page = ds.SelectAll<Page>().First();
                engine.ShowPage(page);
                Assert.Equal((true, 0), (frm.toolbox_Publikovat.Enabled, frm.toolbox_Publikovat.SelectedIndex));
                frm.toolbox_Publikovat.SelectedIndex = 1;
                Assert.True(Shop.Login().SelectByID<Url>(page.UrlID).Nepublikovat);
                frm.toolbox_Publikovat.SelectedIndex = 0;
                Assert.False(Shop.Login().SelectByID<Url>(page.UrlID).Nepublikovat);
            }
        }

        /// <summary>
        /// From the toolbar, the page's template (Vnější šablona) and a style sheet of the web (CSS)
        /// open in their modeless editors.
        /// </summary>
        [Fact]
        public void TemplateAndCss_OpenFromTheToolbar()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                frm.toolbox_VnejsiSablona.PerformClick();
                frm.toolbox_CSS.DropDownItems[0].PerformClick();
                Application.DoEvents();
                var arrOpened = Application.OpenForms.Cast<Form>().Where(f => f != frm && f.Visible).ToArray();
                Assert.Equal(new[] { "CssForm", "SablonaForm" }, arrOpened.Select(f => f.GetType().Name).OrderBy(a => a));
                Assert.Contains("Základní", arrOpened.OfType<ME.Editor.Forms.SablonaForm>().Single().Text);
                foreach (var f in arrOpened) f.Close();
            }
        }

        /// <summary>
        /// Copy the paragraph and paste it at the start of the content; undo removes the pasted
        /// copy, redo brings it back.
        /// </summary>
        [Fact]
        public void Clipboard_CopyPaste_UndoRedo()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.NavigateGoHome();
                string original = Content(engine);
                var range = engine.Browser.AxDoc.CreateTxtRange();
                range.moveToElementText(ContentElem(engine));
                range.select();
                engine.Clipboard.Copy();
                IMarkupPointer2 start = engine.Browser.AxDoc.CreateMarkupPointer();
                start.MoveAdjacentToElement(ContentElem(engine), _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
                start.MoveCaretToMe(true);

                engine.Clipboard.Paste();
                Assert.Equal(original + original, Content(engine));
                engine.IUndo.Undo();
                Assert.Equal(original, Content(engine));
                engine.IUndo.Redo();
                Assert.Equal(original + original, Content(engine));
            }
        }

        /// <summary>
        /// Ctrl+Shift+E (copy the editable HTML) on a maker's page, which has no editable part:
        /// the clipboard gets empty text instead of the command failing.
        /// </summary>
        [Fact]
        public void Clipboard_EditableHTML_OnAPageWithoutEditablePart_GivesEmptyText()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowUrl(ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Vyrobce));
                System.Windows.Forms.Clipboard.SetText("stary text");
                engine.Clipboard.EditableHTMLToClipboard();
                Assert.Equal("", System.Windows.Forms.Clipboard.GetText());
            }
        }

        /// <summary>
        /// Save: the edited content goes to the shop; a fresh login reads it back and the page
        /// opened again shows it; nothing is left unsaved.
        /// </summary>
        [Fact]
        public void Save_EditedContentIsReadBackFromTheShop()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                Clanek clanek = ds.SelectAll<Clanek>().First();
                engine.ShowClanek(clanek);
                IHTMLElement p = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                In(engine, p, 0).SelectTo(In(engine, p, 4));
                engine.IEdit.SetBoldStatus(true);
                Assert.True(engine.HasContentChanged());

                engine.Save();

                Assert.False(engine.HasContentChanged());
                string saved = Shop.Login().SelectByID<EditableContent>(clanek.EditableContentID).TextDataEx;
                Assert.Contains("<span style=\"font-weight: bold\">Dnes</span>", saved);
                engine.NavigateReload();
                Assert.StartsWith("<p><span style=\"font-weight: bold\">Dnes</span> jsme", Content(engine));
            }
        }

        /// <summary>
        /// The undo record: typing that no snapshot holds yet (a letter key) enables undo and blocks
        /// redo; undo first records it, so redo can bring the typing back.
        /// </summary>
        [Fact]
        public void UndoRecord_UnsnapshottedTypingIsKeptForRedo()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowUrl(ds.SelectAll<Url>().First(u => u.Typ == UrlType.EType.Akce));
                string original = Content(engine);
                engine.IUndo.TakeSnapshotEx();
                Assert.False(engine.IUndo.CanUndo);

                In(engine, ContentElem(engine).AsNode().firstChild as IHTMLElement, 0).InsertTextEx("Už ");
                engine.IUndo.CatchKeyUp(Keys.U);
                Assert.True(engine.IUndo.CanUndo);
                Assert.False(engine.IUndo.CanRedo);

                engine.IUndo.Undo();
                Assert.Equal(original, Content(engine));
                engine.IUndo.Redo();
                Assert.StartsWith("<p>Už Přijďte", Content(engine));
            }
        }

        /// <summary>
        /// Insert hyperlink over the selected word: the dialog opens on a page link with the word
        /// as its text; as an external address it wraps the word in a link.
        /// </summary>
        [Fact]
        public void Insert_HyperlinkOverTheSelectedWord()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                IHTMLElement p = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                In(engine, p, 0).SelectTo(In(engine, p, 4));
                object typ = null;
                ConfirmDialog<ME.EShop.FormEdit.Anchor>(() => engine.ActionsHtml.VlozitAnchor(), f =>
                {
                    var combo = (ME.WinForm.ComboEx)f.Controls.Find("comboEx_TypOdkazu", true).Single();
                    typ = combo.Value;
                    Assert.Equal("Jsme", f.Controls.Find("textBox_TextOdkazu", true).Single().Text);
                    combo.Value = ME.EShop.FormEdit.Anchor.EAnchorFormat.Externi;
                    f.Controls.Find("textBox_Adresa", true).Single().Text = "http://www.obchod.example/";
                });
                Assert.Equal(ME.EShop.FormEdit.Anchor.EAnchorFormat.Page, typ);
                var a = (IHTMLElement)p.AsNode().firstChild;
                Assert.Equal(("A", "http://www.obchod.example/", "Jsme"), (a.tagName, a.getAttribute("href", 0) as string, a.innerText));
            }
        }

        /// <summary>
        /// Insert hyperlink as a link to a maker: the link gets the maker's address.
        /// </summary>
        [Fact]
        public void Insert_HyperlinkToAMaker_GetsTheMakersAddress()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                IHTMLElement p = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                In(engine, p, 0).SelectTo(In(engine, p, 4));
                ConfirmDialog<ME.EShop.FormEdit.Anchor>(() => engine.ActionsHtml.VlozitAnchor(), f =>
                {
                    ((ME.WinForm.ComboEx)f.Controls.Find("comboEx_TypOdkazu", true).Single()).Value = ME.EShop.FormEdit.Anchor.EAnchorFormat.Vyrobce;
                    ((ME.WinForm.ComboEx)f.Controls.Find("comboBox_Stranka", true).Single()).SelectedIndex = 0;
                });
                Assert.Equal("/vyrobci/cajovna", ((IHTMLElement)p.AsNode().firstChild).getAttribute("href", 0) as string);
            }
        }

        /// <summary>
        /// Several picture files inserted at once (VlozitImgElem's multi route): each is registered
        /// with the shop and follows the previous one, each in its fancybox link.
        /// </summary>
        [Fact]
        public void ImageMultiInsert_PutsThePicturesOneAfterAnother()
        {
            var ds = Shop.Login();
            using (var frm = new AppForm())
            {
                var engine = OpenWeb(frm, ds);
                engine.ShowPage(ds.SelectAll<Page>().First());
                engine.Selection.EnsureEditability();
                var files = new[] { "a.png", "b.png" }.Select(n => System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + n)).ToArray();
                foreach (string f in files)
                    using (var bmp = new System.Drawing.Bitmap(5, 4))
                        bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
                int nImages = ds.SelectAll<ImageOriginal>().Count();

                IHTMLElement last = ME.Editor.Forms.ImageMultiInsertForm.RunInsertImages(ds, engine.Browser.AxDoc, files);

                Assert.Equal(nImages + 2, ds.SelectAll<ImageOriginal>().Count());
                var links = ContentElem(engine).AsNode().ChildNodes().OfType<IHTMLElement>().Take(2).ToList();
                Assert.All(links, a => Assert.Equal(("A", "IMG"), (a.tagName, ((IHTMLElement)a.AsNode().firstChild).tagName)));
                Assert.Same(links[1], last);
                Assert.EndsWith("b.png", (string)((IHTMLElement)last.AsNode().firstChild).getAttribute("src", 0));
            }
        }

        /// <summary>
        /// From the main window: the web opened through its login, a product's page shown, the
        /// toolbar's Tučně on the selected word, Vložit → Vodorovnou čáru after the paragraph, then Uložit: the shop
        /// holds the edited content.
        /// </summary>
        [Fact]
        public void MainWindow_BoldLineAndSave_FromToolbarAndMenu()
        {
            using (var frm = new AppForm())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var login = Application.OpenForms.OfType<Login>().FirstOrDefault(f => f.Visible);
                    if (login == null) return;
                    timer.Stop();
                    login.Controls.Find("comboBox_Web", true).Single().Text = Shop.Url;
                    login.Controls.Find("textBox_Jmeno", true).Single().Text = "admin";
                    login.Controls.Find("textBox_Password", true).Single().Text = "shop123";
                    login.BeginInvoke((System.Action)(() => login.Controls.Find("button_Prihlasit", true).OfType<Button>().Single().PerformClick()));
                };
                frm.Show();
                timer.Start();
                frm.TryFunWait(() => frm.OtevriWeb(false));
                WebEngine engine = frm.WebEngine;
                Produkt produkt = engine.DataManagerCached.SelectAll<Produkt>().First(p => p.Nazev == "Zelený čaj Sencha");
                engine.ShowUrl(produkt.Url);
                for (int i = 0; i < 100 && !frm.ToolStripTextBox_URL.Text.EndsWith("/caje/zeleny-caj-sencha"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                IHTMLElement p0 = ContentElem(engine).AsNode().firstChild as IHTMLElement;
                In(engine, p0, 0).SelectTo(In(engine, p0, 5));

                frm.toolbox_Bold.PerformClick();
                IMarkupPointer2 after = engine.Browser.AxDoc.CreateMarkupPointer();
                after.MoveAdjacentToElement(p0, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterEnd);
                after.MoveCaretToMe(true);
                frm.menuItem_Vlozit_VodorovnouCaru.PerformClick();
                frm.toolbox_Ulozit.PerformClick();

                string saved = Shop.Login().SelectByID<EditableContent>(produkt.EditableContentID).TextDataEx;
                Assert.Contains("<span style=\"font-weight: bold\">Jemný</span>", saved);
                Assert.Contains("<hr", saved);
                frm.TryFunWait(frm.ZavriWeb);
            }
        }
    }
}
