// src/MarketServer/Internet/Email.cs
namespace ME.Internet {
    using System;
    using System.Diagnostics;
    using System.Threading;
    using ADODB;
    using CDO;
    using ME.Ut;
    using Message = CDO.Message;
    /// <summary>
    /// Sends mail through CDO, setting the SMTP configuration on each message before it goes out.
    /// </summary>
    public class Email {
        /// <summary>
        /// Limits how many sends run on the thread pool at once; further messages wait in
        /// ArrRequests.
        /// </summary>
        private const int MaxLoadingCount = 2;
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private Email() {
        }
        ~Email() {
            Flush();
        }
        private static MTSArrayList ArrRequests { get; } = new MTSArrayList();
        /// <summary>
        /// Counts sends in flight; it is changed through Interlocked because pool threads decrement
        /// it.
        /// </summary>
        private static int nLoadingCount = 0;
        public static void Flush() {
        }
        /// <summary>
        /// Hands a message to the pool while fewer than MaxLoadingCount sends are running;
        /// otherwise caches it for Action to pick up later.
        /// </summary>
        private static void AddRequest(Message message) {
            if (nLoadingCount < MaxLoadingCount) {
                Interlocked.Increment(ref nLoadingCount);
                ThreadPool.QueueUserWorkItem(Action, message);
            } else {
                ArrRequests.Add(message);
                Debug.WriteLine("Caching: " + message.Subject);
            }
        }
        private static void Action(object objParam) {
            Message message = null;
            try {
                message = (objParam as Message);
                message.Send();
            } catch (Exception ex) {
                Debug.WriteLine(ex.Message);
            } finally {
                Interlocked.Decrement(ref nLoadingCount);
            }
            // The freed slot is reused for the next cached message, so the cache drains through a
            // chain of pool work items with no further caller.
            if (ArrRequests.Count > 0 && nLoadingCount < MaxLoadingCount) {
                Message nextMessage = (Message)ArrRequests.GetFirstAndRemoveIt();
                if (nextMessage != null) {
                    Interlocked.Increment(ref nLoadingCount);
                    ThreadPool.QueueUserWorkItem(Action, nextMessage);
                }
            }
        }
        /// <summary>
        /// Joins the recipients into one string, each followed by "; ", and sends the text as HTML
        /// without CC, BCC or attachments.
        /// </summary>
        public static void SendByMail(string strHTML, string strSubject, string[] arrEMails, bool bSendAsync) {
            string strTo = "";
            foreach (string strEMail in arrEMails) {
                strTo = strTo + strEMail + "; ";
            }
            SendByAutomat(strTo, null, null, strSubject, strHTML, null, bIsHTML: true, bSendAsync);
        }
        /// <summary>
        /// Both SendByAutomat overloads send from the same fixed account and its stored login; this
        /// one first merges each address array.
        /// </summary>
        public static void SendByAutomat(string[] arrTo, string[] arrCC, string[] arrBCC, string strSubject, string strTextBody, string[] arrFiles, bool bIsHTML, bool bSendAsync) {
            string strFrom = "automat@portal.example";
            string strPassword = "<SMTP_PASSWORD>";
            string strTo = MergeAddressList(arrTo);
            string strCC = MergeAddressList(arrCC);
            string strBCC = MergeAddressList(arrBCC);
            Send(strFrom, strTo, strCC, strBCC, strSubject, strTextBody, strPassword, arrFiles, bIsHTML, bSendAsync);
        }
        public static void SendByAutomat(string strTo, string strCC, string strBCC, string strSubject, string strTextBody, string[] arrFiles, bool bIsHTML, bool bSendAsync) {
            string strFrom = "automat@portal.example";
            string strPassword = "<SMTP_PASSWORD>";
            Send(strFrom, strTo, strCC, strBCC, strSubject, strTextBody, strPassword, arrFiles, bIsHTML, bSendAsync);
        }
        /// <summary>
        /// Uses the sender address as the SMTP login name.
        /// </summary>
        public static void Send(string strFrom, string strTo, string strCC, string strBCC, string strSubject, string strTextBody, string strPassword, string[] arrFiles, bool bIsHTML, bool bSendAsync) {
            Send(strFrom, strTo, strCC, strBCC, strSubject, strTextBody, strFrom, strPassword, arrFiles, bIsHTML, bSendAsync);
        }
        public static void Send(string strFrom, string strTo, string strCC, string strBCC, string strSubject, string strTextBody, string strUserName, string strPassword, string[] arrFiles, bool bIsHTML, bool bSendAsync) {
            Message message = new Message();
            // The SMTP server and login are set per message through CDO configuration fields,
            // which take effect only after the Update call below.
            Fields fields = message.Configuration.Fields;
            fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"].Value = 1;
            fields["http://schemas.microsoft.com/cdo/configuration/smtpusessl"].Value = false;
            fields["http://schemas.microsoft.com/cdo/configuration/sendemailaddress"].Value = strFrom;
            fields["http://schemas.microsoft.com/cdo/configuration/smtpaccountname"].Value = strFrom;
            fields["http://schemas.microsoft.com/cdo/configuration/sendusername"].Value = strUserName;
            fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"].Value = strPassword;
            fields["http://schemas.microsoft.com/cdo/configuration/smtpserver"].Value = "203.0.113.53";
            fields["http://schemas.Microsoft.com/cdo/configuration/sendusing"].Value = 2;
            fields.Update();
            message.From = strFrom;
            message.To = strTo;
            message.Subject = strSubject;
            if (bIsHTML) {
                message.HTMLBody = strTextBody;
            } else {
                message.TextBody = strTextBody;
            }
            // Null or empty CC and BCC are left unset; a null array passed to SendByAutomat
            // reaches here as an empty string from MergeAddressList.
            if (!string.IsNullOrEmpty(strCC)) {
                message.CC = strCC;
            }
            if (!string.IsNullOrEmpty(strBCC)) {
                message.BCC = strBCC;
            }
            // Each path in arrFiles becomes an attachment; null means no attachments.
            if (arrFiles != null) {
                foreach (string fileName in arrFiles) {
                    ((IMessage)message).AddAttachment(fileName, null, null);
                }
            }
            // Sends on the calling thread, and nothing here catches errors, so any exception from
            // CDO reaches the caller.
            message.Send();
        }
        /// <summary>
        /// Appends "; " after each address, so {"a", "b"} gives "a; b; " and null gives an empty
        /// string.
        /// </summary>
        private static string MergeAddressList(string[] arrAddr) {
            string strMerged = "";
            if (arrAddr != null) {
                foreach (string strAddr in arrAddr) {
                    strMerged = strMerged + strAddr + "; ";
                }
            }
            return strMerged;
        }
    }
}
