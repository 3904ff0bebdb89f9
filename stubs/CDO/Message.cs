// Stands in for CDO's interop (Microsoft CDO for Windows 2000: Message, IMessage, Configuration), which
// can't be had here: only the members that the program's files call. Send() hands the message to
// System.Net.Mail's SmtpClient with the server, port, SSL and login read from the configuration fields
// (smtpserver, smtpserverport, smtpusessl, smtpauthenticate, sendusername, sendpassword). When the
// environment variable CDO_SMTPSERVER is set, every message goes to that server instead (port
// CDO_SMTPSERVERPORT when set).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using ADODB;

namespace CDO
{
    public interface IMessage
    {
        void AddAttachment(string URL, string UserName, string Password);
    }

    public class Configuration
    {
        public Fields Fields { get; } = new Fields();
    }

    public class Message : IMessage
    {
        private const string Schema = "http://schemas.microsoft.com/cdo/configuration/";
        private readonly List<KeyValuePair<string, byte[]>> arrAttachments = new List<KeyValuePair<string, byte[]>>();

        public Configuration Configuration { get; } = new Configuration();
        public string From { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string TextBody { get; set; }
        public string HTMLBody { get; set; }

        // As CDO does, the file's content is read when it is added.
        public void AddAttachment(string URL, string UserName, string Password)
        {
            arrAttachments.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(URL), File.ReadAllBytes(URL)));
        }

        public void Send()
        {
            Fields fields = Configuration.Fields;
            string strServer = Environment.GetEnvironmentVariable("CDO_SMTPSERVER");
            object port = Environment.GetEnvironmentVariable("CDO_SMTPSERVERPORT");
            if (string.IsNullOrEmpty(strServer))
                strServer = Convert.ToString(fields.GetUpdated(Schema + "smtpserver"));
            if (string.IsNullOrEmpty(port as string))
                port = fields.GetUpdated(Schema + "smtpserverport") ?? 25;

            using (var mail = new MailMessage())
            using (var client = new SmtpClient(strServer, Convert.ToInt32(port)))
            {
                mail.From = new MailAddress(From);
                AddAddresses(mail.To, To);
                AddAddresses(mail.CC, CC);
                AddAddresses(mail.Bcc, BCC);
                mail.Subject = Subject;
                mail.IsBodyHtml = !string.IsNullOrEmpty(HTMLBody);
                mail.Body = mail.IsBodyHtml ? HTMLBody : TextBody;
                foreach (KeyValuePair<string, byte[]> kvp in arrAttachments)
                    mail.Attachments.Add(new Attachment(new MemoryStream(kvp.Value), kvp.Key));

                client.EnableSsl = Convert.ToBoolean(fields.GetUpdated(Schema + "smtpusessl"));
                // smtpauthenticate 1 = basic login with sendusername and sendpassword; 0 = anonymous
                if (Convert.ToInt32(fields.GetUpdated(Schema + "smtpauthenticate")) == 1)
                    client.Credentials = new NetworkCredential(Convert.ToString(fields.GetUpdated(Schema + "sendusername")), Convert.ToString(fields.GetUpdated(Schema + "sendpassword")));
                client.Send(mail);
            }
        }

        // CDO takes address lists separated by ',' or ';'.
        private static void AddAddresses(MailAddressCollection arrTarget, string strList)
        {
            if (strList == null) return;
            foreach (string strAddress in strList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (strAddress.Trim().Length > 0) arrTarget.Add(strAddress.Trim());
        }
    }
}
