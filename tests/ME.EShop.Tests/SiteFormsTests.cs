using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class SiteFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public SiteFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The menu's Měny a kurzy list, run as HorniMenu runs it, against a shop logged in to the
        /// stand-in: while it is open its grid holds the seed currencies with their rates; closing
        /// it ends Run.
        /// </summary>
        [Fact]
        public void SeznamCurrencies_Run_ShowsTheShopsCurrencies()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            string[][] rows = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<SeznamCurrencies>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    var grid = AllControls(form).OfType<DataGridView>().Single();
                    rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue?.ToString()).ToArray()).ToArray();
                    form.Close();
                };
                timer.Start();
                SeznamCurrencies.Run(master, null);
            }
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "CZK", "Česká koruna", "Kč" }, rows[0].Take(3));
            Assert.Equal("EUR", rows[1][0]);
            Assert.Equal("25.2", rows[1][3]);
        }

        /// <summary>
        /// A settings dialog as the menu opens it: ticking Testovací režim in the GP webpay settings
        /// and pressing OK stores the one settings row, as a fresh login reads it.
        /// </summary>
        [Fact]
        public void NastaveniGPWebpayForm_OK_StoresTheSettingsRow()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<NastaveniGPWebpayForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    AllControls(form).OfType<CheckBox>().Single(c => c.Name == "checkBox_TestMode").Checked = true;
                    AllControls(form).OfType<Button>().Single(b => b.Name == "button_OK").PerformClick();
                };
                timer.Start();
                NastaveniGPWebpayForm.RunForm(master, null);
            }
            Assert.True(ME.EShop.DataEx.NastaveniGPWebpay.GetMe(Shop.Login()).TestMode);
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        /// <summary>
        /// Physical quantities: a one-call list (UniversalSeznamFormData) whose grid setup comes from
        /// the caller's initializer; it shows the shop's quantities.
        /// </summary>
        [Fact]
        public void SeznamVelicin_Run_ShowsTheShopsQuantities()
        {
            var grid = CatalogueFormsTests.WhileOpen<FentaNex.Cms.Forms.UniversalSeznamForm>(() => Seznam_Velicina.Run(Shop.Login()), "DataGridMain");
            Assert.Contains(grid.Rows, r => r[0] == "Hmotnost");
        }

        /// <summary>
        /// The web's template list shows the shop's templates with their URL and type.
        /// </summary>
        [Fact]
        public void SeznamSablon_Run_ShowsTheShopsTemplates()
        {
            var grid = CatalogueFormsTests.WhileOpen<SeznamSablon>(() => SeznamSablon.Run(new MasterInfo { DataManagerCached = Shop.Login() }));
            Assert.Contains(grid.Rows, r => r.Take(3).SequenceEqual(new[] { "Základní", "/sablony/zakladni.html", "Stránka" }));
        }

        /// <summary>
        /// Runs a modal editor: once its window shows, fill sets the fields and OK is pressed, which
        /// saves through the form's processor and closes it.
        /// </summary>
        static T RunAndOK<TForm, T>(System.Func<T> run, System.Action<TForm> fill) where TForm : Form
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    fill(form);
                    ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                };
                timer.Start();
                return run();
            }
        }

        static void Set(Control form, string strName, string strText) => form.Controls.Find(strName, true).Single().Text = strText;

        /// <summary>
        /// The attachment editor (Anchor's "Nová příloha", UrlForm): a changed description of a
        /// stored attachment is saved; a new attachment made from a file gets its address and the
        /// file's bytes on the shop.
        /// </summary>
        [Fact]
        public void PrilohaForm_EditAndNew_StoreTheAttachment()
        {
            var ds = Shop.Login();
            RunAndOK<PrilohaForm, DataEx.Priloha>(() => PrilohaForm.RunFormEdit(ds, null, ds.SelectByID<DataEx.Priloha>(1)),
                f => Set(f, "textBox_Popis", "Ceník čajů 2027"));
            Assert.Equal("Ceník čajů 2027", Shop.Login().SelectByID<DataEx.Priloha>(1).Popis);

            string strFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "katalog-h30.pdf");
            System.IO.File.WriteAllBytes(strFile, new byte[] { 37, 80, 68, 70, 1, 2, 3 });
            var nova = RunAndOK<PrilohaForm, DataEx.Priloha>(() => PrilohaForm.RunFormNew(ds, null), f =>
            {
                Set(f, "textBox_URL", "/prilohy/katalog.pdf");
                Set(f, "textBox_Soubor", strFile);
            });
            var stored = Shop.Login().SelectByID<DataEx.Priloha>(nova.ID);
            Assert.Equal("/prilohy/katalog.pdf", stored.URL);
            Assert.Equal(new byte[] { 37, 80, 68, 70, 1, 2, 3 }, stored.GetDataSure());
        }

        /// <summary>
        /// The article editor (context menu "Článek …" / "Nový článek"): a changed annotation is
        /// saved; a new article lands in the group it was made for, with its own web address.
        /// </summary>
        [Fact]
        public void ClanekForm_EditAndNew_StoreTheArticle()
        {
            var ds = Shop.Login();
            RunAndOK<ClanekForm, DataEx.Clanek>(() => ClanekForm.RunForm(ds, null, ds.SelectByID<DataEx.Clanek>(1)),
                f => Set(f, "textBox_Anotace", "Nový e-shop s čajem je tu."));
            Assert.Equal("Nový e-shop s čajem je tu.", Shop.Login().SelectByID<DataEx.Clanek>(1).Anotace);

            var novy = RunAndOK<ClanekForm, DataEx.Clanek>(() => ClanekForm.RunFormNew(ds, null, ds.SelectByID<DataEx.ClanekSkupina>(1)),
                f => Set(f, "textBox_Nazev", "Zimní čaje"));
            var stored = Shop.Login().SelectByID<DataEx.Clanek>(novy.ID);
            Assert.Equal("Zimní čaje", stored.Nazev);
            Assert.Equal(1, stored.SkupinaClankuID);
            Assert.NotNull(stored.Url);
        }

        /// <summary>
        /// The page editor opens modeless (context menu "Stránka …", UrlForm): OK saves a changed
        /// title and closes the window; a new page gets its web address from its name.
        /// </summary>
        [Fact]
        public void PageForm_EditAndNew_StoreThePage()
        {
            var ds = Shop.Login();
            ds.Status.IMasterInfo = new MasterInfo { DataManagerCached = ds };
            void OK(System.Action<PageForm> fill)
            {
                var form = Application.OpenForms.OfType<PageForm>().Single();
                fill(form);
                ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                Assert.DoesNotContain(Application.OpenForms.OfType<PageForm>(), a => a == form);
            }
            PageForm.RunFormModeless(ds, ds.SelectByID<DataEx.Page>(1));
            OK(f => Set(f, "textBox_Title", "O nás a o čaji"));
            Assert.Equal("O nás a o čaji", Shop.Login().SelectByID<DataEx.Page>(1).Title);

            PageForm.RunFormModeless(ds, null);
            OK(f => Set(f, "textBox_Nazev", "Kontakt"));
            var stored = Shop.Login().SelectAll<DataEx.Page>().Single(a => a.Nazev == "Kontakt");
            Assert.NotNull(stored.Url);
        }

        /// <summary>
        /// The event editor (context menu "Akce …" / "Nová akce"): a changed top price is saved; a
        /// new event gets a web address made from its name.
        /// </summary>
        [Fact]
        public void FormAkce_EditAndNew_StoreTheEvent()
        {
            var ds = Shop.Login();
            RunAndOK<Form_Akce, DataEx.Akce>(() => Form_Akce.Run(ds.SelectByID<DataEx.Akce>(1), ds),
                f => Set(f, "textBox_CenaMax", "200"));
            Assert.Equal(200m, Shop.Login().SelectByID<DataEx.Akce>(1).CenaMax);

            var nova = RunAndOK<Form_Akce, DataEx.Akce>(() => Form_Akce.RunNew(ds), f => Set(f, "textBox_Nazev", "Degustace"));
            var stored = Shop.Login().SelectByID<DataEx.Akce>(nova.ID);
            Assert.Equal("Degustace", stored.Nazev);
            Assert.NotNull(stored.Url);
        }

        /// <summary>
        /// The destination country editor (the Nová button of SeznamCKDestinaceCountry): the country
        /// picked and the Title and Meta description typed are saved with its web address.
        /// </summary>
        [Fact]
        public void CKDestinaceCountryForm_New_StoresTheTitleAndMetaDescription()
        {
            var ds = Shop.Login();
            var nova = RunAndOK<CKDestinaceCountryForm, DataEx.CKDestinaceCountry>(() => CKDestinaceCountryForm.RunForm(ds, null), f =>
            {
                ((ComboBox)f.Controls.Find("comboBox_Country", true).Single()).SelectedIndex = 0;
                Set(f, "textBox_Title", "Dovolená v Řecku");
                Set(f, "textBox_MetaDescription", "Zájezdy k moři");
            });
            var url = Shop.Login().SelectByID<DataEx.CKDestinaceCountry>(nova.ID).Url;
            Assert.Equal("Dovolená v Řecku", url.Title);
            Assert.Equal("Zájezdy k moři", url.MetaDescription);
        }

        /// <summary>
        /// The web's URL list (menu Web_URL) shows every address with the kind of object it leads
        /// to; an address opens the editor of its object (UrlForm), here the attachment's.
        /// </summary>
        [Fact]
        public void SeznamUrl_Run_ShowsTheAddressesAndUrlFormOpensTheirObject()
        {
            var ds = Shop.Login();
            var grid = CatalogueFormsTests.WhileOpen<SeznamUrl>(() => SeznamUrl.Run(new MasterInfo { DataManagerCached = ds }));
            Assert.Contains(grid.Rows, r => r[0] == "/prilohy/cenik.pdf" && r[2] == "Priloha");
            Assert.Contains(grid.Rows, r => r[0] == "/o-nas" && r[2] == "Page");

            string strShown = null;
            RunAndOK<PrilohaForm, int>(() => { UrlForm.RunForm(ds, null, ds.SelectByID<DataEx.Url>(11)); return 0; },
                f => strShown = f.Controls.Find("textBox_URL", true).Single().Text);
            Assert.Equal("/prilohy/cenik.pdf", strShown);
        }

        /// <summary>
        /// The external links list (menu Web_ExterníOdkazy) shows only the addresses of type
        /// External.
        /// </summary>
        [Fact]
        public void SeznamExternalLinks_Run_ShowsOnlyExternalAddresses()
        {
            var grid = CatalogueFormsTests.WhileOpen<SeznamExternalLinks>(() => SeznamExternalLinks.Run(new MasterInfo { DataManagerCached = Shop.Login() }));
            Assert.Equal(new[] { "https://www.example.org/caj" }, grid.Rows.Select(r => r[0]));
        }

        /// <summary>
        /// The site lists edit their rows in the grid (Bridge: Nový, Uložit změny, Smazat): a new
        /// editable section is saved and seen on reopening, then renamed, then deleted once the
        /// question is answered yes.
        /// </summary>
        [Fact]
        public void SeznamEditableSection_NewRenameDelete_EachSeenOnReopening()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            void Edit(string strFind, string strNew)
            {
                WhileShown<SeznamEditableSection>(() => SeznamEditableSection.Run(master), (form, grid) =>
                {
                    if (strFind == null) Click(form, "toolStripButton_Nova");
                    int r = strFind == null ? grid.CurrentCell.RowIndex : Names(grid).IndexOf(strFind);
                    grid.CurrentCell = grid.Rows[r].Cells[0];
                    if (strNew == null) { Click(form, "toolStripButton_Smazat"); return; }
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = strNew;
                    grid.EndEdit();
                    Click(form, "toolStripButton_UlozitZmeny");
                });
            }
            System.Collections.Generic.List<string> Shown()
            {
                System.Collections.Generic.List<string> ret = null;
                WhileShown<SeznamEditableSection>(() => SeznamEditableSection.Run(master), (form, grid) => ret = Names(grid));
                return ret;
            }
            Edit(null, "Patička");
            Assert.Equal(new[] { "Patička" }, Shown());
            Edit("Patička", "Hlavička");
            Assert.Equal(new[] { "Hlavička" }, Shown());
            Edit("Hlavička", null);
            Assert.Empty(Shown());
            Assert.Empty(Shop.Login().SelectAll<DataEx.EditableSection>());
        }

        static System.Collections.Generic.List<string> Names(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].FormattedValue?.ToString()).ToList();

        static void Click(Form form, string strName) =>
            AllControls(form).OfType<ToolStrip>().SelectMany(t => t.Items.Find(strName, true)).Single().PerformClick();

        /// <summary>Runs the modal list; once shown, act works on it (message boxes answered yes), then it is closed.</summary>
        static void WhileShown<TForm>(System.Action run, System.Action<TForm, DataGridView> act) where TForm : Form
        {
            using (var boxes = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                boxes.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box != null) box.DialogResult = DialogResult.Yes;
                };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    act(form, AllControls(form).OfType<DataGridView>().Single());
                    form.Close();
                };
                boxes.Start();
                timer.Start();
                run();
            }
        }

        /// <summary>
        /// The modules dialog (menu Moduly, after which the menu is rebuilt from the modules): a
        /// module ticked and OK stores it in the web's one modules row.
        /// </summary>
        [Fact]
        public void ModulesForm_TickedModule_IsStored()
        {
            Assert.False(DataEx.Modules.GetModule(Shop.Login()).MaHeurekaFeed);
            RunAndOK<ModulesForm, int>(() => { ModulesForm.RunForm(new MasterInfo { DataManagerCached = Shop.Login() }, null); return 0; },
                f => AllControls(f).OfType<CheckBox>().Single(c => c.Text == "Heureka feed").Checked = true);
            Assert.True(DataEx.Modules.GetModule(Shop.Login()).MaHeurekaFeed);
        }

        /// <summary>
        /// The link editor (UrlOdkaz's Odkaz): a promotion chosen as the target gives the
        /// promotion's address as the link's target.
        /// </summary>
        [Fact]
        public void Odkaz_PromotionAsTarget_GivesItsAddress()
        {
            using (var form = new Form())
            {
                var odkaz = new UsrCtrl.Odkaz();
                form.Controls.Add(odkaz);
                odkaz.LoadData("", null, false, Shop.Login());
                ((ME.WinForm.ComboEx)odkaz.Controls.Find("comboEx_TypOdkazu", true).Single()).Value = DataEx.UrlType.EType.Akce;
                var target = (ME.WinForm.ComboEx)odkaz.Controls.Find("comboEx_Odkaz", true).Single();
                target.SelectedIndex = 0;
                odkaz.CheckData();
                Assert.Equal(((DataEx.Akce)target.Value).Url.URL, odkaz.UrlTarget?.URL);
            }
        }
    }
}
