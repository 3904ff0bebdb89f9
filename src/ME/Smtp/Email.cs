/*
 * Holds the settings for one outgoing message: sender account, recipients, subject, body and SMTP
 * server options, with defaults kept in private fields. It also collects attachments in a list.
 * AddTo builds recipient strings as semicolon-separated text. AddPwd derives the SMTP account from
 * From, so From has to be set before AddPwd is called. Each attachment gives a file path to a
 * CDO.Message through AddToMessage. A memory attachment is first written to its own temporary
 * folder, and its Dispose or finalizer deletes that file and folder again.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using FentaNex.IO;
using ME.Ut;


namespace ME.Smtp {

	public class Email {
		#region Properties

		public string SendEmailAdress { get { return strSendEmailAdress; } set { strSendEmailAdress = value; } }
		public string SendUsername { get { return strSendUsername; } set { strSendUsername = value; } }
		public string SendPassword { get { return strSendPassword; } set { strSendPassword = value; } }
		public string From { get { return strFrom; } set { strFrom = value; } }
		public string To { get { return strTo; } set { strTo = value; } }
		public string CC { get { return strCC; } set { strCC = value; } }
		public string BCC { get { return strBCC; } set { strBCC = value; } }
		public string Subject { get { return strSubject; } set { strSubject = value; } }
		public string Body { get { return strBody; } set { strBody = value; } }
		public bool IsHtml { get { return bIsHtml; } set { bIsHtml = value; } }
		//--
		public bool SMTPAuthenticate { get { return bSMTPAuthenticate; } set { bSMTPAuthenticate = value; } }
		public bool SMTPUseSSL { get { return bSMTPUseSSL; } set { bSMTPUseSSL = value; } }
		public string SMTPAccountName { get { return strSMTPAccountName; } set { strSMTPAccountName = value; } }
		public IPAddress SMTPServerIP { get { return ipSMTPServer; } set { ipSMTPServer = value; } }
		public string LanguageCode { get { return strLanguageCode; } set { strLanguageCode = value; } }

		public string SendUserReplyEmailAddress { get { return strSendUserReplyEmailAddress; } set { strSendUserReplyEmailAddress = value; } }

		//\+++ properties ++++++++++++++++\
		private string strSendEmailAdress	= "automat@sender.example";
		private string strSendUsername		= "automat@sender.example";
		private string strSendPassword		= "<SMTP_PASSWORD>";
		private string strFrom				= null;
		private string strTo				= null;
		private string strCC				= null;
		private string strBCC				= null;
		private string strSubject			= null;
		private string strBody				= null;
		private bool bIsHtml				= true;
		private ArrayList ArrAttachedFiles { get; } = new ArrayList();
		private bool bSMTPAuthenticate		= true;
		private bool bSMTPUseSSL			= false;
		private string strSMTPAccountName	= null; // if authenticating required
		private IPAddress ipSMTPServer      = IPAddress.Parse("203.0.113.53");
		private string strLanguageCode		= "cs";
		private string strSendUserReplyEmailAddress = null;
		//\+++ properties ++++++++++++++++/
		#endregion Properties

		public Email() {
		}//ctor

		#region Přidání věcí
		/// <summary>
		/// Appends to To through AddEmail, so repeated calls collect addresses rather than
		/// replacing them.
		/// </summary>
		public void AddTo(string strEmail) { AddEmail(ref strTo, strEmail); } //meth
		/// <summary>
		/// An empty password leaves the current account settings untouched. Otherwise From must be
		/// non-null, or the IndexOf calls below throw.
		/// </summary>
		public void AddPwd(string strPwd) {
			// pokud nem heslo: je to OK, nevsim si jej
			if (Text.IsEmpty(strPwd)) return;

			// z From vyparsujeme vlastni email
			string strSmtpFromEmail = this.From;
			// The address is cut out only when both angle brackets are present, so "Name <x>"
			// gives "x", while a bare address is used as it is.
			if ((strSmtpFromEmail.IndexOf("<") >= 0) && (strSmtpFromEmail.IndexOf(">") >= 0)) strSmtpFromEmail = Text.ParseStringBetween(strSmtpFromEmail, "<", ">"); // parse String Between

			#region SMTP
			// One address becomes the account name, the login and the sending address.
			SMTPAccountName = strSmtpFromEmail;
			SendUsername = strSmtpFromEmail;
			SendPassword = strPwd;
			SendEmailAdress = strSmtpFromEmail;
			#endregion SMTP
		}//meth
		/// <summary>
		/// Blank or whitespace-only input is ignored. For example, with a null target, " a " gives
		/// "a;", and a later "b" makes it "a;b;".
		/// </summary>
		private void AddEmail(ref string strTarget, string strEmail) {
			if (Text.IsEmptyTrim(strEmail)) return;
			if (strTarget == null) strTarget = "";
			// A separator is added when the existing text lacks one, for example a value set
			// directly through the To property.
			if (Text.IsNotEmpty(strTarget)) { if (!strTarget.EndsWith(";")) strTarget += ";"; }
			strEmail = strEmail.Trim();
			if (!strEmail.EndsWith(";")) strEmail += ";";
			strTarget = strTarget + strEmail;
		}//meth
		/// <summary>
		/// Changes only the login and password; SMTPAccountName and SendEmailAdress keep their
		/// values.
		/// </summary>
		public void SetSMTPAccount(string strAccountName, string strPassword) {
			//
			SendUsername = strAccountName;
			//
			SendPassword = strPassword;
		}//meth
		#endregion Přidání věcí

		#region AddAttachment
		/// <summary>
		/// Only the path is stored; the file is first used when AddToMessage attaches it.
		/// </summary>
		public void AddFileAttachment(string strURL){
			var attachment = new FileAttachment(strURL);
			this.ArrAttachedFiles.Add(attachment);
		}//meth 
		
		/// <summary>
		/// Uloží data do dočasného souboru a připojí jej jako přílohu.
		/// </summary>
		public void AddMemoryAttachment(string strName, byte[] arrData){
			// The constructor writes the data to disk at once, so the temporary file exists from
			// this call onward.
			var attachment = new MemoryAttachment(strName, arrData);
			this.ArrAttachedFiles.Add(attachment);
		}//meth 

		/// <summary>
		/// Common shape of every attachment kind: add itself to a CDO message by path, and
		/// optionally release resources in Dispose.
		/// </summary>
		internal abstract class AttachmentBase {
			public abstract void AddToMessage(CDO.Message message);
			public virtual void Dispose() {
			} // dtor

			protected AttachmentBase() { }
		} // AttachmentBase
		
		private class FileAttachment : AttachmentBase {
			public string strURL = null;

			public FileAttachment(string strURL) {
				this.strURL = strURL;
			} // ctor
			public override void AddToMessage(CDO.Message message) {
				message.AddAttachment(strURL, null, null);
			} // AddToMessage
		} // FileAttachment

		/// <summary>
		/// Příloha z paměti uložená do dočasného souboru.
		/// </summary>
		private class MemoryAttachment : AttachmentBase {
			public string strURL = null;
			public string strDir = null; // aby se dal uvolnit knihovnou

			/// <summary>
			/// A missing name falls back to "NoName", so a file name always exists.
			/// </summary>
			public MemoryAttachment(string strName, byte[] arrData) {
				if (Text.IsEmpty(strName)) strName = "NoName";

				//
				// HDD: Uloz to na HDD.
				//
				string strDir = Path.GetTempPath();
				// A fresh unique subfolder per attachment lets two attachments with the same name
				// live side by side; the existence check below throws if the path is somehow
				// taken.
				this.strDir = Path.JoinPaths(strDir, Ut.Random.GenerateUniqueID());
				this.strURL = Path.JoinPaths(this.strDir, strName);
				// Zkontroluj, ze jsme to jiste nerozbili.
				if (File.Exists(this.strURL)) throw new Exception("Vnitřní chyba - soubor už existuje: " + this.strURL);

				// Uloz a kontroluj na chybu.
				File.WriteAllBytes(this.strURL, arrData, 2000);
			} // ctor

			/// <summary>
			/// The finalizer also removes the temporary file when the attachment is never disposed
			/// explicitly.
			/// </summary>
			~MemoryAttachment() {
				this.Dispose();
			} // ~d

			public override void AddToMessage(CDO.Message message) {
				message.AddAttachment(strURL, null, null);
			} // AddToMessage

			/// <summary>
			/// Deletes the file and then polls up to 100 times, forcing garbage collection and
			/// pending finalizers between checks. Directory deletion is retried up to 20 times in
			/// the same way. Both fields are set to null afterward, so a second call does nothing.
			/// </summary>
			public override void Dispose() {
				if (this.strURL != null) {
					File.Delete(this.strURL, 1000);
					for (var i = 0; i < 100; i++) {
						if (!File.Exists(this.strURL)) break;
						GC.Collect();
						GC.WaitForPendingFinalizers();
					} // for
					this.strURL = null;
				} // if
				if (this.strDir != null) {
					int i = 0;
					while (i < 20) {
						try {
							Directory.Delete(this.strDir);
							break; // bude to treba jen jednou...
						}
						catch (Exception) {
							GC.Collect();
							GC.WaitForPendingFinalizers();
						}
						i++;
					} // while
					// i is the number of failed directory deletions before success, or 20 if every
					// attempt failed.
					Debug.WriteLine("Smtp.Email.Attachment - nI: " + i);
					this.strDir = null;
				}
			} // Dispose
		} // MemoryAttachment
		#endregion AddAttachment
	}//class
}//namespace
