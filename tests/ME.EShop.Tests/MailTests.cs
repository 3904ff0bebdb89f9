using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class MailTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public MailTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The SMTP account editor (Web → SMTP účty): "Test" sends a test mail through the server,
        /// port and login typed in, then reports success; the dialog stays open.
        /// </summary>
        [Fact]
        public void SmtpAccountForm_Test_SendsTestMailThroughTheTypedServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => AlvivelNetTests.ServeOneMail(listener));
            var ds = Shop.Login();
            string strInfo = null;
            // Mono runs no Tick of a timer while that timer's own Tick is still running: the
            // message box that "Test" shows is answered by a second timer.
            using (var boxTimer = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                boxTimer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box != null) { strInfo = box.Text; box.Close(); }
                };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<FentaNex.App.Klient.Forms.SmtpAccount_Form>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Address", true).Single().Text = "shop@example.test";
                    form.Controls.Find("textBox_Password", true).Single().Text = "secret";
                    form.Controls.Find("textBox_Host", true).Single().Text = "127.0.0.1";
                    form.Controls.Find("textBox_Port", true).Single().Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                    form.Controls.Find("button_Test", true).OfType<Button>().Single().PerformClick();
                    form.Controls.Find("button_Cancel", true).OfType<Button>().Single().PerformClick();
                };
                boxTimer.Start();
                timer.Start();
                Assert.Null(FentaNex.App.Klient.Forms.SmtpAccount_Form.RunForm(new ME.EShop.DataEx.SmtpAccount(ds), ds));
            }

            string data = received.Wait(20000) ? received.Result : "";
            listener.Stop();
            Assert.Contains("RCPT TO:<tester@sample-mail.example>", data);
            Assert.Equal("Oznámení", strInfo); // Msg.Info's title: "Test emailu proběhl úspěšně"
        }

        /// <summary>
        /// A key that cannot be stored is reported by mail from the program's own
        /// (predefined) sender; ALVIVEL_SMTPSERVER points that sender at a local server.
        /// </summary>
        [Fact]
        public void Persistence_KeyThatCannotBeStored_IsReportedThroughThePredefinedSender()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => AlvivelNetTests.ServeOneMail(listener));
            Environment.SetEnvironmentVariable("ALVIVEL_SMTPSERVER", "127.0.0.1");
            Environment.SetEnvironmentVariable("ALVIVEL_SMTPSERVERPORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            try
            {
                // "+" is no name an XML element can have, so the key cannot be stored
                Persistence.SetKey("a+b", "1", true);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ALVIVEL_SMTPSERVER", null);
                Environment.SetEnvironmentVariable("ALVIVEL_SMTPSERVERPORT", null);
            }

            string data = received.Wait(20000) ? received.Result : "";
            listener.Stop();
            Assert.Contains("MAIL FROM:<sender@rensalio.example>", data);
            Assert.Contains("RCPT TO:<persistence-errors@mail.example>", data);
            Assert.Contains("Subject: Persistence problem", data);
        }

        [Fact]
        public async Task Email_SendsSubjectAndAttachmentToTheServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(() => AlvivelNetTests.ServeOneMail(listener));
            string strFile = Path.Combine(Path.GetTempPath(), "h15-faktura-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(strFile, "faktura");
            Environment.SetEnvironmentVariable("CDO_SMTPSERVER", "127.0.0.1");
            Environment.SetEnvironmentVariable("CDO_SMTPSERVERPORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            try
            {
                ME.Internet.Email.Send("shop@example.test", "a@example.test; b@example.test; ", null, null, "Order 42", "<p>Thanks</p>", "secret", new[] { strFile }, true, false);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CDO_SMTPSERVER", null);
                Environment.SetEnvironmentVariable("CDO_SMTPSERVERPORT", null);
                File.Delete(strFile);
            }

            string data = await received;
            listener.Stop();
            Assert.Contains("RCPT TO:<b@example.test>", data);
            Assert.Contains("Subject: Order 42", data);
            Assert.Contains(Path.GetFileName(strFile), data);
        }

        /// <summary>
        /// A form's settings: the customer mail's settings list the form under its customer-mail
        /// children, the owner mail's under its owner-mail children.
        /// </summary>
        [Fact]
        public void FormEmailSettings_Kids_ListTheFormsBySide()
        {
            var ds = Shop.Login();
            var majiteli = new ME.EShop.DataEx.FormEmailSettings(ds) { Subject = "Nový dotaz" };
            var zakaznikovi = new ME.EShop.DataEx.FormEmailSettings(ds) { Subject = "Děkujeme za dotaz" };
            majiteli.Insert();
            zakaznikovi.Insert();
            new ME.EShop.DataEx.FormSendEmail(ds) { FormIdent = "kontakt", MailMajiteli = majiteli, MailZakaznikovi = zakaznikovi }.Insert();
            Assert.Equal(new[] { "kontakt" }, zakaznikovi.Kids_FormSendEmail_MailZakaznikovi.Select(a => a.FormIdent));
            Assert.Equal(new[] { "kontakt" }, majiteli.Kids_FormSendEmail_MailMajiteli.Select(a => a.FormIdent));
        }

        /// <summary>
        /// Adding an address that is not stored yet to a mailing group adds nothing and gives null.
        /// </summary>
        [Fact]
        public void EmailingOkruhAdresa_AddOfAnAddressNotStored_AddsNothing()
        {
            var ds = Shop.Login();
            var okruh = ME.EShop.DataEx.EmailingOkruh.Create("Novinky", ds);
            Assert.Null(ME.EShop.DataEx.EmailingOkruhAdresa.Add("neulozena@example.test", "Novinky", ds));
            Assert.Empty(okruh.Kids_EmailingOkruhAdresa);
        }
    }
}
