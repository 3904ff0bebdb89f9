/*
 * Drives editor forms against the shop server started by ShopServerFixture, using the form helpers
 * imported from FormsListTests: the invoice PDF button and its save question, invoice totals after
 * a quantity edit, the hotel resort combo, the financial overview, and SMTP accounts. The SMTP
 * tests open a loopback TcpListener on a free port and let AlvivelNetTests.ServeOneMail answer one
 * mail on a worker thread. All tests in the class share one fixture server, so rows written by one
 * test stay in the data the others see.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FormsListTests;

namespace ME.EShop.Tests
{
    public class InvoiceCkSmtpTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public InvoiceCkSmtpTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The opened invoice's "Ukaž fakturu v PDF" opens faktuni.pdf?id=1 through ME_BROWSER:
        /// unchanged, it opens at once; with a typed change, Storno on the question opens nothing, Ano saves and opens.
        /// </summary>
        [Fact]
        public void FakturaUniForm_PdfButton_OpensTheInvoicePdfAfterTheSave()
        {
            // A GUID makes the log path unique. The shell script appends its arguments as one line
            // per call, so each browser open leaves exactly one line.
            string strLog = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "me-browser-" + Guid.NewGuid().ToString("N"));
            System.IO.File.WriteAllText(strLog + ".sh", "#!/bin/sh\necho \"$@\" >> " + strLog + "\n");
            // The script must be executable before the form can start it, and WaitForExit ensures
            // chmod has finished first.
            System.Diagnostics.Process.Start("chmod", "+x " + strLog + ".sh").WaitForExit();
            Environment.SetEnvironmentVariable("ME_BROWSER", strLog + ".sh");
            try
            {
                // The first click comes with no change. After the city is edited, Cancel on the
                // question must open nothing, and a second click answered with Yes saves and
                // opens. The log should therefore end up with two lines.
                Drive(() => FakturaUniForm.RunForm(Shop.Login(), null, Shop.Login().SelectByID<FakturaUni>(1)),
                    f => Click(f, "toolStripButton1_PdfFaktura"),
                    f => { Ctl(f, "textBox_Odberatel_Mesto").Text = "Olomouc"; Click(f, "toolStripButton1_PdfFaktura"); },
                    box => box.DialogResult = DialogResult.Cancel,
                    f => Click(f, "toolStripButton1_PdfFaktura"),
                    box => box.DialogResult = DialogResult.Yes,
                    f => f.Close());
                // The browser process runs on its own, so this polls up to 40 × 50 ms = 2 s for
                // both lines to appear.
                for (int i = 0; i < 40 && !(System.IO.File.Exists(strLog) && System.IO.File.ReadAllLines(strLog).Length >= 2); i++) System.Threading.Thread.Sleep(50);
                // A missing log is compared as an empty array, so the assertion reports the
                // difference instead of throwing on the read.
                Assert.Equal(Enumerable.Repeat(Shop.Url + "/faktuni.pdf?id=1", 2), System.IO.File.Exists(strLog) ? System.IO.File.ReadAllLines(strLog) : new string[0]);
                Assert.Equal("Olomouc", Shop.Login().SelectByID<FakturaUni>(1).Odberatel_Mesto);
            }
            finally
            {
                // The variable is reset and both files are deleted even on failure, so no later
                // test starts the script.
                Environment.SetEnvironmentVariable("ME_BROWSER", null);
                System.IO.File.Delete(strLog + ".sh");
                System.IO.File.Delete(strLog);
            }
        }

        /// <summary>
        /// Seznam faktur → Otevřít on the seed's invoice, quantity 2 on its first line, OK: the line's
        /// and the invoice's totals follow, and the invoice keeps its sequence number (26CH001E in 2026).
        /// </summary>
        [Fact]
        public void FakturaUniForm_QuantityChanged_TotalsFollowAndNumberStays()
        {
            Drive(() => SeznamFakturaUni.Run(Shop.Login()),
                f => { var g = Grid(f); g.CurrentCell = Row(g, "26CH001E").Cells[0]; Click(f, "toolStripButton_Otevrit"); },
                f =>
                {
                    ((TabControl)Ctl(f, "tabControl1")).SelectedTab = (TabPage)Ctl(f, "tabPage_Polozky");
                    var g = (DataGridView)Ctl(f, "dataGrid_Polozky");
                    // Cells[1] of the item's row receives the quantity 2.
                    Type(g, Row(g, "CAJ-001 Zelený čaj Sencha").Cells[1], "2");
                    Ok(f);
                });

            var ds = Shop.Login();
            var faktura = ds.SelectByID<FakturaUni>(1);
            var pol = ds.SelectByID<FakturaUniPolozka>(1);
            // Worked values: 298 / 2 = 149 per unit, and 298 × 0.12 = 35.76 VAT, giving 333.76
            // with VAT.
            Assert.Equal((2m, 298m, 35.76m, 333.76m), (pol.Mnozstvi, pol.CenaBezDPH, pol.DPH, pol.CenaSDPH));
            // The other lines contribute 526 − 298 = 228 without VAT and 598.03 − 333.76 = 264.27
            // with it.
            Assert.Equal((526m, 598.03m), (faktura.CenaBezDPH, faktura.CenaSDPH));
            string strRada = System.DateTime.Now.ToString("yy");   // the program numbers in the current year's series
            // In 2026 this expects "26CH001E" and variable symbol 26001.
            Assert.Equal((strRada + "CH001E", long.Parse(strRada + "001")), (faktura.CisloFakturyKomplet, faktura.VariabilniSymbol));
        }

        /// <summary>
        /// Hotely → Nové: the Středisko combo offers each resort by its name.
        /// </summary>
        [Fact]
        public void FormCKHotel_StrediskoCombo_ListsEveryResort()
        {
            var ds = Shop.Login();
            // The extra resort under region 1 is not in the seed data, so the combo must read the
            // current rows.
            new CKDestinaceStredisko(ds) { Nazev = "Lednice", DestinaceOblastID = 1 }.Insert();
            string[] arrNazvy = null;
            // The WhenShown handlers are registered before ShowIt. Through Nové, the list opens
            // FormCKHotel, whose handler copies the combo items and closes it; the list then
            // closes itself.
            using (var list = new SeznamCKHotely(new MasterInfo { DataManagerCached = ds }, null))
            using (CKFormsTests.WhenShown<FormCKHotel>(f =>
            {
                arrNazvy = ((ComboBox)Ctl(f, "comboEx_DestinaceStredisko")).Items.Cast<object>().Select(a => a.ToString()).ToArray();
                f.Close();
            }))
            using (CKFormsTests.WhenShown<SeznamCKHotely>(f =>
            {
                f.Menu.MenuItems[0].MenuItems[0].PerformClick();
                f.Close();
            }))
                list.ShowIt();

            Assert.Contains("Mikulov", arrNazvy);
            Assert.Contains("Lednice", arrNazvy);
        }

        /// <summary>
        /// Tabulka → Finanční přehled: the seed's reservation 2026001 counts with its order's total.
        /// </summary>
        [Fact]
        public void FinancniPrehled_SeedReservation_CountsItsTotal()
        {
            object[] arrRows = null;
            Drive(() => { using (var f = new CKFinancniStatistikaForm(Shop.Login())) f.ShowIt(); }, f =>
            {
                // GetAllObjects returns the grid's row objects, and the assertion reads the third
                // one.
                arrRows = f.Controls.Find("dataGridView_CelkovyPrehled", true).OfType<ME.DataGridEx.DataGridView>().Single().GetAllObjects();
                f.Close();
            });
            // The row type is not known here, so Celkem is read through reflection.
            Assert.Equal(5400m, (decimal)arrRows[2].GetType().GetProperty("Celkem").GetValue(arrRows[2]));
        }

        /// <summary>
        /// Nastavení → SMTP účty → Nová, Test, then OK: the list shows the new account at once.
        /// </summary>
        [Fact]
        public void SeznamSmtpAccounts_NewAfterTest_IsListed()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => AlvivelNetTests.ServeOneMail(listener));
            string[] arrAdresy = null;
            Drive(() => FentaNex.App.Klient.Forms.SeznamSmtpAccounts.Run(Shop.Login()),
                f => Click(f, "toolStripButton_Nova"),
                f =>
                {
                    Ctl(f, "textBox_Address").Text = "novy@obchod.example";
                    Ctl(f, "textBox_Password").Text = "heslo";
                    Ctl(f, "textBox_Host").Text = "127.0.0.1";
                    Ctl(f, "textBox_Port").Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                    // BeginInvoke defers the Test click until this step has returned, because the
                    // result box it brings up is modal.
                    f.BeginInvoke((Action)((Button)Ctl(f, "button_Test")).PerformClick);
                },
                f => f.Close(),   // "Test emailu proběhl úspěšně"
                f => Ok(f),
                f =>
                {
                    // Column 1 holds the address. The "?." guards against cells with no formatted
                    // value.
                    arrAdresy = Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].FormattedValue?.ToString()).ToArray();
                    f.Close();
                });
            // The listener is stopped only after the mail task finishes or 20 s pass.
            received.Wait(20000);
            listener.Stop();
            Assert.Contains("novy@obchod.example", arrAdresy);
        }

        /// <summary>
        /// An SMTP account saved with a password longer than 30 characters sends through its server.
        /// </summary>
        [Fact]
        public void SmtpAccount_LongPassword_SendsThroughTheStoredAccount()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => AlvivelNetTests.ServeOneMail(listener));
            // The password has 33 characters, over the 30 the test is about.
            new SmtpAccount(Shop.Login()) { Address = "dlouhe-heslo@obchod.example", Password = "DlouheHesloProSmtpUcetObchodu2026", Host = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port }.Insert();
            var msg = new Alvivel.Net.Email.Types.EmailMessage("Objednávka 42", "Děkujeme za objednávku.");
            msg.AddTo(new Alvivel.Net.Email.Types.EmailAddress("zakaznik@example.test"));
            try
            {
                SmtpAccount.SendMailSafe("dlouhe-heslo@obchod.example", msg, Shop.Login());
            }
            finally
            {
                // The listener stops even if sending throws.
                listener.Stop();
            }
            // If the mail task does not finish within 20 s, an empty transcript is compared, so
            // the test fails instead of blocking on Result.
            Assert.Contains("RCPT TO:<zakaznik@example.test>", received.Wait(20000) ? received.Result : "");
        }
    }
}
