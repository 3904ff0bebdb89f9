/*
 * These tests drive the main window's jobs after a web is opened through its login dialog, served
 * by the shop fixture. They check the result either in the window's controls or, through
 * Shop.Login, in the shop's stored data. Each test first opens a page with OpenWeb, then acts on
 * menu items and dialogs through the FormsListTests helpers. WaitFor polls so that the window
 * keeps handling messages while the test waits. InstalovatTests runs again as a child process,
 * because its job ends the process, and checks the setup's log from outside.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ME.Editor;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>Jobs of the main window after the login: Jazyk, Upravit kategorii, Google Merchant, the browser jobs, Výběr.</summary>
    public class MainWindowJobsTests : IClassFixture<ShopServerFixture>
    {
        /// <summary>
        /// One fixture per test class: its Url is typed into the login and expected in addresses,
        /// and Login() reads back what the jobs stored.
        /// </summary>
        readonly ShopServerFixture Shop;
        public MainWindowJobsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>Web → Otevřít web… with the stand-in's login (OtevriWeb), then the given address shown.</summary>
        AppForm OpenWeb(string strUrl)
        {
            var frm = new AppForm();
            frm.Show();
            // OtevriWeb shows the login as a modal dialog and does not return meanwhile, so only a
            // timer ticking inside that modal loop can fill the dialog in.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var login = Application.OpenForms.OfType<Login>().FirstOrDefault(f => f.Visible);
                    if (login == null) return;
                    // Stopped before filling, so that a later tick cannot fill the dialog or press
                    // Přihlásit a second time.
                    timer.Stop();
                    FormsListTests.Ctl(login, "comboBox_Web").Text = Shop.Url;
                    FormsListTests.Ctl(login, "textBox_Jmeno").Text = "admin";
                    FormsListTests.Ctl(login, "textBox_Password").Text = "shop123";
                    // Queued with BeginInvoke so the click runs after this tick handler has
                    // returned, not nested inside it.
                    login.BeginInvoke((Action)((Button)FormsListTests.Ctl(login, "button_Prihlasit")).PerformClick);
                };
                timer.Start();
                // The timer has to be running before this call, since the login dialog appears
                // during it.
                frm.TryFunWait(() => frm.OtevriWeb(false));
            }
            // Single throws unless exactly one cached Url record has this path.
            frm.WebEngine.ShowUrl(frm.WebEngine.DataManagerCached.SelectAll<Url>().Single(u => u.URL == strUrl));
            // On a timeout WaitFor just returns, so a failed navigation shows up only in the
            // caller's assertions.
            WaitFor(() => frm.ToolStripTextBox_URL.Text.EndsWith(strUrl));
            return frm;
        }

        static void WaitFor(Func<bool> fce)
        {
            // At most 200 rounds of 50 ms, about 10 seconds plus the checks; DoEvents lets pending
            // messages, timers and page loads run on this thread.
            for (int i = 0; i < 200 && !fce(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        /// <summary>Jazyk lists the web's languages; anglicky shows the page's English version.</summary>
        [Fact]
        public void Jazyk_ListsTheWebsLanguages_AndShowsThePageInTheChosenOne()
        {
            using (var frm = OpenWeb("/o-nas"))
            {
                var items = frm.menuItem_Language.DropDownItems.Cast<ToolStripItem>().ToList();
                // The order counts: the second item is the English one clicked next.
                Assert.Equal(new[] { "česky", "anglicky" }, items.Select(i => i.Text));
                items[1].PerformClick();
                WaitFor(() => frm.ToolStripTextBox_URL.Text.EndsWith("/en/about-us"));
                Assert.EndsWith("/en/about-us", frm.ToolStripTextBox_URL.Text);
            }
        }

        /// <summary>Aktuální produkt → Upravit kategorii on a product's page opens the product's category.</summary>
        [Fact]
        public void UpravitKategorii_OnAProductPage_OpensTheProductsCategory()
        {
            using (var frm = OpenWeb("/caje/zeleny-caj-sencha"))
            {
                string strNazev = null;
                // The name is read before the dialog is closed; null here would mean no dialog was
                // handled.
                FormsListTests.Drive(frm.menuItem_FceKategorieClick.PerformClick, f => { strNazev = FormsListTests.Ctl(f, "textBox_Nazev").Text; f.Close(); });
                Assert.Equal("Čaje", strNazev);
            }
        }

        /// <summary>Aktuální produkt → Upravit produkt twice on one page, then Vytvořit kopii: each opens with the price stored last.</summary>
        [Fact]
        public void UpravitProdukt_Twice_ShowsTheStoredPrice_AndTheCopyStartsFromIt()
        {
            var ceny = new List<string>();
            using (var frm = OpenWeb("/caje/zeleny-caj-sencha"))
            {
                // Each round records the price the editor opens with, then types the next one and
                // confirms. The first recorded price is the seed's, the second is 259 stored by
                // round one.
                foreach (string strCena in new[] { "259", "269" })
                    FormsListTests.Drive(frm.menuItem_Produkt.PerformClick, f => { ceny.Add(FormsListTests.Ctl(f, "textBox_Cena").Text); FormsListTests.Ctl(f, "textBox_Cena").Text = strCena; FormsListTests.Ok(f); });
                // The copy opens with the last stored price, 269, which is recorded and not saved.
                FormsListTests.Drive(frm.menuItem_VytvoritKopiiProduktu.PerformClick, f => { ceny.Add(FormsListTests.Ctl(f, "textBox_Cena").Text); f.Close(); });
            }
            // Skip(1) drops the seed's price, which this test does not fix.
            Assert.Equal(new[] { "259", "269" }, ceny.Skip(1));
            // The price typed in the second round must reach the shop.
            Assert.Equal(269m, Shop.Login().SelectAll<Produkt>().Single(p => p.Code == "CAJ-001").CenaBezDPH);
        }

        /// <summary>Reklama → Google Merchant: the equivalent typed at a category is saved to the shop.</summary>
        [Fact]
        public void GoogleMerchant_EquivalentTypedInTheList_IsSaved()
        {
            using (var frm = OpenWeb("/o-nas"))
            {
                FormsListTests.Drive(frm.menuItem_GoogleMerchant.PerformClick,
                    f =>
                    {
                        var g = FormsListTests.Grid(f);
                        // The first cell may hold more than the name, so it is matched by its
                        // ending; exactly one row may match.
                        var row = g.Rows.Cast<DataGridViewRow>().Single(r => (r.Cells[0].FormattedValue as string)?.EndsWith("Čaje") == true);
                        FormsListTests.Type(g, row.Cells[1], "Food > Tea");
                        FormsListTests.Click(f, "toolStripButton_UlozitZmeny");
                    },
                    f => f.Close());
            }
            Assert.Equal("Food > Tea", Shop.Login().SelectAll<Kategorie>().Single(k => k.Nazev == "Čaje").GoogleMerchantEkvivalent);
        }

        /// <summary>
        /// With ME_BROWSER set, Ukázat v prohlížeči (button and its four browsers), W3C and Seznam
        /// objednávek → Vytisknout all start that program with the page, validator or print file.
        /// </summary>
        [Fact]
        public void MeBrowser_ShowInBrowsersW3CAndPrint_StartTheNamedProgram()
        {
            // A unique name per run keeps runs from sharing a log.
            string strLog = Path.Combine(Path.GetTempPath(), "me-browser-" + Guid.NewGuid().ToString("N"));
            // The script appends all its arguments as one line, so every start of the program adds
            // one line to the log.
            File.WriteAllText(strLog + ".sh", "#!/bin/sh\necho \"$@\" >> " + strLog + "\n");
            // The script must be executable to be started directly; this needs a Unix chmod.
            Process.Start("chmod", "+x " + strLog + ".sh").WaitForExit();
            Environment.SetEnvironmentVariable("ME_BROWSER", strLog + ".sh");
            var boxes = new List<string>();
            try
            {
                using (var frm = OpenWeb("/caje/zeleny-caj-sencha"))
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // A message box is found by its type name and collected; any box counts as
                        // a failure below.
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box != null) { boxes.Add(FormsListTests.BoxText(box)); box.Close(); }
                    };
                    timer.Start();
                    foreach (ToolStripItem item in frm.toolbox_Prohlizec.DropDownItems)
                        item.PerformClick();
                    // The four drop-down items and the button itself make the five starts with the
                    // page's address counted below.
                    frm.toolbox_Prohlizec.PerformButtonClick();
                    frm.toolbox_W3C.PerformClick();
                    FormsListTests.Drive(frm.menuItem_Objednavky_SeznamObjednavek.PerformClick,
                        f => { var g = FormsListTests.Grid(f); g.CurrentCell = g.Rows[0].Cells[0]; FormsListTests.Click(f, "toolStripButton_Vytisknout"); },
                        f => f.Close());
                }
                // Seven lines are expected: five page starts, the validator and the print file.
                WaitFor(() => File.Exists(strLog) && File.ReadAllLines(strLog).Length >= 7);
                string[] arrLines = File.Exists(strLog) ? File.ReadAllLines(strLog) : new string[0];
                Assert.Empty(boxes);
                Assert.Equal(5, arrLines.Count(l => l == Shop.Url + "/caje/zeleny-caj-sencha"));
                Assert.Contains(arrLines, l => l.StartsWith("https://validator.w3.org/nu/?doc="));
                Assert.Contains(arrLines, l => l.EndsWith(".html") && l.Contains("objednavka-"));
            }
            finally
            {
                // Runs even when an assertion fails, so no later test sees ME_BROWSER; File.Delete
                // does not throw for a missing file.
                Environment.SetEnvironmentVariable("ME_BROWSER", null);
                File.Delete(strLog + ".sh");
                File.Delete(strLog);
            }
        }

        /// <summary>Vložit → Galerii obrázků: the chooser's OK and Storno lie inside its window.</summary>
        [Fact]
        public void VyberGalerie_ButtonsLieInsideTheWindow()
        {
            using (var frm = OpenWeb("/o-nas"))
            {
                Rectangle[] arrRects = null;
                FormsListTests.Drive(frm.menuItem_Vlozit_GaleriiObrazku.PerformClick, f =>
                {
                    // The bounds are taken while the dialog is still open.
                    arrRects = new[] { f.ClientRectangle, FormsListTests.Ctl(f, "button_OK").Bounds, FormsListTests.Ctl(f, "button_Storno").Bounds };
                    // Storno is queued so it runs after this step returns.
                    f.BeginInvoke((Action)((Button)FormsListTests.Ctl(f, "button_Storno")).PerformClick);
                });
                // On failure the message lists all three rectangles.
                Assert.True(arrRects[0].Contains(arrRects[1]) && arrRects[0].Contains(arrRects[2]), string.Join(" ", arrRects));
            }
        }
    }

    /// <summary>
    /// Web → Instalovat novou verzi, pointed by ME_UPDATE_SERVER at the shop-server stand-in. The job
    /// ends the program (it kills its own process), so the test runs it in a child: this test again
    /// under the xunit console, with ME_ESHOP_TESTS_CHILD set.
    /// </summary>
    public class InstalovatTests
    {
        [Fact]
        public void Instalovat_DownloadsAndStartsTheSetup_AndTheProgramCloses()
        {
            // In the child process the test runs the job itself; the parent below only starts the
            // child and checks the results.
            if (Environment.GetEnvironmentVariable("ME_ESHOP_TESTS_CHILD") != null)
            {
                using (var frm = new AppForm())
                {
                    frm.Show();
                    FormsListTests.Drive(frm.menuItem_Web_Instalovat.PerformClick, f => f.Close());   // OK to "Bude přeinstalován …"
                }
                return;   // reached only when the job did not close the program
            }
            // A private directory, handed to the child as TMPDIR, so the setup's files land where
            // the parent can find and delete them.
            string strTemp = Path.Combine(Path.GetTempPath(), "instalovat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strTemp);
            // The first command-line argument is the runner executable now running these tests,
            // started again for the child.
            string strRunner = Environment.GetCommandLineArgs()[0];
            try
            {
                using (var shop = new ShopServerFixture())
                {
                    // The -method filter limits the child run to this one test.
                    var psi = new ProcessStartInfo("mono", $"\"{strRunner}\" \"{new Uri(typeof(InstalovatTests).Assembly.CodeBase).LocalPath}\" -method {typeof(InstalovatTests).FullName}.{nameof(Instalovat_DownloadsAndStartsTheSetup_AndTheProgramCloses)}")
                    { UseShellExecute = false, RedirectStandardOutput = true };
                    psi.EnvironmentVariables["ME_ESHOP_TESTS_CHILD"] = "1";
                    psi.EnvironmentVariables["ME_UPDATE_SERVER"] = shop.Url;
                    psi.EnvironmentVariables["TMPDIR"] = strTemp;
                    using (var child = Process.Start(psi))
                    {
                        // All output is read before WaitForExit, so a full pipe cannot hold the
                        // child.
                        string strOut = child.StandardOutput.ReadToEnd();
                        child.WaitForExit();
                        Assert.DoesNotContain("Total:", strOut);   // killed before its run ended
                    }
                }
                // The setup writes its log under TMPDIR, possibly after the child has ended.
                string strSetupLog = Path.Combine(strTemp, "FentaNex", "setup-log.txt");
                // Polled at most 300 times, 100 ms apart, about 30 seconds.
                for (int i = 0; i < 300 && !File.Exists(strSetupLog); i++) System.Threading.Thread.Sleep(100);
                // The log must end with the setup's executable followed by this program's quoted
                // path.
                Assert.EndsWith("MarketKlientSTP.exe \"" + Application.ExecutablePath + "\"", File.ReadAllText(strSetupLog).Trim());
            }
            finally
            {
                System.Threading.Thread.Sleep(3000);   // the setup starts the runner again (it shows its usage and ends)
                // Recursive, since the setup creates subdirectories.
                Directory.Delete(strTemp, true);
            }
        }
    }
}
