/*
 * Stores login and website settings in an XML file under the user's application data folder, one
 * element per key under a data root. Reads fall back to Settings.Manager when the file lacks the
 * key. Writes go only to the file and are checked by reading them back; failures come out as
 * PersistenceException, which SetKey can report by email. The password passes through a
 * character-wise XOR before it is stored.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using FentaNex.IO;
using FentaNex.Text;
using FentaNex.Sys;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Net.Email.Types;
using Alvivel.Net.Email.Services;

namespace ME.EShop
{
	public class Persistence
	{
		#region constants
		private const string strKeyAccountName = "AccountName";
		private const string strKeyPassword = "pwSpec";
		private const string strKeyWebSelected = "WebSelected";
		private const string strKeyWebsAll = "WebsAll";
		private const string strKeyPamatovat = "RememberLogin";
		#endregion
		#region static fields
		static string strAppDataPath;
		#endregion

		#region private methods
		private Persistence()
		{
		}
		#endregion

		#region public properties

		public static string AccountName
		{
			get { return GetKey(strKeyAccountName); }
			// bReportError is true for AccountName and WebsAll, so their write failures are
			// emailed; for WebSelected and RememberLogin the failure is dropped silently.
			set { SetKey(strKeyAccountName, value, true); }
		}

		public static string Password
		{
			get { return GetKeyEncrypt(strKeyPassword); }
			set { SetKeyEncrypt(strKeyPassword, value); }
		}

		public static string WebSelected
		{
			get { return GetKey(strKeyWebSelected); }
			set { SetKey(strKeyWebSelected, value, false); }
		}

		public static string WebsAll
		{
			get { return GetKey(strKeyWebsAll); }
			set { SetKey(strKeyWebsAll, value, true); }
		}

		public static bool RememberLogin
		{
			// Any value other than "1", including null when the key is unset, reads as false.
			get { return GetKey(strKeyPamatovat) == "1"; }
			set { SetKey(strKeyPamatovat, value ? "1" : "0", false); }
		}
		#endregion

		#region public methods
		public static string GetKey(string strKey)
		{
			string strVal = LoadKeyValueFromMasterFile(strKey);

			// The fallback applies only when the file has no such element; an empty element
			// returns "" and does not fall back.
			if (strVal == null)
				strVal = Settings.Manager.GetRegistryKeyNoException(strKey);
			return strVal;
		}

		public static void SetKey(string strKey, string strValue, bool bReportError)
		{
			try
			{
				StoreKeyValueToMasterFile(strKey, strValue);
			}
			catch (PersistenceException exc)
			{
				if (bReportError)
				{
					string subject = "Persistence problem";
					string body = exc.Message;
					EmailMessage email = new EmailMessage(subject, body, true);
						email.AddTo("persistence-errors@mail.example");
					SmtpServices.SendEmail(Alvivel.Interfaces.Net.Email.Enums.EPredefinedSender.evmeDefault, email);
				}
			}
		}

		public static string GetKeyEncrypt(string strKey)
		{
			string strVal = LoadKeyValueFromMasterFile(strKey);
			if (strVal == null)
				strVal = Settings.Manager.GetRegistryKeyEncryptNoException(strKey);
			else
				strVal = Encrypt(strVal);
			return strVal;
		}

		public static void SetKeyEncrypt(string strKey, string strValue)
		{
			strValue = Encrypt(strValue);
			// No try here, so a PersistenceException reaches whoever sets Password.
			StoreKeyValueToMasterFile(strKey, strValue);
		}

		private static string Encrypt(string strVal)
		{
			if (strVal == null)
				return null;

			char[] arr = new char[strVal.Length];

			for (int i = 0; i < strVal.Length; i++)
				arr[i] = (char)(strVal[i] ^ 0xA5);
			return new String(arr);
		}
		#endregion

		#region helper methods

		static string AppDataPath
		{
			get
			{
				if (strAppDataPath == null)
					strAppDataPath = Path.GetDirectoryName(Application.UserAppDataPath) + Path.DirectorySeparatorChar + "1.0.0.0";
				return strAppDataPath;
			}
		}

		static string DataFilePath
		{
			get
			{
				return Path.JoinPaths(AppDataPath, "hrck.xuf");
			}
		}

		static void StoreKeyValueToMasterFile(string strKey, string strValue)
		{
			// An empty key is ignored: nothing is written and no error is raised.
			if (Ut.Text.IsEmpty(strKey))
				return;

			try
			{
				string strPath = DataFilePath;

				//1 vytvorit XmlDocument

				XmlDocument doc = new XmlDocument();
				// With a null XmlResolver, no external resources are resolved while loading.
				doc.XmlResolver = null;
				if (File.Exists(strPath))
					doc.Load(strPath);
				else
					doc.LoadXml("<data></data>");

				//2 zmodifikovat v pameti

				XmlElement elemData = Ut.Xml.GetFirstElement(doc, "/data");
				// A file whose root is not data is left unchanged; the read-back below then
				// reports a mismatch.
				if (elemData != null)
				{
					XmlElement elem = Ut.Xml.GetFirstElement(elemData, strKey);
					if (elem == null)
						elem = Ut.Xml.AddChildElement(elemData, strKey, strValue);
					else
						elem.InnerText = strValue;

					Directory.CreateDirForFile(strPath);
					doc.Save(strPath);
				}

				//3 zkontrolovat, jestli se zapsalo

				string strLoad = LoadKeyValueFromMasterFile(strKey);
				// Reads back through the same loader, so a write that did not stick becomes a
				// PersistenceException carrying the key, path and value.
				if (strLoad != strValue)
				{
					string strMsg = string.Format("Uložená hodnota klíče {0} nesouhlasí se zapisovanou hodnotou do souboru {1}.<br /><br />Zapisovaná hodnota: {2}", strKey, strPath, strValue);
					throw new PersistenceException(strMsg);
				}
			}
			catch (PersistenceException)
			{
				// Rethrown as-is to keep its message; any other exception is wrapped, with the
				// original as its inner exception.
				throw;
			}
			catch (Exception exc)
			{
				PersistenceException persistenceExc = new PersistenceException("StoreKeyValueToMasterFile exception: " + exc.Message, exc);
				throw persistenceExc;
			}
		}

		static string LoadKeyValueFromMasterFile(string strKey)
		{
			// '+' is not allowed in an XML element name, so it is replaced before the lookup.
			strKey = strKey.Replace("+", "pl");

			var strPath = DataFilePath;

			if (!File.Exists(strPath))
				return null;

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			try
			{
				doc.Load(strPath);
			}
			catch (Exception)
			{
				// A file that cannot be parsed is deleted and null is returned, so GetKey falls
				// back and the next write starts a new data document.
				File.Delete(strPath, 1000);
				return null;
			}

			XmlElement elemData = Ut.Xml.GetFirstElement(doc, "/data");
			if (elemData == null)
				return null;

			XmlElement elem = Ut.Xml.GetFirstElement(elemData, strKey);
			if (elem == null)
				return null;

			return elem.InnerText;
		}
		#endregion
	}
}
