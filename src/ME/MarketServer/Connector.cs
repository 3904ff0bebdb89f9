/*
 * Wraps a remote connector service reached over HTTPS. Each public static method builds a query
 * with a function name ("fun"), an optional sub-function and action, a target code, and a user
 * name and password sent as "u" and "p", then downloads the reply as bytes, text or an
 * XmlDocument. File and listing calls use one fixed endpoint and take credentials from an
 * ISecurity, while administrative calls for logins, rights, domains and web records use a second
 * admin endpoint, many of them through the private Universal helper that turns a SubjectType and
 * ActionType into "sfun" and "a". Replies are judged in three ways: a /result/status of "0", a
 * /data/result number read by AnalyzeResult, or simply whether a result element is present.
 * Lookups by agent number, full name or web code download the whole list and scan it on every
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Web;
using ME.MarketServer.Data;
using ME.MarketServer.Interface;
using ME.Misc;
using ME.Settings;
using ME.Ut;

namespace ME.MarketServer
{
	public class Connector
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated, so every member is
		/// reached statically.
		/// </summary>
		private Connector() { }

		/// <summary>
		/// A reply that begins with "&lt;result&gt;" is a server error, not file content. A reply
		/// starting with "&lt;result&gt;6&lt;/result&gt;" yields null, and any other such reply is
		/// thrown with the raw reply as its message.
		/// </summary>
		public static System.Xml.XmlDocument DownloadXml(ME.Misc.ISecurity security, string strWebCode, string strRemoteFilePath)
		{
			string strXml = DownloadFileUTF8(security, strWebCode, strRemoteFilePath);
			if( strXml == null )
				throw new ExceptionMessage("Chyba při stahování souboru: www." + strWebCode + "\\" + strRemoteFilePath);
			int nIndex;
			// The index is 0 only when the reply starts with the tag, so a "<result>" element
			// deeper inside a normal XML file does not count as an error.
			if( (nIndex = strXml.IndexOf("<result>")) == 0 )
			{
				if( strXml.StartsWith("<result>6</result>") )
					return null;
				throw new ExceptionMessage(strXml);
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(strXml);
			return doc;
		}

		public static string DownloadFileUTF8(ME.Misc.ISecurity security, string strWebCode, string strRemoteFilePath)
		{
			byte[] arrBytes = DownloadFileRaw(security, strWebCode, strRemoteFilePath);
			// The whole reply is decoded as UTF-8 whatever the remote file's own encoding is.
			return System.Text.Encoding.UTF8.GetString(arrBytes);
		}

		public static byte[] DownloadFileRaw(ME.Misc.ISecurity security, string strWebCode, string strRemoteFilePath)
		{
			// The web code and file path are URL-encoded, so slashes, spaces and ampersands in the
			// path arrive as one "file" value. SecurityParams then appends the credentials, also
			// encoded.
			string strURL = strConnectorURL + "?fun=downloadfile&webcode=" + HttpUtility.UrlEncode(strWebCode) + "&file=" + HttpUtility.UrlEncode(strRemoteFilePath) + SecurityParams(security);
			return HttpClient.DownloadBytes(strURL);
		}

		public static void DownloadAndStoreWebFile(ME.Misc.ISecurity security, string strWebCode, string strRemoteFilePath, string strLocalFilePath, IProgressReport progress)
		{
			// Local paths of 260 characters or more are skipped silently. Nothing is downloaded,
			// any existing local file stays, and progress is not updated.
			if( strLocalFilePath.Length >= 260 )
				return;
			string strURL = strConnectorURL + "?fun=downloadfile&webcode=" + HttpUtility.UrlEncode(strWebCode) + "&file=" + HttpUtility.UrlEncode(strRemoteFilePath) + SecurityParams(security);
			byte[] arrBytes = HttpClient.DownloadBytes(strURL);
			// The existing local file is removed before the new bytes are written, so the download
			// fully replaces it rather than merging with it.
			FentaNex.IO.File.Delete(strLocalFilePath, 1000);
			FentaNex.IO.File.WriteAllBytes(strLocalFilePath, arrBytes, 2000);
			// Progress jumps straight to 100 once the write has finished. There is no intermediate
			// progress, and a failure earlier leaves progress unchanged.
			progress.RelProgress = 100;
		}

		/// <summary>
		/// This does the same download and overwrite as DownloadAndStoreWebFile, but identifies the
		/// source by "DesignCode" instead of "webcode". It has no path-length guard and reports no
		/// progress.
		/// </summary>
		public static void DownloadAndStoreDesignFile(ME.Misc.ISecurity security, string strDesignCode, string strRemoteFilePath, string strLocalFilePath)
		{
			FentaNex.IO.UrlBuilder oBuilder = new UrlBuilder(strConnectorURL);
			oBuilder.AddParam("fun", "downloadfile");
			oBuilder.AddParam("DesignCode", strDesignCode);
			oBuilder.AddParam("file", strRemoteFilePath);
			oBuilder.AddParam("u", security.UserName);
			oBuilder.AddParam("p", security.Password);

			byte[] arrBytes = HttpClient.DownloadBytes(oBuilder.URL);
			FentaNex.IO.File.Delete(strLocalFilePath, 1000);
			FentaNex.IO.File.WriteAllBytes(strLocalFilePath, arrBytes, 2000);
		}

		public static string[] GetWebList(ME.Misc.ISecurity security)
		{
			System.Xml.XmlDocument doc = GetWebListXML(security);
			// The web codes are read from the "web" children of /data/serverwebs in document
			// order. For example, two web elements give an array of two strings, and a missing
			// webcode attribute contributes "".
			System.Xml.XmlNode webList = Ut.Xml.GetFirstNode(doc, "/data/serverwebs");
			System.Xml.XPath.XPathNodeIterator iter = Ut.Xml.GetNodes(webList, "web");
			ArrayList arWebCodes = new ArrayList();
			while(iter.MoveNext())
			{
				System.Xml.XmlElement el = Ut.Xml.GetElementFromIter(iter);
				string strWebCode = el.GetAttribute("webcode");
				arWebCodes.Add(strWebCode);
			}
			// ToArray with typeof(string) builds a real string[], so the as-cast succeeds, and an
			// empty list yields an empty array.
			return arWebCodes.ToArray(typeof(string)) as String[];
		}

		public static System.Xml.XmlDocument GetWebListXML(ME.Misc.ISecurity security)
		{
			string strURL = strConnectorURL + "?fun=listwebs" + SecurityParams(security);
			return HttpClient_XmlDocument.Download(strURL);
		}

		public static System.Xml.XmlDocument GetWebFileListXML(ME.Misc.ISecurity security, string strWebCode)
		{
			UrlBuilder oBuilder = new UrlBuilder(strConnectorURL);
			oBuilder.AddParam("fun", "listfiles");
			oBuilder.AddParam("webcode", strWebCode);
			oBuilder.AddParam("u", security.UserName);
			oBuilder.AddParam("p", security.Password);

			return HttpClient_XmlDocument.Download(oBuilder.URL);
		}

		public static System.Xml.XmlDocument GetDesignListXML(ME.Misc.ISecurity security)
		{
			UrlBuilder oBuilder = new UrlBuilder(strConnectorURL);
			oBuilder.AddParam("fun", "listdesigns");
			oBuilder.AddParam("u", security.UserName);
			oBuilder.AddParam("p", security.Password);

			return HttpClient_XmlDocument.Download(oBuilder.URL);
		}

		public static System.Xml.XmlDocument GetDesignFileListXML(ME.Misc.ISecurity security, string strDesignCode)
		{
			UrlBuilder oBuilder = new UrlBuilder(strConnectorURL);
			oBuilder.AddParam("fun", "listdesignfiles");
			oBuilder.AddParam("DesignCode", strDesignCode);
			oBuilder.AddParam("u", security.UserName);
			oBuilder.AddParam("p", security.Password);

			return HttpClient_XmlDocument.Download(oBuilder.URL);
		}

		/// <summary>
		/// The server's reply is returned unchecked. Any exception from the request or from parsing
		/// the reply is swallowed and reported as null, so callers see only "reply" or "no reply".
		/// </summary>
		public static System.Xml.XmlDocument DeleteFile(ME.Misc.ISecurity security, string strWebCode, string strPath)
		{
			UrlBuilder oBuilder = new UrlBuilder(strConnectorURL);
			oBuilder.AddParam("fun", "deletefile");
			oBuilder.AddParam("webcode", strWebCode);
			oBuilder.AddParam("FilePath", strPath);
			oBuilder.AddParam("u", security.UserName);
			oBuilder.AddParam("p", security.Password);

			System.Xml.XmlDocument doc;
			try
			{
				doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			}
			catch( Exception )
			{
				doc = null;
			}
			return doc;
		}

		/// <summary>
		/// Endpoint for the file and listing functions. The admin functions below write their own
		/// endpoint at each call instead of using this constant.
		/// </summary>
		private const string strConnectorURL = "https://203.0.113.53/connector/Default.aspx";

		/// <summary>
		/// The URL must already carry a query string, because SecurityParams begins with "&amp;".
		/// </summary>
		private static string AddSecurityParams(string strURL, ME.Misc.ISecurity security)
		{
			strURL += SecurityParams(security);
			return strURL;
		}

		/// <summary>
		/// Produces "&amp;u=…&amp;p=…" with both values URL-encoded, meant to follow parameters
		/// already present after "?".
		/// </summary>
		private static string SecurityParams(ME.Misc.ISecurity security)
		{
			string strURL;
			strURL = "";
			strURL += ("&u=" + HttpUtility.UrlEncode(security.UserName));
			strURL += ("&p=" + HttpUtility.UrlEncode(security.Password));
			return strURL;
		}
		//==========================================================================================
		//==========================================================================================
		/// <summary>
		/// Vytvoření loginu
		/// </summary>
		/// <param name="loginNew">Nový login (uživatelské jméno, heslo, jméno, e-mail, číslo OZ)</param>
		/// <param name="strUserName">Správcovské jméno</param>
		/// <param name="strPassword">Správcovské heslo</param>
		/// <returns>True</returns>
		public static bool CreateLogin(ServerLogin loginNew, string strUserName, string strPassword)
		{
			// The new login's fields go as named parameters, and the administrator's credentials
			// go as "u" and "p".
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun", "xml");
			oBuilder.AddParam("sfun", "logins");
			oBuilder.AddParam("a", "create");
			oBuilder.AddParam("username", loginNew.strUserName);
			oBuilder.AddParam("Password", loginNew.strPassword);
			oBuilder.AddParam("FullName", loginNew.strFullName);
			oBuilder.AddParam("email", loginNew.strEmail);
			oBuilder.AddParam("AgentNo", loginNew.strAgentNo);
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);

			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			string status = Ut.Xml.GetFirstElementText(doc, "/result/status");
			// Any status text other than "0" throws, and the exception carries the whole reply
			// XML. As a result, the method returns true whenever it returns at all.
			if( status != "0" )
				throw new ExceptionMessage("Nelze vytvořit login. Chyba:\n" + doc.OuterXml);
			return status == "0";
		}
		//==========================================================================================
		//==========================================================================================
		/// <summary>
		/// Stáhne info o všech loginech
		/// </summary>
		/// <param name="strUserName">Jméno správce</param>
		/// <param name="strPassword">Heslo správce</param>
		/// <returns>Pole s infem o všech loginech</returns>
		public static ServerLogin[] GetAllLogins(string strUserName, string strPassword)
		{
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun", "xml");
			oBuilder.AddParam("sfun", "logins");
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);

			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			ArrayList arLogins = new ArrayList();
			// Each /result/login element becomes one ServerLogin. Missing attributes come back as
			// empty strings, except LoginID, where Convert.ToInt32 throws FormatException on an
			// empty value.
			foreach(XmlElement nodeLogin in Ut.Xml.SelectNodes(doc, "/result/login"))
			{
				ServerLogin login = new ServerLogin();
				login.nLoginID = Convert.ToInt32(nodeLogin.GetAttribute("LoginID"));
				login.strAgentNo = nodeLogin.GetAttribute("AgentNo");
				login.strUserName = nodeLogin.GetAttribute("UserName");
				login.strPassword = nodeLogin.GetAttribute("Password");
				login.strFullName = nodeLogin.GetAttribute("FullName");
				login.strEmail = nodeLogin.GetAttribute("email");
				login.strCodeEmail = nodeLogin.GetAttribute("CodeEmail");
				login.strCreated = nodeLogin.GetAttribute("Created");
				login.strLastAccess = nodeLogin.GetAttribute("LastAccess");

				arLogins.Add(login);
			}

			return arLogins.ToArray(typeof(ServerLogin)) as ServerLogin[];
		}

		//==========================================================================================
		//==========================================================================================

		public static bool CheckLoginExists(string strAgentNo)
		{
			int nLoginID = GetLoginIDFromAgentNo(strAgentNo);
			// The test is > 0 because GetLoginIDFromAgentNo returns -1 when no login matches.
			return nLoginID > 0;
		}

		/// <summary>
		/// Zkontroluje zda je v loginu který je uveden jako login a heslo, je mez uživateli zadaný
		/// login s loginID <paramref name="strLoginID"/> a pokud ano, tak vrátí true
		/// </summary>
		/// <param name="strLoginID">Zkoumaný login</param>
		/// <param name="strUserName">Login do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		/// <returns>true pokud je požadovaný login na serveru</returns>
		public static bool CheckLoginExistsInternal(string strLoginID, string strUserName, string strPassword)
		{
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun", "xml");
			oBuilder.AddParam("sfun", "logins");
			oBuilder.AddParam("a", "check");
			oBuilder.AddParam("loginid", strLoginID);
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);

			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			// Existence is judged only by whether the reply contains a /result/login element; no
			// status is read.
			XmlElement nodeLogin = Ut.Xml.GetFirstElement(doc, "/result/login");

			return nodeLogin != null;
		}

		/// <summary>
		/// Vrátí loginID k číslu OZ
		/// </summary>
		/// <param name="strAgentNo">Číslo obchodního zástupce</param>
		/// <returns>LoginID</returns>
		public static int GetLoginIDFromAgentNo(string strAgentNo)
		{
			// Agent number "77" returns login ID 421 directly without contacting the server.
			if( strAgentNo == "77" )
				return 421;
			// All logins are downloaded on every call using the account from Manager settings. The
			// first login whose agent number matches exactly wins, and -1 means no match.
			ServerLogin[] arlogins = GetAllLogins(Manager.ServerUcet, Manager.ServerHeslo);
			foreach(ServerLogin login in arlogins)
			{
				if( login.strAgentNo == strAgentNo )
					return login.nLoginID;
			}
			return -1;
		}

		public static int GetLoginIDFromFullName(string strLoginName)
		{
			// This is the same scan by exact, case-sensitive full name. Unlike the agent lookup,
			// it throws when nothing matches instead of returning -1.
			ServerLogin[] arlogins = GetAllLogins(Manager.ServerUcet, Manager.ServerHeslo);
			foreach(ServerLogin login in arlogins)
			{
				if( login.strFullName == strLoginName )
					return login.nLoginID;
			}
			throw new Exception("Uživatel " + strLoginName + " není na serveru nalezen");
		}
		//==========================================================================================
		//==========================================================================================
		/// <summary>
		/// Nastaví obchodnímu zástupci práva k webu
		/// </summary>
		/// <param name="strUserName">Jméno administrátora do Marketu</param>
		/// <param name="strPassword">Heslo administrátora do Marketu</param>
		/// <param name="strWebCode">Kód webu</param>
		/// <param name="strAgentNo">Číslo obchodního zástupce</param>
		/// <returns>True, pokud server vrátí stav 0</returns>
		public static bool SetRightsForWeb(string strUserName, string strPassword, string strWebCode, string strAgentNo)
		{
			// The login ID is resolved before the request. An unknown agent number yields -1,
			// which is sent as the LoginID text "-1".
			int nLoginID = GetLoginIDFromAgentNo(strAgentNo);

			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun", "xml");
			oBuilder.AddParam("sfun", "web-rights");
			oBuilder.AddParam("code", strWebCode);
			oBuilder.AddParam("a", "create");
			oBuilder.AddParam("LoginID", nLoginID.ToString());
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);

			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			string status = Ut.Xml.GetFirstElementText(doc, "/result/status");
			// A non-zero status is thrown with only the status text as its message, so the method
			// returns true whenever it returns.
			if( status != "0" )
				throw new ExceptionMessage(status);
			return status == "0";
		}

		public static WebDBInfo[] GetAllWebDB(string strUserName, string strPassword)
		{
			// Each /result/web element in the list reply becomes one WebDBInfo, in document order.
			XmlDocument doc = UniversalList(SubjectType.web_db, strUserName, strPassword);

			ArrayList arWebDB = new ArrayList();
			foreach(XmlElement el in Ut.Xml.SelectNodes(doc, "/result/web"))
				arWebDB.Add(new WebDBInfo(el));

			return arWebDB.ToArray(typeof(WebDBInfo)) as WebDBInfo[];
		}

		public static bool CheckDomainInDB( string strCode, ME.Misc.ISecurity security )
		{
			return GetDomainDB( strCode, security ) != null;
		}

		public static DomainDBInfo GetDomainDB( string strCode, ME.Misc.ISecurity security )
		{
			XmlDocument doc = Universal(SubjectType.domain_db, ActionType.check, strCode, security.UserName, security.Password);
			System.Collections.IEnumerable nodes = Ut.Xml.SelectNodes(doc, "/result/domain");
			// Only the first /result/domain element is used; the loop returns on its first pass.
			// Null means the check reply contained no domain.
			foreach(XmlElement el in nodes )
				return new DomainDBInfo(el);
			return null;
		}

		/// <summary>
		/// Throws on the first /result/status whose trimmed text is not "0", using the /result/text
		/// content as the message. A reply with no status element passes without error.
		/// </summary>
		public static void CheckResult(XmlDocument xmlDoc)
		{
			foreach(XmlElement el in Ut.Xml.SelectNodes(xmlDoc, "/result/status"))
			{
				if(el.InnerText.Trim() != "0")
				{
					XmlElement elText = Ut.Xml.GetFirstElement(el, "/result/text");
					throw new ExceptionMessage(elText.InnerText);
				}
			}
		}

		public static void CreateDomainInDB( string strCode, ME.Misc.ISecurity security )
		{
			// Each Create… method sends the create action for one subject and lets CheckResult
			// turn a failed status into an exception, so they return normally only on status "0".
			XmlDocument xmlDoc = Universal(SubjectType.domain_db, ActionType.create, strCode, security);
			CheckResult(xmlDoc);
		}

		public static void CreateDomainOnPrimaryDNS(string strCode, ME.Misc.ISecurity security)
		{
			XmlDocument xmlDoc = Universal(SubjectType.domain_dns_primary, ActionType.create, strCode, security);
			CheckResult(xmlDoc);
		}
		
		public static void CreateDomainOnSecondaryDNS(string strCode, ME.Misc.ISecurity security)
		{
			XmlDocument xmlDoc = Universal(SubjectType.domain_dns_secondary, ActionType.create, strCode, security);
			CheckResult(xmlDoc);
		}

		public static void CreateWebInDB( string strCode, ME.Misc.ISecurity security )
		{
			XmlDocument xmlDoc = Universal(SubjectType.web_db, ActionType.create, strCode, security);
			CheckResult(xmlDoc);
		}

		public static void CreateWebOnDisk( string strCode, ME.Misc.ISecurity security )
		{
			XmlDocument xmlDoc = Universal(SubjectType.web_disk, ActionType.create, strCode, security);
			CheckResult(xmlDoc);
		}

		public static bool CheckDomainOnPrimaryDNS(string strCode, ME.Misc.ISecurity security)
		{
			XmlDocument doc = Universal(SubjectType.domain_dns_primary, Connector.ActionType.check, strCode, security);
			// Returns true as soon as one /result/font/INSTANCE node exists. The DNS check replies
			// are read from this path rather than from a status element.
			foreach(XmlElement el in Ut.Xml.SelectNodes(doc, "/result/font/INSTANCE"))
				return true;
			return false;
		}

		public static bool CheckDomainOnSecondaryDNS(string strCode, ME.Misc.ISecurity security)
		{
			XmlDocument doc = Universal(SubjectType.domain_dns_secondary, Connector.ActionType.check, strCode, security);
			foreach(XmlElement el in Ut.Xml.SelectNodes(doc, "/result/font/INSTANCE"))
				return true;
			return false;
		}

		public static bool CheckWebInDB( string strCode, ME.Misc.ISecurity security )
		{
			return GetWebInDB( strCode, security ) != null;
		}

		public static WebDBInfo GetWebInDB( string strCode, ME.Misc.ISecurity security )
		{
			XmlDocument doc = Universal(SubjectType.web_db, Connector.ActionType.check, strCode, security);
			// Only the first /result/web element matters. Null means the web has no database
			// record, which CheckWebInDB turns into false.
			foreach(XmlElement el in Ut.Xml.SelectNodes(doc, "/result/web"))
				return new WebDBInfo(el);
			return null;
		}

		public static bool CheckWebOnDisk( string strCode, ME.Misc.ISecurity security )
		{
			return GetWebOnDisk( strCode, security ) != null;
		}

		public static WebDiskInfo GetWebOnDisk( string strCode, ME.Misc.ISecurity security )
		{
			XmlDocument doc = Universal(SubjectType.web_disk, Connector.ActionType.check, strCode, security);
			// Disk checks answer with /result/row elements, and the first one is wrapped. None
			// gives null, which CheckWebOnDisk turns into false.
			foreach(XmlElement el in Ut.Xml.SelectNodes(doc, "/result/row"))
				return new WebDiskInfo(el);
			return null;
		}

		/// <summary>
		/// Všeobecná metoda pro výpis seznamu
		/// </summary>
		/// <param name="subj">Typ subjektu</param>
		/// <param name="strUserName">Uživatelské jméno do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		/// <returns>Odpověď serveru</returns>
		private static XmlDocument UniversalList(SubjectType subj, string strUserName, string strPassword)
		{
			// The code is passed as null because Universal adds no "code" parameter for the list
			// action.
			return Universal(subj, ActionType.list,null, strUserName, strPassword);
		}

		private static XmlDocument Universal(SubjectType subj, ActionType action, string strCode, ME.Misc.ISecurity security)
		{
			return Universal(subj, action, strCode, security.UserName, security.Password);
		}

		private static XmlDocument Universal(SubjectType subj, ActionType action, string strCode, string strUserName, string strPassword)
		{
			// The enum name becomes the sub-function with underscores turned into hyphens, e.g.
			// domain_dns_primary gives "domain-dns-primary". Renaming a member therefore changes
			// the request sent to the server.
			string strSubj = subj.ToString().Replace('_', '-');
			string strAction = action.ToString();
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun",	"xml");
			oBuilder.AddParam("sfun",	strSubj);
			oBuilder.AddParam("a",	strAction);

			oBuilder.AddParam("u",	strUserName);
			oBuilder.AddParam("p",	strPassword);
			// Only create and check target one item, so only they carry "code"; list queries the
			// whole subject.
			if( action != ActionType.list )
			{
                oBuilder.AddParam("code", strCode);
			}
			return HttpClient_XmlDocument.Download(oBuilder.URL);
		}

		/// <summary>
		/// Je vytvořena doména druhého řádu nebo větší. V případě, že je vytvořena doména druhého řádu, 
		/// je jeste vytvořena v DNS serverech
		/// </summary>
		/// <param name="strDomainName">Jméno domény</param>
		/// <param name="strUser">Uživatelské jméno do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		public static void CreateDomain(string strDomainName, string strUser, string strPassword)
		{
			System.Collections.ArrayList arMessages = new System.Collections.ArrayList();
			Connector.CheckDomainName(strDomainName);
			// The rank is the number of dots plus one. For example, "example.cz" has one dot and
			// rank 2, while "shop.example.cz" has rank 3.
			int nRank = ME.Ut.Text.CountChars(strDomainName, '.') + 1;
			if( nRank < 2 )
				throw new System.Exception("Doména \"" + strDomainName + "\" není druhého nebo vyššího řádu");
			// Only second-level domains are created, in order: database, primary DNS, secondary
			// DNS. Each step throws on a non-zero result, so a failure stops the later steps and
			// leaves the earlier ones in place. Higher ranks pass validation but send no request.
			if( nRank == 2 )
			{
				string strMessage;
				Connector.CreateDomainInDatabase(strDomainName, strUser, strPassword, out strMessage);
				arMessages.Add(strMessage);
				Connector.CreateDomainInPrimaryDNS(strDomainName, strUser, strPassword, out strMessage);
				arMessages.Add(strMessage);
				Connector.CreateDomainInSecodaryDNS(strDomainName, strUser, strPassword, out strMessage);
				arMessages.Add(strMessage);
			}
			// The collected server messages go only to Debug output and are not returned to the
			// caller.
			foreach(string strMessage in arMessages)
				Debug.WriteLine(strMessage);
		}

		/// <summary>
		/// Vytvoří doménu druhého řádu v databázi. Zprávu serveru vrátí v <paramref name="strResult"/>,
		/// v případě chyby vyhodí výjimku
		/// </summary>
		/// <param name="strDomainName">Jméno domény</param>
		/// <param name="strUserName">Uživatelské jméno do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		/// <param name="strResult">Zpráva serveru</param>
		public static void CreateDomainInDatabase(string strDomainName, string strUserName, string strPassword, out string strResult)
		{
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun",	"xml");
			// These creation calls use a single combined sub-function and a capitalised "Code"
			// parameter, rather than Universal's separate "a" action and lowercase "code".
			oBuilder.AddParam("sfun",	"domain-db-create");
			oBuilder.AddParam("Code",	strDomainName);
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);
			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			// AnalyzeResult fills strResult from /data/message before the status is tested, so the
			// server's message appears in the exception text.
			if( Connector.AnalyzeResult(doc, out strResult) != 0 )
				throw new System.Exception("Chyba zápisu domény \"" + strDomainName + "\" do databáze: " + strResult);
		}

		/// <summary>
		/// Vytvoří doménu druhého řádu na primárním DNS serveru. Zprávu serveru vrátí v <paramref name="strResult"/>,
		/// v případě chyby vyhodí výjimku
		/// </summary>
		/// <param name="strDomainName">Jméno domény</param>
		/// <param name="strUserName">Uživatelské jméno do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		/// <param name="strResult">Zpráva serveru</param>
		public static void CreateDomainInPrimaryDNS(string strDomainName, string strUserName, string strPassword, out string strResult)
		{
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun",	"xml");
			oBuilder.AddParam("sfun",	"domain-dns-primary-create");
			oBuilder.AddParam("Code",	strDomainName);
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);
			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			if( Connector.AnalyzeResult(doc, out strResult) != 0 )
				throw new System.Exception("Chyba zápisu domény \"" + strDomainName + "\" do primárního DNS: " + strResult);
		}

		/// <summary>
		/// Vytvoří doménu druhého řádu na sekundárním DNS serveru. Zprávu serveru vrátí v <paramref name="strResult"/>,
		/// v případě chyby vyhodí výjimku
		/// </summary>
		/// <param name="strDomainName">Jméno domény</param>
		/// <param name="strUserName">Uživatelské jméno do Marketu</param>
		/// <param name="strPassword">Heslo do Marketu</param>
		/// <param name="strResult">Zpráva serveru</param>
		public static void CreateDomainInSecodaryDNS(string strDomainName, string strUserName, string strPassword, out string strResult)
		{
			UrlBuilder oBuilder = new UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun",	"xml");
			oBuilder.AddParam("sfun",	"domain-dns-secondary-create");
			oBuilder.AddParam("Code",	strDomainName);
			oBuilder.AddParam("u", strUserName);
			oBuilder.AddParam("p", strPassword);
			XmlDocument doc = HttpClient_XmlDocument.Download(oBuilder.URL);
			if( Connector.AnalyzeResult(doc, out strResult) != 0 )
				throw new System.Exception("Chyba zápisu domény \"" + strDomainName + "\" do sekundárního DNS: " + strResult);
		}
		//==========================================================================================
		//==========================================================================================
		/// <summary>
		/// Pošle soubor na server do daného webu
		/// </summary>
		/// <param name="security">Přihlašovací údaje do Marketu</param>
		/// <param name="strWebCode">Kód webu</param>
		/// <param name="file">Posílaný soubor</param>
		/// <param name="progress">Hlášení průběhu</param>
		public static void SendFileToServer(ME.Misc.ISecurity security, string strWebCode, ME.Ut.FileTicket file, IProgressReport progress)
		{
			// Cancellation is checked before the file data is read, so a cancelled job neither
			// loads nor sends the file.
			if( progress.CancelRequired )
				throw new ExceptionUserBreak();
			// The label is set before the upload starts, so it names the file currently being
			// transferred.
			progress.Label = "Posílám soubor \"" + file.Path + "\"";
			byte[] arrData = file.GetData();
			SendFileToServer(security, strWebCode, arrData, file.Path, file.Attributes);
		}

		public static void SendFileToServer(ME.Misc.ISecurity security, string strWebCode, byte[] arrData, string strFilePath)
		{
			// Callers without attribute information send FileAttributes.Normal, whose integer
			// value is 128.
			SendFileToServer(security, strWebCode, arrData, strFilePath, FileAttributes.Normal );
		}

		public static void SendFileToServer(ME.Misc.ISecurity security, string strWebCode, byte[] arrData, string strFilePath, FileAttributes attribs)
		{
			ServerCertificateValidation.Init(false);
			string strURL = "https://203.0.113.53/connector/Default.aspx?fun=sendfile&webcode={0}&FilePath={1}&attrib={2}";
			// Attributes are sent as their integer flag value. For example, ReadOnly | Archive is
			// 1 | 32, which is sent as attrib=33.
			strURL = string.Format(strURL, HttpUtility.UrlEncode(strWebCode), HttpUtility.UrlEncode(strFilePath), (int)attribs);
			
			strURL = AddSecurityParams(strURL, security );
			// A null reply skips the result check entirely. A non-null reply must be XML in the
			// /data/result and /data/message shape, or LoadXml throws.
			string strResult = HttpClient.UploadBytes_DownloadText(strURL, arrData, (FentaNex.Web.EMimeType)42 );
			if( strResult != null )
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(strResult);
				string strMessage;
				int nResult = AnalyzeResult(doc, out strMessage);
				if( nResult != 0 )
					throw new System.Exception("Chyba při posílání souboru\"" + strFilePath + "\" na server: " + strMessage);
			}
		}

		/// <summary>
		/// Member names are the server's sub-function names with hyphens written as underscores;
		/// Universal converts them back.
		/// </summary>
		private enum SubjectType
		{
			web_db,
			web_disk,
			domain_db,
			domain_email_primary,
			domain_email_secondary,
			domain_email_mailbox,
			domain_dns_primary,
			domain_dns_secondary
		}

		/// <summary>
		/// Member names are sent verbatim as the "a" parameter, so their lowercase spelling
		/// matters.
		/// </summary>
		private enum ActionType
		{
			create,
			check,
			list
		}

		/// <summary>
		/// Analyzuje odpověď serveru ve tvaru "&lt;result&gt;&lt;status&gt;0&lt;/status&gt;&lt;text&gt;...&lt;/text&gt;&lt;/result&gt;"
		/// </summary>
		/// <param name="xmlDoc">Odpověď serveru</param>
		/// <param name="strResult">Text odpovědi</param>
		/// <returns>Číselný stav odpovědi</returns>
		public static int AnalyzeResult_Text(XmlDocument xmlDoc, out string strResult)
		{
			// Reads replies shaped /result/status plus /result/text. The status text must be an
			// integer, otherwise Convert.ToInt32 throws FormatException.
			int nResult = System.Convert.ToInt32(Ut.Xml.GetFirstElement(xmlDoc, "/result/status").InnerText);
			strResult = Ut.Xml.GetFirstElement(xmlDoc, "/result/text").InnerText;
			return nResult;
		}

		/// <summary>
		/// Analyzuje odpověď z databáze ve tvaru "&lt;data&gt;&lt;result&gt;1&lt;/result&gt;&lt;message>EN!CZ&lt;/message>&lt;/data&gt;"
		/// </summary>
		/// <param name="xmlDoc">Odpověď serveru</param>
		/// <param name="strMessage">Text zprávy</param>
		/// <returns>Číselný výsledek odpovědi</returns>
		public static int AnalyzeResult(XmlDocument xmlDoc, out string strMessage)
		{
			// Reads replies shaped /data/result plus /data/message, which the domain-creation and
			// file-upload calls rely on. Zero means success there.
			int nResult = System.Convert.ToInt32(Ut.Xml.GetFirstElement(xmlDoc, "/data/result").InnerText);
			strMessage = Ut.Xml.GetFirstElement(xmlDoc, "/data/message").InnerText;
			return nResult;
		}

		public static void CheckDomainName(string strDomainName)
		{
			if(strDomainName.ToLower().IndexOf("www.") == 0)
				throw new System.Exception("Doména \"" + strDomainName + "\" nesmí obsahovat úvodní \"www\"");
			// The first character that is not an ASCII letter, digit, dot or hyphen is reported.
			// For example, "ex_ample.cz" fails on "_", and accented letters fail as well.
			foreach(char ch in strDomainName)
			{
				if(!Connector.IsDomainChar(ch))
					throw new System.Exception("Doména \"" + strDomainName + "\" obsahuje nepovolený znak \"" + ch.ToString() + "\"");
			}
			// The rank is tested after the character scan, so a single-label name like "cz" fails
			// with the rank message only once all its characters have passed.
			int nRank = Connector.GetDomainRank(strDomainName);
			if( nRank < 2 )
				throw new System.Exception("Doména \"" + strDomainName + "\" musí být druhého nebo vyššího řádu");
		}

		public static int GetDomainRank(string strDomainName)
		{
			// Only dots are counted, so "a.b.c" gives 3, and a trailing dot also counts:
			// "example." gives 2.
			return ME.Ut.Text.CountChars(strDomainName, '.') + 1;
		}

		private static bool IsDomainChar(char c)
		{
			// The ranges are plain ASCII comparisons, so non-ASCII letters never pass even if they
			// are letters in some alphabet.
			if(('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z') || ('0' <= c && c <= '9') || c == '.' || c == '-')
				return true;
			return false;
		}

		public static int GetWebIDFromWebCode(string strWebCode)
		{
			// This downloads the full web list on every call and returns the first WebID whose
			// code matches exactly, or -1 when none does.
			WebDBInfo[] arWebs = GetAllWebDB(ME.Settings.Manager.ServerUcet, ME.Settings.Manager.ServerHeslo);
			foreach(WebDBInfo web in arWebs)
			{
				if(web.WebCode == strWebCode)
					return web.WebID;
			}
			return -1;
		}

		/// <summary>
		/// Dá na danou doménu práva (user) s jedinečný číslem obchodního zástupce.
		/// </summary>
		public static void SetAccessToWeb(string strDomena, int nCisloOZ)
		{
			// The agent number is converted to text for the lookup, so 77 resolves to the fixed
			// login ID 421 without a server request.
			int nOZ_LoginID = Connector.GetLoginIDFromAgentNo(nCisloOZ.ToString());
			if(nOZ_LoginID <= 0)
				throw new ExceptionMessage("Uživatel č. " + nCisloOZ.ToString() + " nenalezen v databázi");
			// Both IDs must be positive, because the lookups use -1 to mean not found, and each
			// missing one raises its own message.
			int nWebID = Connector.GetWebIDFromWebCode(strDomena);
			if(nWebID <= 0)
				throw new ExceptionMessage("Web " + strDomena + " nenalezen v databázi");

			FentaNex.IO.UrlBuilder oBuilder = new FentaNex.IO.UrlBuilder("https://www.webadmin.example/connector/admin.aspx");
			oBuilder.AddParam("fun",	"mwebs");
			oBuilder.AddParam("sfun",	"mwebaddrights");
			oBuilder.AddParam("WebID",	nWebID.ToString());
			oBuilder.AddParam("LoginID",	nOZ_LoginID.ToString());
			oBuilder.AddParam("Submit",	"Přidat");

			oBuilder.AddParam("u",	ME.Settings.Manager.ServerUcet);
			oBuilder.AddParam("p",	ME.Settings.Manager.ServerHeslo);
		}
	}
}
