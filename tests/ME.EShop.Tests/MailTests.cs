using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace ME.EShop.Tests
{
    public class MailTests
    {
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
    }
}
