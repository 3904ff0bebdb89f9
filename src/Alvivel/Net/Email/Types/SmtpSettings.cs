using System;

namespace Alvivel.Net.Email.Types
{
    /// <summary>
    /// One SMTP account to send from. The sender address is also the login name. SmtpServices
    /// marks NextTimeForEmailSent on each send, so an account is not used again too soon.
    /// </summary>
    public class SmtpSettings
    {
        public SmtpSettings(string server, int port, bool enableSSL, string senderDisplayName, string senderAddress, string password, int? timeoutSeconds = null)
        {
            Server = server;
            Port = port;
            EnableSSL = enableSSL;
            SenderDisplayName = senderDisplayName;
            SenderAddress = senderAddress;
            Password = password;
            TimeoutSeconds = timeoutSeconds;
        }

        public string Server { get; }

        public int Port { get; }

        public bool EnableSSL { get; }

        public string SenderDisplayName { get; }

        public string SenderAddress { get; }

        public string Password { get; }

        /// <summary>
        /// Null keeps the SmtpClient's own timeout.
        /// </summary>
        public int? TimeoutSeconds { get; }

        /// <summary>
        /// Null until the first send from this account.
        /// </summary>
        public DateTime? NextTimeForEmailSent { get; set; }
    }
}
