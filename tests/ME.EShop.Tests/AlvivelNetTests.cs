/*
 * Tests a mail and DNS library against the local machine: a reverse lookup of loopback, a mail
 * sent to an in-process SMTP listener, and argument checks on settings, attachments and addresses.
 * The sending test starts ServeOneMail on a background task before calling SendEmail, then awaits
 * the transcript it returns and looks in it for each recipient and the attachment name.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Alvivel.Interfaces.Net.Mime.Enums;
using Alvivel.Net.Dns;
using Alvivel.Net.Email.Services;
using Alvivel.Net.Email.Types;
using Xunit;

namespace ME.EShop.Tests
{
    public class AlvivelNetTests
    {
        [Fact]
        public void Dns_GivesAHostNameForLoopback()
        {
            Assert.False(string.IsNullOrEmpty(DnsServices.GetHostnameFromIP("127.0.0.1")));
        }

        [Fact]
        public async Task Smtp_SendsTheMessageToTheServer()
        {
            // Port 0 lets the system choose a free port, read back from LocalEndpoint on the next
            // lines.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // SendEmail blocks until the dialogue ends, so the server must already be accepting on
            // another task.
            var received = Task.Run(() => ServeOneMail(listener));

            var settings = new SmtpSettings("127.0.0.1", port, false, "Shop", "shop@example.test", "secret", 10);
            var message = new EmailMessage("Objednávka", "<p>Děkujeme</p>", true);
            // One string holds two recipients, one in name-and-angle-bracket form; the asserts
            // below expect a separate RCPT TO for each.
            message.AddTo("a@example.test; Bob <b@example.test>");
            message.AddPngAttachment(new byte[] { 1, 2, 3 }, "logo.png");
            SmtpServices.SendEmail(settings, message);

            string data = await received;
            listener.Stop();
            Assert.Contains("RCPT TO:<a@example.test>", data);
            Assert.Contains("RCPT TO:<b@example.test>", data);
            Assert.Contains("logo.png", data);
            Assert.NotNull(settings.NextTimeForEmailSent);
        }

        [Fact]
        public void Smtp_RejectsSettingsWithoutPortBeforeConnecting()
        {
            // A port of 0 is expected to throw before any connection is tried, so no listener is
            // needed here.
            var settings = new SmtpSettings("127.0.0.1", 0, false, null, "shop@example.test", "secret");
            Assert.Throws<ArgumentOutOfRangeException>(() => SmtpServices.SendEmail(settings, new EmailMessage("s", "b")));
        }

        [Fact]
        public void EmailMessage_TextAttachmentMustBeText()
        {
            var message = new EmailMessage("s", "b");
            Assert.Throws<ArgumentException>(() => message.AddTextAttachment("x", "x.pdf", EMediaType.Application_Pdf));
            Assert.False(EmailAddressServices.IsEmailAddressCorrect("no-at-sign"));
        }

        // A minimal SMTP dialogue without AUTH; returns everything the client sent.
        internal static string ServeOneMail(TcpListener listener)
        {
            using var client = listener.AcceptTcpClient();
            using var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            // SMTP lines end in CRLF; AutoFlush sends each reply before the next ReadLine waits on
            // the client.
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            var log = new StringBuilder();
            writer.WriteLine("220 localhost");
            bool inData = false;
            string line;
            // The loop ends on QUIT or when the client closes the stream and ReadLine gives null.
            while ((line = reader.ReadLine()) != null)
            {
                log.AppendLine(line);
                if (inData)
                {
                    // A line holding only a dot ends the message body; body lines get no reply.
                    if (line == ".") { inData = false; writer.WriteLine("250 OK"); }
                    continue;
                }
                // Lines shorter than four characters are compared whole; MAIL FROM, RCPT TO and
                // any other command get 250 OK.
                string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                if (cmd == "EHLO") writer.WriteLine("250 localhost");
                else if (cmd == "DATA") { inData = true; writer.WriteLine("354 go"); }
                else if (cmd == "QUIT") { writer.WriteLine("221 bye"); break; }
                else writer.WriteLine("250 OK");
            }
            return log.ToString();
        }
    }
}
