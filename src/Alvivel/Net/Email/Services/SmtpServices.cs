/*
 * Sends email over SMTP, using either settings the caller supplies or one of a fixed set of
 * accounts held in static fields of this class. A predefined send first picks an account and
 * blocks the thread while that account's pacing time is still ahead. The send itself stamps the
 * account with a time 20 seconds ahead, so the shared static settings objects hold the pacing
 * state for the whole process. For the pooled automat sender, an account that has not sent yet is
 * preferred, otherwise the one that is free soonest. Messages are built from IEmailMessage,
 * checked settings are copied onto an SmtpClient, and exceptions can be mailed out as an HTML
 * report.
 */
using Alvivel.Interfaces.Net.Email.Enums;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Net.Email.Types;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;

namespace Alvivel.Net.Email.Services
{

    public static class SmtpServices
    {
        /// <summary>
        /// Single host shared by every predefined account below; predefined sends can still be sent
        /// elsewhere at send time through the ALVIVEL_SMTPSERVER variable.
        /// </summary>
        private const string mailserver = "mail.webglobe.cz";
        /// <summary>
        /// Seconds an account must rest after a send: SendEmail stamps NextTimeForEmailSent this
        /// far ahead and WaitForSettings sleeps until it passes. The same constant is also the last
        /// constructor argument of every predefined account.
        /// </summary>
        private const int EMAIL_SENDING_DELAY_SECONDS = 20;

        /// <summary>
        /// Prepare standard single public method for sending emails
        /// </summary>
        /// <param name="sender">Predefined sender of email</param>
        /// <param name="emailMessage">EmailMessage structure</param>
        public static void SendEmail(EPredefinedSender sender, IEmailMessage emailMessage)
        {
            // Resolving the sender can block the calling thread until the chosen account's pacing
            // time has passed, so this call can take about EMAIL_SENDING_DELAY_SECONDS longer than
            // the send itself.
            SmtpSettings smtpSettings = SmtpServices.GetPredefinedSender(sender);

            // Only this overload reads ALVIVEL_SMTPSERVER; when it is unset or empty, the
            // account's own server is used.
            SendEmail(smtpSettings, emailMessage, Environment.GetEnvironmentVariable("ALVIVEL_SMTPSERVER"));
        }



        /// <summary>
        /// Prepare standard single public method for sending emails
        /// </summary>
        /// <param name="smtpSettings">SmtpSettings structure</param>
        /// <param name="emailMessage">EmailMessage structure</param>
        public static void SendEmail(SmtpSettings smtpSettings, IEmailMessage emailMessage) => SendEmail(smtpSettings, emailMessage, null);

        /// <summary>
        /// The predefined accounts name a fixed server; when the environment variable
        /// ALVIVEL_SMTPSERVER is set, their mail goes to that server instead (port
        /// ALVIVEL_SMTPSERVERPORT, default 25; no SSL), e.g. a stand-in on 127.0.0.1.
        /// </summary>
        private static void SendEmail(SmtpSettings smtpSettings, IEmailMessage emailMessage, string strServerInstead)
        {
            // Validation runs before the message and client are created, so bad settings fail with
            // ArgumentNullException or ArgumentOutOfRangeException and no connection is attempted.
            SmtpServices.CheckSmtpSettings(smtpSettings);

            if (emailMessage == null) throw new ArgumentNullException(nameof(emailMessage));

            // Both the message and the client are disposed when the block ends, whether the send
            // succeeds or throws; disposing the MailMessage also disposes the attachments added in
            // CreateMailMessage.
            using (MailMessage message = SmtpServices.CreateMailMessage(smtpSettings, emailMessage))
            using (var client = new SmtpClient(smtpSettings.Server))
            {
                // Credentials, port, SSL and timeout are applied first so that the override below
                // can then replace host, port and SSL; the account's credentials are still used
                // against the override host.
                SetSmtpSettingsToClient(smtpSettings, client);
                if (!string.IsNullOrEmpty(strServerInstead))
                {
                    client.Host = strServerInstead;
                    // An unset or non-numeric ALVIVEL_SMTPSERVERPORT makes TryParse fail and falls
                    // back to 25; for example "2525" gives port 2525 and "abc" gives 25.
                    client.Port = int.TryParse(Environment.GetEnvironmentVariable("ALVIVEL_SMTPSERVERPORT"), out int nPort) ? nPort : 25;
                    client.EnableSsl = false;
                }

                try
                {
                    // The pacing time is stamped before Send, so a send that throws still makes
                    // the account wait 20 seconds before its next predefined use. Because the
                    // predefined settings are static fields, every later caller in the process
                    // sees the stamp.
                    smtpSettings.NextTimeForEmailSent = DateTime.Now.AddSeconds(EMAIL_SENDING_DELAY_SECONDS);
                    client.Send(message);
                }

                catch (SmtpFailedRecipientException ex)
                {
                    // Raised when a recipient is refused. It is wrapped in a plain Exception with
                    // a Czech message naming the sender address and the configured server and
                    // port, and the original is kept as InnerException.
                    // SmtpFailedRecipientsException derives from SmtpFailedRecipientException and
                    // lands here too. This catch must stay before the SmtpException one, because
                    // both types derive from SmtpException.
                    string errMsg = string.Format("Emailová schránka <{0}> je nedostupná na serveru <{1}> a portu {2}.\n Pravděpodobně máte nesprávnou adresu schránky, heslo, anebo číslo portu", smtpSettings.SenderAddress, smtpSettings.Server, smtpSettings.Port);
                    throw new Exception(errMsg, ex);
                }

                catch (SmtpException ex)
                {
                    // Any other SmtpException leaves the method here; exceptions of other types
                    // pass through uncaught.
                    throw ex;
                }

                // Reached only after a successful send.
                Debug.WriteLine("Done");
            }
        }

        /// <summary>
        /// Returns the shared static settings for a sender after waiting out its pacing time. For
        /// MultiAutomat_CalnoLia it chooses among the twenty automat accounts; any other value maps
        /// one to one, and an unmapped value throws ArgumentOutOfRangeException from
        /// GetPredefinedSender_Internal.
        /// </summary>
        public static SmtpSettings GetPredefinedSender(EPredefinedSender sender)
        {
            if (sender == EPredefinedSender.MultiAutomat_CalnoLia)
            {
                // najdeme sender, který může odeslat email nejdříve
                SmtpSettings settings;
                foreach (var item in AutomatMultiSenders)
                {
                    settings = GetPredefinedSender_Internal(item);
                    // An account with no stamp has not sent in this process, so it is returned at
                    // once without waiting; the array order makes Automat1 the first such choice.
                    if (settings.NextTimeForEmailSent == null) return settings;
                }

                // všechny senders mají nastavený čas - najdeme ten s nejnižším
                SmtpSettings nejmensi = GetPredefinedSender_Internal(AutomatMultiSenders[0]); // first sender is minimal
                // The first loop returns on any unstamped account, so every NextTimeForEmailSent
                // has a value here. The strict less-than keeps the earlier account on ties: stamps
                // 20, 5 and 5 seconds ahead for Automat1, Automat2 and Automat3 select Automat2.
                foreach (var item in AutomatMultiSenders)
                {
                    var tmp = GetPredefinedSender_Internal(item);
                    if (tmp.NextTimeForEmailSent.Value < nejmensi.NextTimeForEmailSent.Value) nejmensi = tmp;
                }

                // Only the chosen account is waited for; after the sleep the caller still has to
                // send, which stamps the account again.
                WaitForSettings(nejmensi);
                return nejmensi;
            }

            var smtpSettings = GetPredefinedSender_Internal(sender);
            WaitForSettings(smtpSettings);
            return smtpSettings;
        }

        /// <summary>
        /// Blocks the calling thread until the account's stamp has passed. For example, stamped 20
        /// seconds ahead and checked 5 seconds later gives an intervalWait of 15 seconds and a
        /// 15-second Thread.Sleep; a null stamp or a time already past returns at once.
        /// </summary>
        private static void WaitForSettings(SmtpSettings smtpSettings)
        {
            if (smtpSettings.NextTimeForEmailSent == null) return;

            TimeSpan intervalWait = smtpSettings.NextTimeForEmailSent.Value - DateTime.Now;
            if (intervalWait > TimeSpan.Zero)
            {
                Debug.WriteLine(String.Format("Čekám {0} sekund...", intervalWait.TotalSeconds));
                Thread.Sleep(intervalWait);
            }
        }

        /// <summary>
        /// Maps each predefined sender to its static settings object. The same instance comes back
        /// on each call, which lets the pacing stamp written in SendEmail persist between calls.
        /// MultiAutomat_CalnoLia is not mapped here and falls to the default case.
        /// </summary>
        public static SmtpSettings GetPredefinedSender_Internal(EPredefinedSender sender)
        {
            switch (sender)
            {
                case EPredefinedSender.Eshopy_CalnoLia: return SMTP_Eshopy_RensalioCZ;
                case EPredefinedSender.Sender_CalnoLia: return SMTP_Sender_RensalioCZ;
                case EPredefinedSender.Automat1_CalnoLia: return SMTP_Automat1_RensalioCZ;
                case EPredefinedSender.Automat2_CalnoLia: return SMTP_Automat2_RensalioCZ;
                case EPredefinedSender.Automat3_CalnoLia: return SMTP_Automat3_RensalioCZ;
                case EPredefinedSender.Automat4_CalnoLia: return SMTP_Automat4_RensalioCZ;
                case EPredefinedSender.Automat5_CalnoLia: return SMTP_Automat5_RensalioCZ;
                case EPredefinedSender.Automat6_CalnoLia: return SMTP_Automat6_RensalioCZ;
                case EPredefinedSender.Automat7_CalnoLia: return SMTP_Automat7_RensalioCZ;
                case EPredefinedSender.Automat8_CalnoLia: return SMTP_Automat8_RensalioCZ;
                case EPredefinedSender.Automat9_CalnoLia: return SMTP_Automat9_RensalioCZ;
                case EPredefinedSender.Automat10_CalnoLia: return SMTP_Automat10_RensalioCZ;
                case EPredefinedSender.Automat11_CalnoLia: return SMTP_Automat11_RensalioCZ;
                case EPredefinedSender.Automat12_CalnoLia: return SMTP_Automat12_RensalioCZ;
                case EPredefinedSender.Automat13_CalnoLia: return SMTP_Automat13_RensalioCZ;
                case EPredefinedSender.Automat14_CalnoLia: return SMTP_Automat14_RensalioCZ;
                case EPredefinedSender.Automat15_CalnoLia: return SMTP_Automat15_RensalioCZ;
                case EPredefinedSender.Automat16_CalnoLia: return SMTP_Automat16_RensalioCZ;
                case EPredefinedSender.Automat17_CalnoLia: return SMTP_Automat17_RensalioCZ;
                case EPredefinedSender.Automat18_CalnoLia: return SMTP_Automat18_RensalioCZ;
                case EPredefinedSender.Automat19_CalnoLia: return SMTP_Automat19_RensalioCZ;
                case EPredefinedSender.Automat20_CalnoLia: return SMTP_Automat20_RensalioCZ;
                case EPredefinedSender.ZpravaZVasehoWebu_CalnoLia: return SMTP_ZpravaZVasehoWebu_RensalioCZ;
                case EPredefinedSender.ZpravaZWebu_CalnoLia: return SMTP_ZpravaZWebu_RensalioCZ;
                default: throw new ArgumentOutOfRangeException(nameof(sender));
            }
        }

        /// <summary>
        /// Builds a new MailMessage from the source message, taking the sender from the settings
        /// rather than the source. To, CC and Bcc recipients are converted one by one through
        /// EmailAddressServices, and attachments through EmailAttachmentServices; empty collections
        /// add nothing. The caller owns and disposes the result.
        /// </summary>
        private static MailMessage CreateMailMessage(SmtpSettings smtpSettings, IEmailMessage srcMessage)
        {
            MailMessage message = new MailMessage();
            message.Subject = srcMessage.Subject;
            message.Body = srcMessage.Body;
            message.IsBodyHtml = srcMessage.IsBodyHtml;
            message.From = new MailAddress(smtpSettings.SenderAddress, smtpSettings.SenderDisplayName);

            foreach (var to in srcMessage.To)
            {
                MailAddress address = EmailAddressServices.GetNetMailAddress(to);
                message.To.Add(address);
            }
            foreach (var cc in srcMessage.CC)
            {
                MailAddress address = EmailAddressServices.GetNetMailAddress(cc);
                message.CC.Add(address);
            }
            foreach (var bcc in srcMessage.Bcc)
            {
                MailAddress address = EmailAddressServices.GetNetMailAddress(bcc);
                message.Bcc.Add(address);
            }
            foreach (var att in srcMessage.Attachments)
            {
                Attachment attachment = EmailAttachmentServices.ConvertToAttachment(att);
                message.Attachments.Add(attachment);
            }

            return message;
        }

        /// <summary>
        /// Copies the connection settings onto the client, turning off default credentials and
        /// logging in with the sender address and password. TimeoutSeconds is converted to
        /// milliseconds, so 20 becomes 20000; when it is null the client keeps its own default
        /// timeout.
        /// </summary>
        private static void SetSmtpSettingsToClient(SmtpSettings smtpSettings, SmtpClient smtpClient)
        {
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(smtpSettings.SenderAddress, smtpSettings.Password);
            smtpClient.Port = smtpSettings.Port;
            smtpClient.EnableSsl = smtpSettings.EnableSSL;

            if (smtpSettings.TimeoutSeconds != null)
                smtpClient.Timeout = smtpSettings.TimeoutSeconds.Value * 1000;
        }

        /// <summary>
        /// Rejects settings that cannot be used to send: null settings, a blank server, sender
        /// address or password, and port 0. Strings holding only whitespace count as blank.
        /// </summary>
        private static void CheckSmtpSettings(SmtpSettings smtpSettings)
        {
            if (smtpSettings == null) throw new ArgumentNullException(nameof(smtpSettings));

            if (string.IsNullOrWhiteSpace(smtpSettings.Server)) throw new ArgumentOutOfRangeException("Server must not be null");
            if (string.IsNullOrWhiteSpace(smtpSettings.SenderAddress)) throw new ArgumentOutOfRangeException("SenderAddress must not be null");
            if (string.IsNullOrWhiteSpace(smtpSettings.Password)) throw new ArgumentOutOfRangeException("Password must not be null");
            if (smtpSettings.Port == 0) throw new ArgumentOutOfRangeException("Port must not be null");
        }

        /// <summary>
        /// Mails a report of the exception and its inner exceptions through the Automat2 account to
        /// a fixed recipient. It goes through the predefined SendEmail overload, so it can wait for
        /// that account's pacing time and follows ALVIVEL_SMTPSERVER; a failed send throws from
        /// here.
        /// </summary>
        public static void SendExceptionToAdmin(System.Exception ex)
        {
            if (ex == null) throw new ArgumentNullException(nameof(ex));

            // The full path of the running executable names the application in both the subject
            // and the heading.
            string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;

            EPredefinedSender sender = EPredefinedSender.Automat2_CalnoLia;
            string subject = "Výjimka v aplikaci '" + exePath + "'";
            string body = FormatExceptionToHtml(ex, exePath);
            IEmailMessage message = new EmailMessage(subject, body, true);
            message.AddTo("reditel@rensalio.example");

            SmtpServices.SendEmail(sender, message);
        }

        // Funkce pro formátování výjimky do HTML
        static string FormatExceptionToHtml(Exception ex, string exePath)
        {
            // Opens the body and a bordered table; AddExceptionDetailsToHtml fills in the rows,
            // and the table and body are closed afterwards.
            StringBuilder sb = new StringBuilder();
            sb.Append("<body>");
            sb.Append("<h1>Chyba aplikace '" + exePath + "'</h1>");
            sb.Append("<p>Došlo k chybě v aplikaci. Níže jsou uvedeny podrobnosti:</p>");
            sb.Append("<table border='1' cellpadding='5' cellspacing='0'>");

            // Přidejte výjimku a všechny její vnořené výjimky
            AddExceptionDetailsToHtml(ex, sb);

            sb.Append("</table>");
            sb.Append("</body>");
            return sb.ToString();
        }

        // Pomocná funkce pro přidání detailů výjimky a všech vnořených výjimek do HTML
        static void AddExceptionDetailsToHtml(Exception ex, StringBuilder html)
        {
            // Writes three rows per exception (type, message, and stack trace inside pre), then
            // recurses into InnerException after a full-width header row. An exception with two
            // nested inner exceptions gives 3 + 1 + 3 + 1 + 3 = 11 rows, outermost first;
            // recursion stops at the first null InnerException.
            html.Append("<tr><th>Typ výjimky</th><td>").Append(ex.GetType().FullName).Append("</td></tr>");
            html.Append("<tr><th>Zpráva</th><td>").Append(ex.Message).Append("</td></tr>");
            html.Append("<tr><th>StackTrace</th><td><pre>").Append(ex.StackTrace).Append("</pre></td></tr>");

            // Pokud je tu vnořená výjimka, rekurzivně ji přidáme do HTML
            if (ex.InnerException != null)
            {
                html.Append("<tr><th colspan='2'>Vnitřní výjimka</th></tr>");
                AddExceptionDetailsToHtml(ex.InnerException, html);
            }
        }


        /// <summary>
        /// Pool used for MultiAutomat_CalnoLia. Order matters: unstamped accounts are taken from
        /// the front, index 0 seeds the search for the minimum, and ties go to the earlier entry.
        /// </summary>
        private static EPredefinedSender[] AutomatMultiSenders = {
            EPredefinedSender.Automat1_CalnoLia,
            EPredefinedSender.Automat2_CalnoLia,
            EPredefinedSender.Automat3_CalnoLia,
            EPredefinedSender.Automat4_CalnoLia,
            EPredefinedSender.Automat5_CalnoLia,
            EPredefinedSender.Automat6_CalnoLia,
            EPredefinedSender.Automat7_CalnoLia,
            EPredefinedSender.Automat8_CalnoLia,
            EPredefinedSender.Automat9_CalnoLia,
            EPredefinedSender.Automat10_CalnoLia,
            EPredefinedSender.Automat11_CalnoLia,
            EPredefinedSender.Automat12_CalnoLia,
            EPredefinedSender.Automat13_CalnoLia,
            EPredefinedSender.Automat14_CalnoLia,
            EPredefinedSender.Automat15_CalnoLia,
            EPredefinedSender.Automat16_CalnoLia,
            EPredefinedSender.Automat17_CalnoLia,
            EPredefinedSender.Automat18_CalnoLia,
            EPredefinedSender.Automat19_CalnoLia,
            EPredefinedSender.Automat20_CalnoLia,
        };

        /// <summary>
        /// Predefined accounts: each uses the shared host on port 587 with SSL on, its own display
        /// name, address and password, and EMAIL_SENDING_DELAY_SECONDS as the last argument.
        /// Although the fields are static readonly, the objects themselves are mutable, and each
        /// carries the pacing stamp written by SendEmail for the life of the process.
        /// </summary>
        static readonly SmtpSettings SMTP_ZpravaZVasehoWebu_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Zpráva z Vašeho webu", "zprava.z.vaseho.webu@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_ZpravaZWebu_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Zpráva z webu", "zprava.z.webu@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);

        static readonly SmtpSettings SMTP_Eshopy_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Eshop", "eshopy@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Sender_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Email sender", "sender@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);

        /// <summary>
        /// The twenty automat accounts differ only in address and password; all share one display
        /// name.
        /// </summary>
        static readonly SmtpSettings SMTP_Automat1_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat1@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat2_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat2@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat3_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat3@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat4_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat4@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat5_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat5@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat6_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat6@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat7_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat7@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat8_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat8@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat9_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat9@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat10_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat10@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat11_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat11@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat12_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat12@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat13_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat13@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat14_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat14@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat15_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat15@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat16_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat16@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat17_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat17@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat18_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat18@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat19_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat19@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);
        static readonly SmtpSettings SMTP_Automat20_RensalioCZ = new SmtpSettings(mailserver, 587, true, "Shop Notifier", "automat20@rensalio.example", "PASSWORD_PLACEHOLDER", EMAIL_SENDING_DELAY_SECONDS);

    }
}
