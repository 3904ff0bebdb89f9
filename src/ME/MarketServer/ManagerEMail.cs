// src/MarketServer/ManagerEMail.cs
namespace ME.MarketServer {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml;
    using FentaNex.Collections.Generic;
    using FentaNex.IO;
    using FentaNex.Net;
    using FentaNex.Sys;
    /// <summary>
    /// Manages mail accounts on a remote hosting admin connector by building query URLs,
    /// downloading the XML or byte reply, and turning it into exceptions, flags or MailBox objects.
    /// Each request carries the account name and password held in the two read-only properties.
    /// These come either from the caller or from Settings.Manager, and every call reuses them.
    /// Calls that change state (mailbox creation, secondary-domain creation) check the connector's
    /// result through Connector.AnalyzeResult_Text and throw on any non-zero code. The
    /// secondary-server check calls a separate endpoint without credentials, and
    /// CreateDomainOnSecondaryMailServer calls that check first so a domain is only created when
    /// absent.
    /// </summary>
    public class ManagerEMail {
        string UserName { get; }
        string Password { get; }
        public ManagerEMail(string strUserName, string strPassword) {
            UserName = strUserName;
            Password = strPassword;
        }
        /// <summary>
        /// Reads the credentials once at construction, so later changes to Settings.Manager do not
        /// reach an existing instance.
        /// </summary>
        public ManagerEMail() {
            UserName = Settings.Manager.ServerUcet;
            Password = Settings.Manager.ServerHeslo;
        }
        /// <summary>
        /// Sends the create action for one mailbox with its password and size limit in KB. A
        /// non-zero result code from Connector.AnalyzeResult_Text becomes an Exception whose
        /// message includes the address and the connector's text. A zero code returns with nothing
        /// else checked.
        /// </summary>
        public void CreateMailBox(string strMailAddress, string strMailBoxPassword, int nLimitKB) {
            var url = new UrlBuilder("https://www.portal.example/connector/admin.aspx");
            url.AddParam("fun", "xml");
            url.AddParam("sfun", "domain-email-mailbox");
            url.AddParam("a", "create");
            url.AddParam("Password", strMailBoxPassword);
            url.AddParam("Limit", nLimitKB.ToString());
            url.AddParam("code", strMailAddress);
            url.AddParam("u", UserName);
            url.AddParam("p", Password);
            XmlDocument xmlDocument = HttpClient_XmlDocument.Download(url.URL);
            if (Connector.AnalyzeResult_Text(xmlDocument, out string strResult) != 0) {
                throw new Exception("Chyba vytváření e-mailové schránky \"" + strMailAddress + "\": " + strResult);
            }
        }
        /// <summary>
        /// Lists the logins for one web code by joining two parts of the same reply: mailbox
        /// elements supply the size limit, and login elements supply the returned items.
        /// Convert.ToInt32 on a missing attribute receives the empty string GetAttribute returns
        /// and throws FormatException, so every mailbox element must carry limit, Size and Status.
        /// </summary>
        public ME.MarketServer.Data.MailBox[] GetMailsForWeb(string strWebCode) {
            var url = new UrlBuilder("https://www.portal.example/connector/admin.aspx");
            url.AddParam("fun", "xml");
            url.AddParam("sfun", "domain-email-mailbox");
            url.AddParam("code", strWebCode);
            url.AddParam("u", UserName);
            url.AddParam("p", Password);
            XmlDocument xmlDocument = HttpClient_XmlDocument.Download(url.URL);
            SafeDictionary<string, ME.MarketServer.Data.MailBox> dictMailBoxes = new SafeDictionary<string, ME.MarketServer.Data.MailBox>();
            foreach (XmlElement item in Ut.Xml.SelectNodes(xmlDocument, "/result/mailbox")) {
                ME.MarketServer.Data.MailBox mailBox = new ME.MarketServer.Data.MailBox {
                    strName = item.GetAttribute("name"),
                    strHost = item.GetAttribute("host"),
                    nLimitKB = Convert.ToInt32(item.GetAttribute("limit")),
                    strPostOffice = item.GetAttribute("Postoffice"),
                    nSize = Convert.ToInt32(item.GetAttribute("Size")),
                    nStatus = Convert.ToInt32(item.GetAttribute("Status"))
                };
                mailBox.strFullName = mailBox.strName + "@" + mailBox.strPostOffice;
                dictMailBoxes.Add(mailBox.FullName, mailBox);
            }
            List<ME.MarketServer.Data.MailBox> list = new List<ME.MarketServer.Data.MailBox>();
            // Only login elements become results, so a mailbox without a login element is not
            // returned. The Heslo, Host and FullName properties write into the same fields as the
            // mailbox pass.
            foreach (XmlElement loginElement in Ut.Xml.SelectNodes(xmlDocument, "/result/login")) {
                ME.MarketServer.Data.MailBox login = new ME.MarketServer.Data.MailBox {
                    FullName = loginElement.GetAttribute("username"),
                    Host = loginElement.GetAttribute("Account"),
                    Heslo = loginElement.GetAttribute("Password")
                };
                ME.MarketServer.Data.MailBox mailBox = dictMailBoxes[login.FullName];
                // When the lookup by username gives null, LimitKB is set to -1 so callers can tell
                // "no matching mailbox" apart from a real limit.
                if (mailBox != null) {
                    login.LimitKB = mailBox.nLimitKB;
                } else {
                    login.LimitKB = -1;
                }
                list.Add(login);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Does nothing when the domain is already reported as present. Otherwise it issues the
        /// create action and throws on a non-zero result code.
        /// </summary>
        public void CreateDomainOnSecondaryMailServer(string strDomain) {
            if (!IsDomainOnSecondaryMailServer(strDomain)) {
                var url = new UrlBuilder("https://www.portal.example/connector/admin.aspx");
                url.AddParam("fun", "xml");
                url.AddParam("sfun", "domain-email-secondary");
                url.AddParam("a", "create");
                url.AddParam("code", strDomain);
                url.AddParam("u", UserName);
                url.AddParam("p", Password);
                XmlDocument xmlDocument = HttpClient_XmlDocument.Download(url.URL);
                if (Connector.AnalyzeResult_Text(xmlDocument, out string strResult) != 0) {
                    throw new Exception("Chyba vytváření domény na secondary mail serveru: \"" + strDomain + "\": " + strResult);
                }
                Debug.WriteLine("Vytvořena doména na secondary mail serveru: " + strDomain);
            }
        }
        /// <summary>
        /// Returns false only when the reply has no /result/domain element. A domain element is
        /// accepted only when its account name, its domain name (compared case-insensitively with
        /// the argument) and its redirection hosts all equal fixed expected values. Any mismatch
        /// throws ExceptionMessage carrying the whole reply XML instead of returning false.
        /// </summary>
        public bool IsDomainOnSecondaryMailServer(string strDomain) {
            var url = new UrlBuilder("http://mail2.portal.example/backupsmtp.aspx");
            url.AddParam("a", "checkforwardsmtp");
            url.AddParam("DomainName", strDomain);
            XmlDocument xmlDocument = HttpClient_XmlDocument.Download(url.URL);
            XmlElement elemDomain = Ut.Xml.GetFirstElement(xmlDocument, "/result/domain");
            if (elemDomain == null) {
                return false;
            }
            string strAccountName = elemDomain.GetAttribute("AccountName");
            string strDomainName = elemDomain.GetAttribute("DomainName");
            string strRedirectionHosts = elemDomain.GetAttribute("DomainRedirectionHosts");
            if ((strAccountName != "portal.example" || !Ut.Text.EqualNoCase(strDomainName, strDomain)) || strRedirectionHosts != "mail1.portal.example") {
                throw new ExceptionMessage("Nepodařilo se dekédovat odpověď secondary mail serveru: " + xmlDocument.OuterXml);
            }
            return true;
        }
        /// <summary>
        /// Uses the export action and returns the raw downloaded bytes. Unlike the other calls it
        /// does not run Connector.AnalyzeResult_Text, so an error reply comes back as ordinary
        /// bytes.
        /// </summary>
        public byte[] GetIaf(string strMailbox) {
            var url = new UrlBuilder("https://www.portal.example/connector/admin.aspx");
            url.AddParam("fun", "xml");
            url.AddParam("sfun", "domain-email-mailbox");
            url.AddParam("code", strMailbox);
            url.AddParam("a", "export");
            url.AddParam("u", UserName);
            url.AddParam("p", Password);
            return HttpClient.DownloadBytes(url.URL);
        }
    }
}
// src/MarketServer/Impl/MyAcceptCertificatePolicy.cs
namespace ME.MarketServer.Impl {
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    /// <summary>
    /// Certificate policy for the ICertificatePolicy hook of System.Net. It accepts a server
    /// certificate only when the reported problem code is zero and rejects every other code.
    /// </summary>
    public class MyAcceptCertificatePolicy : ICertificatePolicy {
        public virtual bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem) {
            // The int is reinterpreted through uint so that negative problem codes line up with
            // the unsigned enum values. A code missing from the enum still falls to default and is
            // rejected.
            switch ((ECertificateProblem)(uint)certificateProblem) {
                case ECertificateProblem.CertNone:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Only CertNone is tested in the switch; the other members give names to the codes and do
        /// not change the outcome.
        /// </summary>
        private enum ECertificateProblem : uint {
            CertNone = 0u,
            CertEXPIRED = 2148204801u,
            CertVALIDITYPERIODNESTING = 2148204802u,
            CertROLE = 2148204803u,
            CertPATHLENCONST = 2148204804u,
            CertCRITICAL = 2148204805u,
            CertPURPOSE = 2148204806u,
            CertISSUERCHAINING = 2148204807u,
            CertMALFORMED = 2148204808u,
            CertUNTRUSTEDROOT = 2148204809u,
            CertCHAINING = 2148204810u,
            CertREVOKED = 2148204812u,
            CertUNTRUSTEDTESTROOT = 2148204813u,
            CertREVOCATION_FAILURE = 2148204814u,
            CertCN_NO_MATCH = 2148204815u,
            CertWRONG_USAGE = 2148204816u,
            CertUNTRUSTEDCA = 2148204818u
        }
    }
}
// src/MarketServer/Data/DomainDBInfo.cs
namespace ME.MarketServer.Data {
    using System;
    using System.Xml;
    /// <summary>
    /// Holds a domain's numeric ID and name read from the DomainID and Domain attributes of one XML
    /// element. Convert.ToInt32 throws FormatException when DomainID is missing or not numeric.
    /// </summary>
    public class DomainDBInfo {
        public int DomainID = 0;
        public string Domain = null;
        public DomainDBInfo(XmlElement elem) {
            DomainID = Convert.ToInt32(elem.GetAttribute("DomainID"));
            Domain = elem.GetAttribute("Domain");
        }
    }
}
// src/MarketServer/Data/MailBox.cs
namespace ME.MarketServer.Data {
    using System.Diagnostics;
    using FentaNex.Sys;
    /// <summary>
    /// Describes one mail account as a connector reply reports it. It is filled either through the
    /// public fields (mailbox data in ManagerEMail.GetMailsForWeb) or through the properties (login
    /// data). FullName, Host, Heslo and LimitKB read and write the fields strFullName, strHost,
    /// strPassword and nLimitKB, so a value written one way is seen the other way. ID has its own
    /// storage. The debugger display uses DebugggerText.
    /// </summary>
    [DebuggerDisplay("{DebugggerText}")]
    public class MailBox {
        private int nID;
        public int ID {
            get {
                return nID;
            }
            set {
                nID = value;
            }
        }
        public string FullName {
            get {
                return strFullName;
            }
            set {
                strFullName = value;
            }
        }
        public string Host {
            get {
                return strHost;
            }
            set {
                strHost = value;
            }
        }
        public string Heslo {
            get {
                return strPassword;
            }
            set {
                strPassword = value;
            }
        }
        public int LimitKB {
            get {
                return nLimitKB;
            }
            set {
                nLimitKB = value;
            }
        }
        /// <summary>
        /// Shows FullName in the debugger when it has non-whitespace text and otherwise falls back
        /// to ToString, so unnamed objects still display.
        /// </summary>
        public string DebugggerText => FullName.IsNotEmptyTrim() ? FullName : ToString();
        public string strName = null;
        public string strFullName = null;
        public string strPassword = null;
        public string strHost = null;
        /// <summary>
        /// A value of -1 here means ManagerEMail.GetMailsForWeb found no mailbox matching the
        /// login.
        /// </summary>
        public int nLimitKB = 0;
        public string strPostOffice = null;
        public int nSize = 0;
        public int nStatus = 0;
    }
}
// src/MarketServer/Data/ServerLogin.cs
namespace ME.MarketServer.Data {
    /// <summary>
    /// Plain holder for one server login's ID, agent number, credentials, name, e-mail fields, and
    /// creation and last-access values, with both of the last two kept as strings.
    /// </summary>
    public class ServerLogin {
        public int nLoginID = 0;
        public string strAgentNo = null;
        public string strUserName = null;
        public string strPassword = null;
        public string strFullName = null;
        public string strEmail = null;
        public string strCodeEmail = null;
        public string strCreated = null;
        public string strLastAccess = null;
    }
}
// src/MarketServer/Data/WebDBInfo.cs
namespace ME.MarketServer.Data {
    using System;
    using System.Xml;
    /// <summary>
    /// Holds one web's IDs, name, code and owner, either left at defaults by the empty constructor
    /// or read from an XML element's attributes. The numeric attributes go through Convert.ToInt32,
    /// which throws FormatException when they are missing, and the name is read from the lowercase
    /// "name" attribute.
    /// </summary>
    public class WebDBInfo {
        public int WebID = 0;
        public int SubjectID = 0;
        public string Name = null;
        public string WebCode = null;
        public string Owner = null;
        public WebDBInfo() {
        }
        public WebDBInfo(XmlElement elem) {
            WebID = Convert.ToInt32(elem.GetAttribute("WebID"));
            SubjectID = Convert.ToInt32(elem.GetAttribute("SubjectID"));
            Name = elem.GetAttribute("name");
            WebCode = elem.GetAttribute("WebCode");
            Owner = elem.GetAttribute("Owner");
        }
    }
}
// src/MarketServer/Data/WebDiskInfo.cs
namespace ME.MarketServer.Data {
    using System;
    using System.Xml;
    /// <summary>
    /// Holds a web's code and its file and directory counts, read from the code, nfiles and ndirs
    /// attributes. Missing count attributes make Convert.ToInt32 throw FormatException.
    /// </summary>
    public class WebDiskInfo {
        public string WebCode = null;
        public int Files = 0;
        public int Directories = 0;
        public WebDiskInfo() {
        }
        public WebDiskInfo(XmlElement elem) {
            WebCode = elem.GetAttribute("code");
            Files = Convert.ToInt32(elem.GetAttribute("nfiles"));
            Directories = Convert.ToInt32(elem.GetAttribute("ndirs"));
        }
    }
}
// src/MarketServer/Internet/DNS.cs
namespace ME.Internet {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Net;
    using ME.DNS;
    using FentaNex.IO;
    /// <summary>
    /// Runs DNS lookups through ME.DNS and checks domains with them, all as static methods. Query
    /// is the single point that sends a request, logs every section of the reply to Debug and
    /// returns null on no answer or on any exception. The address, mail-server and
    /// primary-name-server helpers build on Query and on each other: SOA lookups give the primary
    /// server name, address lookups turn that name into an IP, and GetANAMEfromPrimaryDNS repeats
    /// the address query there. The test methods report findings either to Debug output or into a
    /// caller-supplied list of text lines.
    /// </summary>
    public class DNS {
        /// <summary>
        /// Default server used by every overload that takes no IPAddress argument.
        /// </summary>
        private static IPAddress IpDnsServer { get; } = IPAddress.Parse("192.168.20.20");
        public DNS() {
        }
        /// <summary>
        /// Only domains for which Path.GetDomainRad returns 2 are checked. The others are skipped
        /// silently. An exception for one domain is logged and shown through Ut.Message.Error, and
        /// the loop moves on. The collected report is printed at the end between two separator
        /// lines.
        /// </summary>
        public static void RunDNSTest(string[] arrDomains) {
            ArrayList arrReport = new ArrayList();
            foreach (string strDomain in arrDomains) {
                try {
                    if (Path.GetDomainRad(strDomain) != 2) {
                        continue;
                    }
                    ArrayList arrProblems = new ArrayList();
                    CheckDNS(strDomain, arrProblems);
                    if (arrProblems.Count == 0) {
                        arrReport.Add("OK " + strDomain);
                        Debug.WriteLine("OK " + strDomain);
                    }
                    foreach (string item in arrProblems) {
                        Debug.WriteLine(item);
                        arrReport.Add(item);
                    }
                    arrProblems.Clear();
                } catch (Exception ex) {
                    Debug.WriteLine(ex);
                    Ut.Message.Error(ex);
                }
            }
            Debug.WriteLine("*******************************************************************************");
            foreach (string strLine in arrReport) {
                Debug.WriteLine(strLine);
            }
            Debug.WriteLine("*******************************************************************************");
        }
        /// <summary>
        /// Looks for the SOA record first in the authority section and then among answers of type
        /// SOA. It returns null when neither section has one.
        /// </summary>
        public static string GetPrimaryNameServer(Response response) {
            foreach (ME.DNS.ResourceRecord.NameServer nameServer in response.NameServers) {
                if (nameServer.Record is ME.DNS.Record.SOA soa) {
                    return soa.PrimaryNameServer;
                }
            }
            foreach (ME.DNS.ResourceRecord.Answer answer in response.Answers) {
                if (answer.Type == EDnsType.SOA && answer.Record is ME.DNS.Record.SOA soaAnswer) {
                    return soaAnswer.PrimaryNameServer;
                }
            }
            return null;
        }
        public static string[] GetANAMEfromPrimaryDNS(string strDomain) {
            return GetANAMEfromPrimaryDNS(IpDnsServer, strDomain);
        }
        public static string GetPrimaryNameServer(string strDomain) {
            Response response = Query(IpDnsServer, strDomain, EDnsType.SOA);
            if (response == null) {
                return null;
            }
            return GetPrimaryNameServer(response);
        }
        /// <summary>
        /// Resolves the domain's primary name server to an address in three steps: an SOA lookup
        /// gives the server name, an address lookup of that name runs through the default server,
        /// and the first returned address is parsed. Any empty step yields null.
        /// </summary>
        public static IPAddress GetPrimaryNameServerIP(string strDomain) {
            Response response = Query(IpDnsServer, strDomain, EDnsType.SOA);
            if (response == null) {
                return null;
            }
            string primaryNameServer = GetPrimaryNameServer(response);
            if (primaryNameServer == null) {
                return null;
            }
            string[] arrAddresses = GetANAME(primaryNameServer);
            if (arrAddresses.Length == 0) {
                return null;
            }
            return IPAddress.Parse(arrAddresses[0]);
        }
        /// <summary>
        /// Returns empty array when the first query fails, all answer records as text when the
        /// reply is authoritative, and otherwise re-queries the primary server found through the
        /// default server. Returning null when that primary equals ipDNS ends the recursion. For
        /// example, a non-authoritative reply from the default server leads to a query at the
        /// primary P. If P also answers non-authoritatively, the lookup finds P again, which now
        /// equals ipDNS, so the result is null.
        /// </summary>
        public static string[] GetANAMEfromPrimaryDNS(IPAddress ipDNS, string strDomain) {
            Response response = Query(ipDNS, strDomain, EDnsType.ANAME);
            if (response == null) {
                return new string[0];
            }
            if (response.AuthoritativeAnswer) {
                string[] arrAnswers = new string[response.Answers.Length];
                for (int i = 0; i < response.Answers.Length; i++) {
                    arrAnswers[i] = response.Answers[i].Record.ToString();
                }
                return arrAnswers;
            }
            string primaryNameServer = GetPrimaryNameServer(strDomain);
            if (primaryNameServer == null) {
                return null;
            }
            string[] arrAddresses = GetANAME(primaryNameServer);
            if (arrAddresses.Length == 0) {
                return null;
            }
            IPAddress ipPrimaryDns = IPAddress.Parse(arrAddresses[0]);
            if (ipPrimaryDns.Equals(ipDNS)) {
                return null;
            }
            return GetANAMEfromPrimaryDNS(ipPrimaryDns, strDomain);
        }
        public static string[] GetANAME(string strDomain) {
            return GetANAME(IpDnsServer, strDomain);
        }
        /// <summary>
        /// Answers whose Record is null are skipped, and the rest are returned as their ToString
        /// text. A failed query gives an empty array, not null.
        /// </summary>
        public static string[] GetANAME(IPAddress ipDns, string strDomain) {
            Response response = Query(ipDns, strDomain, EDnsType.ANAME);
            if (response != null) {
                ArrayList arrAddresses = new ArrayList();
                for (int i = 0; i < response.Answers.Length; i++) {
                    if (response.Answers[i].Record != null) {
                        arrAddresses.Add(response.Answers[i].Record.ToString());
                    }
                }
                return arrAddresses.ToArray(typeof(string)) as string[];
            }
            return new string[0];
        }
        public static string[] GetMailServers_(string strDomain) {
            Response response = Query(IpDnsServer, strDomain, EDnsType.MX);
            if (response != null) {
                string[] arrMailServers = new string[response.Answers.Length];
                for (int i = 0; i < response.Answers.Length; i++) {
                    arrMailServers[i] = (response.Answers[i].Record as ME.DNS.Record.MX).DomainName;
                }
                return arrMailServers;
            }
            return new string[0];
        }
        /// <summary>
        /// The address is OK only when there is exactly one address answer equal to a fixed
        /// literal. Mail is OK only when there are exactly two MX answers naming two fixed hosts in
        /// either order. The verdict goes to Debug output only.
        /// </summary>
        public static void TestDomainInDNS(string strDomain) {
            Response response = Query(IpDnsServer, strDomain, EDnsType.ANAME);
            bool bAddressOk = response != null && response.Answers.Length == 1 && response.Answers[0].Record.ToString() == "203.0.113.51";
            response = Query(IpDnsServer, strDomain, EDnsType.MX);
            bool bMailOk = response != null && response.Answers.Length == 2 && (((response.Answers[0].Record as ME.DNS.Record.MX).DomainName == "mail1.portal.example" && (response.Answers[1].Record as ME.DNS.Record.MX).DomainName == "mail2.portal.example") || ((response.Answers[1].Record as ME.DNS.Record.MX).DomainName == "mail1.portal.example" && (response.Answers[0].Record as ME.DNS.Record.MX).DomainName == "mail2.portal.example"));
            if (bAddressOk && bMailOk) {
                Debug.WriteLine("Doména " + strDomain + " je OK v DNS");
            } else {
                Debug.WriteLine("Doména " + strDomain + " má problémy ************************* ");
            }
        }
        /// <summary>
        /// An empty name-server list adds one ERROR line and stops. Otherwise the default server's
        /// records are gathered once, plus one AllRecords per name server at the IP that
        /// ME.DNS.Manager.GetIP returns for it, and Analyze compares them.
        /// </summary>
        public static void CheckDNS(string strDomain, ArrayList arrProblems) {
            string[] nameServers = ME.DNS.Manager.GetNameServers(strDomain);
            if (nameServers.Length == 0) {
                arrProblems.Add("ERROR " + strDomain + " : Doména nenalezena v DNS");
                return;
            }
            AllRecords recMarket = new AllRecords(IpDnsServer, strDomain);
            ArrayList arrNSRecords = new ArrayList();
            foreach (string strNameServer in nameServers) {
                IPAddress ip = ME.DNS.Manager.GetIP(strNameServer);
                arrNSRecords.Add(new AllRecords(ip, strDomain));
            }
            Analyze(recMarket, arrNSRecords.ToArray(typeof(AllRecords)) as AllRecords[], arrProblems);
        }
        /// <summary>
        /// Each request has one question of class IN. Exceptions are caught and only their message
        /// is logged, so callers see null for both "no answer" and "lookup failed".
        /// </summary>
        public static Response Query(IPAddress dnsServer, string domain, EDnsType type) {
            try {
                Request request = new Request();
                request.AddQuestion(new Question(domain, type, EDnsClass.IN));
                Response response = Resolver.Lookup(request, dnsServer);
                if (response == null) {
                    Debug.WriteLine("No answer");
                    return response;
                }
                Debug.WriteLine("--------------------------------------------------------------");
                if (response.AuthoritativeAnswer) {
                    Debug.WriteLine("authoritative answer");
                } else {
                    Debug.WriteLine("Non-authoritative answer");
                }
                foreach (ME.DNS.ResourceRecord.Answer answer in response.Answers) {
                    if (answer.Record != null) {
                        string strAnswer = $"{answer.Type} ({answer.Domain}) : {answer.Record}";
                        Debug.WriteLine(strAnswer);
                    }
                }
                foreach (ME.DNS.ResourceRecord.NameServer nameServer in response.NameServers) {
                    if (nameServer.Record != null) {
                        string strNameServer = $"{nameServer.Type} ({nameServer.Domain}) : {nameServer.Record}";
                        Debug.WriteLine(strNameServer);
                    }
                }
                foreach (ME.DNS.ResourceRecord.AdditionalRecord additionalRecord in response.AdditionalRecords) {
                    if (additionalRecord.Record != null) {
                        string strAdditional = $"{additionalRecord.Type} ({additionalRecord.Domain}) : {additionalRecord.Record}";
                        Debug.WriteLine(strAdditional);
                    }
                }
                return response;
            } catch (Exception ex) {
                Debug.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Comparisons run only with more than one name server. The default server's records are
        /// compared against the first name server, and then every name server, the first included,
        /// is compared against that first one, with findings appended to arrProblems.
        /// </summary>
        private static void Analyze(AllRecords recMarket, AllRecords[] arrNSRec, ArrayList arrProblems) {
            if (arrNSRec.Length > 1) {
                recMarket.CompareTest(arrNSRec[0], arrProblems);
                foreach (AllRecords allRecords in arrNSRec) {
                    allRecords.CompareTest(arrNSRec[0], arrProblems);
                }
            }
        }
    }
}
// src/MarketServer/Internet/WebImage.cs
namespace ME.Internet {
    /// <summary>
    /// Plain holder for one image found on a web page: its source, absolute path, alt and title
    /// text, and flags for whether it has been downloaded and analyzed.
    /// </summary>
    public class WebImage  {
        public string strImgSrc = null;
        public string strAbsolutePath = null;
        public string strAlt = null;
        public string strTitle = null;
        public bool bDownloaded = false;
        public bool bAnalyzed = false;
    }
}
