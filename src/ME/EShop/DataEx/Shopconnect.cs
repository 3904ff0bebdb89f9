/*
 * Client-side bridge to a shop server's shopconnect.aspx endpoint. It turns typed data objects
 * into a semicolon-separated UTF-8 text table, posts them as form-encoded requests with a function
 * name, credentials and version parameters, and parses the server's replies back into objects
 * through an IDataManager. All instance request helpers funnel into one static sender that fills
 * in the default protocol parameters, so the overloads only choose which keys go into the
 * dictionary. Large uploads are split into 1,000,000-byte chunks under a transport ID before the
 * final request that refers to it. Static members check the server's latest client version,
 * download an installer and end the running process.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.Http;
using FentaNex.Web;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using Alvivel.Interfaces.Cms;
using FentaNex.Cms.Api;
using FentaNex.Drawing;
using Path = FentaNex.IO.Path;
using File = FentaNex.IO.File;
#pragma warning disable CS0219 // The variable 'blnImageDataStored' is assigned but its value is never used
#pragma warning disable CS0168 // The variable 'ex' is declared but never used
#pragma warning disable CS0436 // Type conflicts with the imported type
#pragma warning disable CS0219 // Promìnná je pøiøazena, ale její hodnota nikdy není pouita

namespace ME.EShop.DataEx
{
#pragma warning disable CS0108
	/// <summary>
	/// Pøedstavuje spojení pro zasílání dotazù na server. Na jedné instanci této tøídy se mìní aktuální objekt, který aplikace zpracovává.
	/// Zaøizuje spojení mezi svojí a shopconnect stránkou na serveru. Tvoøí pomyslný most mezi svojí a shopconnectem.
	/// </summary>
	public class Shopconnect: IDisposable
	{
		#region JsemKlientIdentifier
		public const string JsemKlientIdentifier = "Ano, jsem Klient.";
		#endregion
		#region BinaryToArray
		#region BinaryToArray - ñ DataManager
		/// <summary>
		/// Parses the text table lazily. The first line of the UTF-8 text is the header row of
		/// member names, and each later line becomes one object whose values are matched to headers
		/// by position. Null or empty input yields nothing. Because this is an iterator, nothing is
		/// parsed and no error is thrown until the result is enumerated.
		/// </summary>
		public static IEnumerable<T> BinaryToArrayEx<T>(Byte[] arrBinary, IDataManager dataSource) where T : BaseDataObjectEx<T>
		{
			if (arrBinary == null || arrBinary.Length == 0)
				yield break;
			String strResponseData = Encoding.UTF8.GetString(arrBinary);
			String[] arrHeaders = null;
			IEnumerable<String> arrLinesEnum = strResponseData.SplitToLines();
			foreach (String strLine in arrLinesEnum)
			{
				if (arrHeaders == null)
					arrHeaders = strLine.Split(Separators);
				else
				{
					String[] arrValues = strLine.Split(Separators);
					if (arrValues.Length != arrHeaders.Length)
					{
						// A row may carry one extra field only if that field is empty. For
						// example, headers 'A;B' give 2 names, and the row '1;2;' splits into 3
						// fields with an empty last one, so it is accepted. A blank line is
						// skipped only when its field count differs from the header's. Any other
						// mismatch throws.
						if (arrValues.Length == arrHeaders.Length + 1 && arrValues[arrHeaders.Length].IsEmpty())
						{
						}
						else
						{
							if (arrValues.Length == 1 && arrValues[0].IsEmpty())
								continue;
							throw new Exception("Chybný formát vstuních dat");
						}
					}
					T retVal;
					retVal = ReadDataExObject<T>(arrHeaders, arrValues, dataSource);
					yield return retVal;
				}
			}
		} // BinaryToArray
		/// <summary>
		/// Creates an empty object through the data manager, then feeds each header/value pair to
		/// SetImportValue in column order. The caller guarantees arrValues has at least as many
		/// entries as arrHeaders, so an extra trailing field is simply never read.
		/// </summary>
		private static T ReadDataExObject<T>(String[] arrHeaders, String[] arrValues, IDataManager dataSource) where T : BaseDataObjectEx<T>
		{
			T obj = dataSource.CreateDataExObject<T>();
			#region initialize object
			for (int i = 0; i < arrHeaders.Length; i++)
			{
				String strMemName = arrHeaders[i];
				String strValue = arrValues[i];
				obj.SetImportValue(strMemName, strValue);
			}
			#endregion // initialize object
			return obj;
		} // ReadDataObject()
		#endregion BinaryToArray - ñ DataManager
		#endregion
		#region ArrayToBinary
		/// <summary>
		/// Wraps a single object in a one-element array so it is written in the same
		/// header-plus-row format as a list.
		/// </summary>
		public static Byte[] ObjectToBinary<T>(T obj) where T : BaseDataObjectEx<T> => ArrayToBinary<T>(new T[] { obj });
		/// <summary>
		/// Columns are the public properties of T whose names appear in the first object's
		/// DataMemberNames, in the order GetProperties returns them. The same column set is then
		/// used for every object. An empty sequence gives an empty byte array with no header line.
		/// Example: two objects with Int32 ID and String Name give the header 'ID;Name;' followed
		/// by one line per object, such as '5;Box;'.
		/// </summary>
		public static Byte[] ArrayToBinary<T>(IEnumerable<T> arrDataEnum) where T : BaseDataObjectEx<T>
		{
			T[] arrData = arrDataEnum.ToArray();
			if (arrData.Length == 0)
				return new Byte[0];
			TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
			Type tp = typeof(T);
			Mnozina<String> setMemberNames = new Mnozina<String>(arrData[0].DataMemberNames);
			PropertyInfo[] arrAllProps = tp.GetProperties();
			List<PropertyInfo> lstProps = new List<PropertyInfo>();
			foreach (PropertyInfo prop in arrAllProps)
			{
				if (setMemberNames.Contains(prop.Name))
					lstProps.Add(prop);
			}
			PropertyInfo[] arrProps = lstProps.ToArray();
			// arrBanned is filled by VypisHeader and then read by VypisRadek. The header must
			// therefore be written before any row, or the skipped columns would not line up.
			Boolean[] arrBanned = new Boolean[arrProps.Length];
			VypisHeader(arrProps, arrBanned, sb);
			foreach (T obj in arrData)
				VypisRadek(obj, arrProps, arrBanned, sb);
			String strData = sb.ToString();
			return Encoding.UTF8.GetBytes(strData);
		}
		/// <summary>
		/// Writes one object as one line, skipping exactly the columns VypisHeader banned, so each
		/// value sits under its own header name.
		/// </summary>
		private static void VypisRadek(Object obj, PropertyInfo[] arrProps, Boolean[] arrBanned, TextBuilder sb)
		{
			for (int i = 0; i < arrProps.Length; i++)
			{
				if (arrBanned[i])
					continue;
				VypisSloupec(obj, arrProps[i], sb);
			}
			sb.Append("\n");
		}
		/// <summary>
		/// Every column ends with ';', even when it is empty, so a row has as many separators as
		/// the header. A null Byte[] becomes an empty Base64 string and other nulls write nothing,
		/// so both give an empty field. Byte arrays go out as Base64; all other values go through
		/// Convert.ToString with Culture.csCZ, so the reader must parse numbers and dates with that
		/// same culture. The text is then escaped so it cannot break the line or field structure.
		/// </summary>
		private static void VypisSloupec(Object obj, PropertyInfo prop, TextBuilder sb)
		{
			Object value = prop.GetValue(obj, null);
			if (value == null && prop.PropertyType.FullName == "System.Byte[]")
				value = new Byte[0];
			if (value != null)
			{
				String strValue;
				switch (prop.PropertyType.FullName)
				{
					case "System.Byte[]":
						strValue = Convert.ToBase64String(value as Byte[]);
						break;
					default:
						strValue = Convert.ToString(value, FentaNex.Sys.Globalization.Culture.csCZ);
						break;
				}
				strValue = EncodeForTransfer(strValue);
				sb.Append(strValue);
			}
			sb.Append(";");
		}
		/// <summary>
		/// Decides which properties become columns and writes the header line. Only the listed
		/// scalar types, their nullable forms and Byte[] qualify, and only when the property has
		/// both a getter and a setter. Example: a read-only String property or a Double property is
		/// banned and left out of both the header and the rows.
		/// </summary>
		private static void VypisHeader(PropertyInfo[] arrProps, Boolean[] arrBanned, TextBuilder sb)
		{
			for (int i = 0; i < arrProps.Length; i++)
			{
				PropertyInfo prop = arrProps[i];
				Type tp = prop.PropertyType;
				Boolean blnSupported = tp == typeof(Int32) || tp == typeof(Int64) || tp == typeof(String)
					|| tp == typeof(Boolean) || tp == typeof(Decimal) || tp == typeof(Byte[])
					|| tp == typeof(DateTime) || tp == typeof(Int32?) || tp == typeof(Int64?)
					|| tp == typeof(DateTime?) || tp == typeof(Boolean?) || tp == typeof(Decimal?);
				if (blnSupported && prop.CanRead && prop.CanWrite)
				{
					sb.Append(prop.Name + ";");
					arrBanned[i] = false;
				}
				else
					arrBanned[i] = true;
			}
			sb.Append("\n");
		}
		#endregion
		#region EncodeForTransfer/DecodeFromTransfer
		/// <summary>
		/// Full-width exclamation mark, quotation mark and number sign stand in for CR, LF and
		/// semicolon inside a field. arrToBeReplaced and arrReplacement hold the same pairs by
		/// position.
		/// </summary>
		const char cEncCR = '！';
		const char cEncLF = '＂';
		const char cEncSemicolon = '＃';
		private static readonly Char[] arrToBeReplaced = new Char[] { '\r', '\n', ';' };
		private static readonly Char[] arrReplacement = new Char[] { '！', '＂', '＃' };
		/// <summary>
		/// Escapes a field only when it contains CR, LF or ';', and strValue must not be null.
		/// Full-width marker characters already in the text are first turned into spaces, so after
		/// decoding they cannot come back as line breaks or separators. Then each control character
		/// is swapped for its marker; for example 'a;b\nc' becomes 'a＃b＂c'. A value with none of
		/// the three characters is returned unchanged.
		/// </summary>
		public static String EncodeForTransfer(String strValue)
		{
			if (strValue.IndexOfAny(arrToBeReplaced) >= 0)
			{
				strValue = strValue.Replace('＂', ' ');
				strValue = strValue.Replace('！', ' ');
				strValue = strValue.Replace('＃', ' ');
				strValue = strValue.Replace('\n', '＂');
				strValue = strValue.Replace('\r', '！');
				strValue = strValue.Replace(';', '＃');
			}
			return strValue;
		}
		/// <summary>
		/// Maps each marker back to LF, CR or ';'. Markers that EncodeForTransfer had already
		/// replaced by spaces are not restored, so the round trip is exact only for text without
		/// full-width markers.
		/// </summary>
		public static String DecodeFromTransfer(String strValue)
		{
			if (strValue.IndexOfAny(arrReplacement) >= 0)
			{
				strValue = strValue.Replace('＂', '\n');
				strValue = strValue.Replace('！', '\r');
				strValue = strValue.Replace('＃', ';');
			}
			return strValue;
		}
		#endregion
		#region Fields
		/// <summary>
		/// Protocol version sent as 'ver' by the shared sender whenever a caller has not put its
		/// own 'ver' into the parameters.
		/// </summary>
		const String strVersion = "0.87";
		/// <summary>
		/// Byte threshold above which image and file uploads go through UploadLargeFile; it is also
		/// the size of each chunk sent there.
		/// </summary>
		const Int32 ChunkSize = 1000000;
		public String AccountName { get; set; }
		public String Password { get; set; }
		/// <summary>
		/// Full address of shopconnect.aspx under strURLBase. It is built once in the constructor
		/// and used by all instance requests.
		/// </summary>
		private String URL { get; set; }
		#region RequestCount
		/// <summary>
		/// Grows for ProcessRequest calls with Insert, Update or Delete (except on the
		/// EditableContent table), for image uploads and image-version uploads, for file removal,
		/// and for the instance UploadFile.
		/// </summary>
		public Int32 RequestCount { get; private set; }
		#endregion
		/// <summary>
		/// Base web address, kept for the lazily created CMS API client.
		/// </summary>
		private String strURLBase;
		#region ActionNotifyImageOriginalCreated
		/// <summary>
		/// Invoked by ProcessAddImage with each ImageOriginal it creates on the server.
		/// </summary>
		private Action<ImageOriginal> ActionNotifyImageOriginalCreated;
		#endregion
		#region ActionNotifyImageVersionCreated
		/// <summary>
		/// Invoked by GetImageVersion with the ImageVersion it returns.
		/// </summary>
		private Action<ImageVersion> ActionNotifyImageVersionCreated;
		#endregion
		/// <summary>
		/// Field separator used when parsing; the writing side appends the literal ';' directly.
		/// </summary>
		private static Char[] Separators { get; } = new Char[] { ';' };
		private ICmsApi_Client _CmsApiClient;
		#region CmsApiClient
		/// <summary>
		/// Created on first access from the current base address, credentials and cached data
		/// manager, then reused. Later changes to AccountName, Password or the cached data manager
		/// do not reach a client that already exists.
		/// </summary>
		public ICmsApi_Client CmsApiClient
		{
			get
			{
				if (_CmsApiClient == null)
					_CmsApiClient = new CmsApiClient(strURLBase, AccountName, Password, dataSourceCached);
				return _CmsApiClient;
			}
		}
		#endregion
		#endregion
		#region LogThis
		public static Boolean LogThis { get; set; } = false;
		/// <summary>
		/// Writes one debug line with the function name, the duration rounded to milliseconds from
		/// the CallInfo start and end times, and both byte counts. It does nothing while LogThis is
		/// false.
		/// </summary>
		private static void LogInfo(CallInfo info)
		{
			if (LogThis)
			{
				TimeSpan tsDuration = info.EndTime - info.StartTime;
				String strMessage = String.Format("SERVER CALL\t'{0}',\t{1} ms,\tsent bytes: {2}, received bytes: {3}",
					info.FunctionName, Math.Round(tsDuration.TotalMilliseconds), info.SendBytes, info.ReceivedBytes);
				Debug.WriteLine(strMessage);
			}
		}
		#endregion
		/// <summary>
		/// Vytvoøí spojení typu Shopconnect
		/// </summary>
		/// <param name="strURLBase">Adresa na server</param>
		/// <param name="strUserName">Jméno uivatele</param>
		/// <param name="strPassword">Heslo uivatele</param>
		public Shopconnect(String strURLBase, String strUserName, String strPassword, Action<ImageOriginal> actionNotifyImageOriginalCreated, Action<ImageVersion> actionNotifyImageVersionCreated)
		{
			AccountName = strUserName;
			Password = strPassword;
			this.strURLBase = strURLBase;
			// Static methods build the same endpoint address from their strWeb argument instead of
			// using this field.
			URL = Path.JoinPaths(strURLBase, "shopconnect.aspx");
			RequestCount = 0;
			// A null callback throws ArgumentNullException, after the credentials and addresses
			// have already been stored.
			ActionNotifyImageOriginalCreated = actionNotifyImageOriginalCreated ?? throw new ArgumentNullException(nameof(actionNotifyImageOriginalCreated));
			ActionNotifyImageVersionCreated = actionNotifyImageVersionCreated ?? throw new ArgumentNullException(nameof(actionNotifyImageVersionCreated));
		}
		/// <summary>
		/// Parses the replies of the image calls and feeds CmsApiClient. It stays null until
		/// SetDataSourceCached is called and is disposed by Dispose.
		/// </summary>
		DataManagerCached dataSourceCached = null;
		#region Dispose
		/// <summary>
		/// Call when the class will not be used.
		/// </summary>
		Boolean bDisposing = false;
		/// <summary>
		/// Disposes the data manager handed in through SetDataSourceCached and clears the addresses
		/// and credentials. The bDisposing flag is set only while this body runs and is reset in
		/// finally. After this call, instance requests have no endpoint address.
		/// </summary>
		public void Dispose()
		{
			if (bDisposing) return;
			try
			{
				bDisposing = true;
				if (dataSourceCached != null)
				{
					dataSourceCached.Dispose();
					dataSourceCached = null;
				}
				strURLBase = null;
				URL = null;
				AccountName = null;
				Password = null;
			}
			finally
			{
				bDisposing = false;
			}
		}
		#endregion
		#region Klient
		public static Boolean JeToKlient(String strWeb)
		{
			return true;
		}
		/// <summary>
		/// Login check that needs no connection instance. It posts the Authentication function
		/// straight to the static sender, so no KlientVersion parameter is added, and expects the
		/// reply to hold exactly one UserGroup row. An empty reply or any other row count yields
		/// null, which is reported as an ExceptionMessage. A null data manager is rejected up front
		/// because parsing creates objects through it.
		/// </summary>
		public static UserGroup ProcessCheckPassword(String strWeb, String strAccountName, String strPassword, IDataManager dataSource)
		{
			Debug.WriteLine("ProcessCheckPassword() - start");
			if (dataSource == null)
				throw new ArgumentNullException(nameof(dataSource));
			String strURL = Path.JoinPaths(strWeb, "shopconnect.aspx");
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "Authentication";
			arrParams["AccountName"] = strAccountName;
			arrParams["Pass"] = strPassword;
			Byte[] arrResponse = PostGetResponse(strURL, null, arrParams, new CallInfo("Check password"));
			UserGroup userGroup = CreateObject<UserGroup>(dataSource, arrResponse);
			if (userGroup == null)
				throw new ExceptionMessage("Přihlášení k webu se nepodařilo. Pravděpodobně chybné jméno nebo heslo.");
			Debug.WriteLine("ProcessCheckPassword() - end");
			return userGroup;
		}
		/// <summary>
		/// Sends the parameterless GetDebugKey function and returns the reply decoded as UTF-8
		/// text.
		/// </summary>
		public String GetDebugKey()
		{
			return PostGetResponse("GetDebugKey", new CallInfo("Get dubug key")).ToUTF8();
		}
		/// <summary>
		/// Asks the server, through GetURLEx, for an address tied to the mail's sender and passes
		/// it to the mail's AddPwd.
		/// </summary>
		public void AddPwd(ME.Smtp.Email mail)
		{
			String strURLEx = GetURLEx(mail.From);
			mail.AddPwd(strURLEx);
		}
		#endregion
		#region MakeHTMLPage ... string MakeHTMLPage(string strClassName, int nObjectID, string strSablona)
		public String MakeHTMLPage(String strClassName, Int32 nObjectID, String strSablona)
		{
			SafeDictionary<String, string> arrExtParams = new SafeDictionary<string, string>();
			return MakeHTMLPage(strClassName, nObjectID, strSablona, arrExtParams);
		}
		#region MakeHTMLPage ... string MakeHTMLPage(string strClassName, int nObjectID, string strSablona, SafeDictionary<String, string> arrExtParams)
		/// <summary>
		/// Extra parameters are copied first, so the fixed keys fun, ClassName, ObjectID and
		/// Sablona written afterwards win over any extra entry with the same name. The reply is
		/// returned as UTF-8 text.
		/// </summary>
		public String MakeHTMLPage(String strClassName, Int32 nObjectID, String strSablona, SafeDictionary<String, string> arrExtParams)
		{
			SafeDictionary<String, string> arrParams = new SafeDictionary<String, string>();
			foreach (KeyValuePair<String, string> kvp in arrExtParams)
				arrParams[kvp.Key] = kvp.Value;
			arrParams["fun"] = "MakeHTMLPage";
			arrParams["ClassName"] = strClassName;
			arrParams["ObjectID"] = nObjectID.ToString();
			arrParams["Sablona"] = strSablona;
			return PostGetResponse(arrParams, new CallInfo("Make HTML page")).ToUTF8();
		}
		#endregion // MakeHTMLPage ... string MakeHTMLPage(string strClassName, int nObjectID, string strSablona, SafeDictionary<String, string> arrExtParams)
		#endregion // MakeHTMLPage ... string MakeHTMLPage(string strClassName, int nObjectID, string strSablona)
		#region GetSuppressAllCaches()
		/// <summary>
		/// Reads the server's flag by converting the reply text with ToBool.
		/// </summary>
		public Boolean GetSuppressAllCaches()
		{
			SafeDictionary<String, string> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "GetSuppressAllCaches";
			String strResult = PostGetResponse(arrParams, new CallInfo("GetSuppressAllCaches")).ToUTF8();
			return strResult.ToBool();
		}
		#endregion // GetSuppressAllCaches()
		#region SetSuppressAllCaches()
		/// <summary>
		/// Sends the flag as Boolean.ToString text, so 'True' or 'False'; the reply is ignored.
		/// </summary>
		public void SetSuppressAllCaches(Boolean bSuppressAllCaches)
		{
			SafeDictionary<String, string> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "SetSuppressAllCaches";
			arrParams["SuppressAllCaches"] = bSuppressAllCaches.ToString();
			PostGetResponse(arrParams, new CallInfo("SetSuppressAllCaches"));
		}
		#endregion // SetSuppressAllCaches()
		#region SetDataSourceCached
		/// <summary>
		/// Must be set before an image call parses a non-empty reply, since objects are created
		/// through this manager, and before CmsApiClient is first read. The manager will be
		/// disposed together with this connection.
		/// </summary>
		public void SetDataSourceCached(DataManagerCached dataSourceCached)
		{
			this.dataSourceCached = dataSourceCached;
		}
		#endregion
		#region GetURLEx
		public string GetURLEx(string strMail)
		{
			return PostGetResponse("GetURLEx", "Page", strMail, new CallInfo("GetURLEx")).ToUTF8();
		}
		#endregion
		#region ProcessRequest
		#region nonupdating
		/// <summary>
		/// Query form: sends function, table, filter and the caller's version string, which takes
		/// the place of the default 'ver'. Every row of the reply is parsed.
		/// </summary>
		public T[] ProcessRequest<T>(String strFun, String strTab, String strWhere, String strVersion, IDataManager dataSource, CallInfo info) where T: BaseDataObjectEx<T>
		{
			IncRequestCount(strFun, strTab);
			Byte[] arrResponse = PostGetResponse(strFun, "tab", strTab, "where", strWhere, "ver", strVersion, info);
			return BinaryToArray<T>(arrResponse, dataSource);
		}
		#endregion
		#region updating
		/// <summary>
		/// Modifying form: arrObj must not be null and is serialized with ArrayToBinary as the
		/// request body. 'comp' is forced to 'none' instead of the default 'gzip', and the object
		/// count and body length go along as parameters. ObjectTypeFullName comes from the runtime
		/// type of the first element and is omitted when the array is empty or that element is
		/// null.
		/// </summary>
		public T[] ProcessRequest<T>(String strFun, String strTab, String strWhere, String strVersion, T[] arrObj, IDataManager dataSource, CallInfo info) where T: BaseDataObjectEx<T>
		{
			IncRequestCount(strFun, strTab);
			Byte[] arrData = ArrayToBinary<T>(arrObj);
			SafeDictionary<String, string> arrParams = new SafeDictionary<String, string>();
			arrParams["fun"] = strFun;
			arrParams["tab"] = strTab;
			arrParams["where"] = strWhere;
			arrParams["ver"] = strVersion;
			arrParams["comp"] = "none";
			arrParams["stack"] = "Not supported";
			arrParams["KlientVersion"] = KlientVersion.ToString();
			arrParams["ObjectCount"] = arrObj.Length.ToString();
			arrParams["ObjecByteLength"] = arrData.Length.ToString();
			if ((arrObj.Length != 0) && (arrObj[0] != null))
				arrParams["ObjectTypeFullName"] = arrObj[0].GetType().FullName;
			Byte[] arrResponse = PostGetResponse(arrData, arrParams, info);
			return BinaryToArray<T>(arrResponse, dataSource);
		}

		#endregion
		#region Utilities
		/// <summary>
		/// Example: ('Update', 'Product') adds one; ('Select', 'Product') and ('Delete',
		/// 'EditableContent') add nothing.
		/// </summary>
		private void IncRequestCount(String strFun, String strTab)
		{
			if (strTab == "EditableContent")
				return;
			switch (strFun)
			{
				case "Insert":
				case "Update":
				case "Delete":
					break;
				default:
					return;
			}
			RequestCount++;
		}
		#endregion
		#endregion
		#region Routines for all AddObject ... void
		/// <summary>
		/// Forces the lazy parser to run to the end, so all objects are created, and any format
		/// error is thrown here before the array is returned.
		/// </summary>
		public static T[] BinaryToArray<T>(byte[] arrBinary, IDataManager dataSource) where T: BaseDataObjectEx<T>
		{
			var enm = BinaryToArrayEx<T>(arrBinary, dataSource);
			T[] arrEx = enm.ToArray();

			return arrEx;
		}
		#endregion
		#region Authentication
		/// <summary>
		/// Doplní do pøedaného slovníku heslo a jméno
		/// </summary>
		/// <param name="arrParams"></param>
		void AddCredentials(SafeDictionary<String, String> arrParams)
		{
			// Only non-null credentials are written, and they overwrite any AccountName or Pass
			// already in the dictionary. With both null, the request goes out without them.
			if (AccountName != null)
				arrParams["AccountName"] = AccountName;
			if (Password != null)
				arrParams["Pass"] = Password;
			return;
		}
		/// <summary>
		/// A 403 response throws UnauthorizedAccessException at once. Any other response has its
		/// body read, '&lt;br /&gt;' turned into newlines and the text HTML-decoded; the resulting
		/// ExceptionMessage is returned for the caller to throw. Replacing the tag before decoding
		/// keeps escaped tag text from becoming a line break. Without a response, the WebException
		/// itself is thrown again.
		/// </summary>
		private static ExceptionMessage ProcessWebException(WebException ex)
		{
			HttpWebResponse response = ex.Response as HttpWebResponse;

			if (response != null) if (response.StatusCode == HttpStatusCode.Forbidden)
					throw new UnauthorizedAccessException("Status code: forbidden");

			if (ex.Response != null)
			{
				Stream objStream = ex.Response.GetResponseStream();
				String strMessage = Session.ReadResponseStringEx(objStream);
				strMessage = strMessage.Replace("<br />", "\n");
				strMessage = strMessage.HtmlDecode();
				return new ExceptionMessage(strMessage);
			}
			else
			{
				throw ex;
			}
		}
		#endregion
		#region CreateObject
		/// <summary>
		/// Parses with the cached data manager instead of a caller-supplied one.
		/// </summary>
		private T CreateObject<T>(Byte[] arrResponse) where T : BaseDataObjectEx<T>
		{
			return CreateObject<T>(dataSourceCached, arrResponse);
		}
		/// <summary>
		/// Returns null for an empty reply, or when the reply does not hold exactly one non-null
		/// object. Otherwise it returns a Clone of that object bound to the same data manager.
		/// </summary>
		private static T CreateObject<T>(IDataManager dataSource, Byte[] arrResponse) where T : BaseDataObjectEx<T>
		{
			if (arrResponse.Length == 0)
				return null;
			T[] arrObj = BinaryToArray<T>(arrResponse, dataSource);
			if (arrObj.Length != 1 || arrObj[0] == null)
				return null;
			return arrObj[0].Clone(dataSource);
		}
		#endregion
		#region PostGetResponse
		#region MANY
		#region Parameterless - 1
		/// <summary>
		/// These overloads only build the form dictionary from 'fun' plus up to three name/value
		/// pairs and pass it on; the shared instance sender then adds the version and credentials.
		/// A pair whose name repeats an earlier key overwrites that key's value.
		/// </summary>
		byte[] PostGetResponse(String strFun, CallInfo info)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			return PostGetResponse(arrParams, info);
		}
		#endregion // Parameterless - 1
		#region 1 Parameter - 2
		byte[] PostGetResponse(String strFun, String strPar1, String strVal1, CallInfo info)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			arrParams[strPar1] = strVal1;
			return PostGetResponse(arrParams, info);
		}
		#endregion // One-Parameter - 2
		#region 2 Parameters - 3
		byte[] PostGetResponse(String strFun, String strPar1, String strVal1, String strPar2, String strVal2, CallInfo info)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			arrParams[strPar1] = strVal1;
			arrParams[strPar2] = strVal2;
			return PostGetResponse(arrParams, info);
		}
		#endregion // 2 Parameters - 3
		#region 3 Parameters - 4
		byte[] PostGetResponse(String strFun, String strPar1, String strVal1, String strPar2, String strVal2, String strPar3, String strVal3, CallInfo info)
		{
			SafeDictionary<String, string> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			arrParams[strPar1] = strVal1;
			arrParams[strPar2] = strVal2;
			arrParams[strPar3] = strVal3;
			return PostGetResponse(arrParams, info);
		}
		#endregion // 3 Parameters - 4
		#region With-data - 1
		#region 0 Extra parameters - 1
		/// <summary>
		/// Same pattern, but arrData travels as the request body alongside the form parameters.
		/// </summary>
		Byte[] PostGetResponse(String strFun, Byte[] arrData, String strPar1, String strVal1, CallInfo info)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			arrParams[strPar1] = strVal1;
			return PostGetResponse(arrData, arrParams, info);
		}
		#endregion
		#region 2 Extra parameters
		Byte[] PostGetResponse(String strFun, Byte[] arrData, String strPar1, String strVal1, String strPar2, String strVal2, String strPar3, String strVal3, CallInfo info)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = strFun;
			arrParams[strPar1] = strVal1;
			arrParams[strPar2] = strVal2;
			arrParams[strPar3] = strVal3;
			return PostGetResponse(arrData, arrParams, info);
		}
		#endregion
		#endregion
		#region Other ... generic
		/// <summary>
		/// Every instance request that expects a reply passes through this method or the next one.
		/// Each stamps the client version and stored credentials and targets the stored endpoint
		/// address.
		/// </summary>
		private byte[] PostGetResponse(SafeDictionary<String, String> arrParams, CallInfo info)
		{
			arrParams["KlientVersion"] = KlientVersion.ToString();
			AddCredentials(arrParams);
			return PostGetResponse(URL, null, arrParams, info);
		}
		Byte[] PostGetResponse(Byte[] arrData, SafeDictionary<String, String> arrParams, CallInfo info)
		{
			arrParams["KlientVersion"] = KlientVersion.ToString();
			AddCredentials(arrParams);
			return PostGetResponse(URL, arrData, arrParams, info);
		}
		#endregion // Other ... generic
		#endregion MANY
		#region generic method
		/// <summary>
		/// Final step for every shopconnect request that expects a reply. It records the start time
		/// and body size in the CallInfo and sets 'ver' to the protocol version and 'comp' to
		/// 'gzip' only when the caller has not set them. It always overwrites 'stack', then returns
		/// the reply bytes. Example: the updating ProcessRequest sets 'comp' to 'none', so 'gzip'
		/// is not applied there.
		/// </summary>
		static Byte[] PostGetResponse(String strShopConnectURL, Byte[] arrData, SafeDictionary<String, String> dictParams, CallInfo info)
		{
			info.StartTime = DateTime.Now;

			info.SendBytes = arrData != null ? arrData.Length : 0;
			if (!dictParams.ContainsKey("ver"))
				dictParams["ver"] = strVersion;
			if (!dictParams.ContainsKey("comp"))
				dictParams["comp"] = "gzip";
			dictParams["stack"] = "Not supported";

			return HttpClient.UploadBytes_DownloadBytes(strShopConnectURL, arrData, EMimeType.FormUrlEncoded, dictParams);
		}
		#endregion
		#endregion
		#region File manipulation
		#region Image
		#region ImageVersion GetImageVersion(...)
		/// <summary>
		/// Requests a variant of the original image at the given width and height and parses the
		/// one-row reply with the cached data manager. The version callback is invoked with the
		/// result even when that result is null.
		/// </summary>
		public ImageVersion GetImageVersion(ImageOriginal imageOrig, Size size, string strExtra)
		{
			Byte[] arrResponse = PostGetResponse("GetImageVariant"
												, "ImageOrigID", imageOrig.ID.ToString()
												, "ImageWidth", size.Width.ToString()
												, "ImageHeight", size.Height.ToString()
												, new CallInfo($"GetImageVariant {imageOrig.ID} {size.Width}x{size.Height}")
				);
			ImageVersion retVal = this.CreateObject<ImageVersion>(arrResponse);
			ActionNotifyImageVersionCreated?.Invoke(retVal);
			return retVal;
		}
		#endregion // ImageVersion GetImageVersion(...)
		#region ImageVersion ProcessGetImageVersionObjectForURL(string strURL)
		/// <summary>
		/// Looks up the image version record for a URL. Unlike GetImageVersion, it does not invoke
		/// the callback.
		/// </summary>
		public ImageVersion ProcessGetImageVersionObjectForURL(String strURL)
		{
			Byte[] arrResponse = PostGetResponse("GetImageVersionObjectForURL"
												, "URL", strURL
												, new CallInfo("Get image version for URL")
				);
			return this.CreateObject<ImageVersion>(arrResponse);
		}
		#endregion // ImageVersion ProcessGetImageVersionObjectForURL(string strURL)
		#region byte[] ProcessGetImageData(ImageOriginal image)
		/// <summary>
		/// Returns the reply bytes for the original image with this ID as received, without
		/// parsing.
		/// </summary>
		public byte[] ProcessGetImageData(ImageOriginal image)
		{
			return PostGetResponse("GetImageData", "ImgOrigID", image.ID.ToString(), new CallInfo("Get image data"));
		}
		#endregion // byte[] ProcessGetImageData(ImageOriginal image)

		#region string ProcessGetURLForImageVersionID(int nImageVersionID)
		/// <summary>
		/// The reply is the URL as UTF-8 text.
		/// </summary>
		public string ProcessGetURLForImageVersionID(Int32 nImageVersionID)
		{
			return PostGetResponse("GetURLForImageVersionID", "ImageVersionID", nImageVersionID.ToString(), new CallInfo("Get URL for image")).ToUTF8();
		}
		#endregion // string ProcessGetURLForImageVersionID(int nImageVersionID)
		#region ImageOriginal ProcessAddImage
		#region ImageOriginal ProcessAddImage(strFullPath, arrBinaryIn, dataSource)
		/// <summary>
		/// Uploadne obrázek na server a vrátí vytvořený objekt ImageOriginal.
		/// </summary>
		/// <param name="strFullPath">Cesta k obrázku</param>
		/// <param name="arrBinaryIn">Binární data obrázku. Obrázek bude optimalizován</param>
		/// <param name="dataSource"></param>
		public ImageOriginal ProcessAddImage(string strFullPath, byte[] arrBinaryIn, IDataManager dataSource)
		{
			// PrepareImageDataForUpload produces the bytes actually sent. arrBinaryIn itself is
			// only used again for the length in the error message.
			RequestCount++;
			Byte[] arrBinary = ImageOriginal.PrepareImageDataForUpload(arrBinaryIn, dataSource, out Boolean blnImageDataStored);
			#region Find name
			// Only the file-name part of the path is sent, made URL-safe when it is not empty.
			String strFile = Path.GetFileName(strFullPath);
			if (strFile.IsNotEmpty()) strFile = Path.ConvertToValidURL(strFile);
			#endregion 
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "AddImage";
			arrParams["ImagePath"] = strFile;
			// Above ChunkSize, the data is first sent in chunks under a transport ID, and AddImage
			// then carries an empty body plus TransportID. Example: 2,500,000 bytes become chunks
			// at positions 0, 1,000,000 and 2,000,000, of 1,000,000, 1,000,000 and 500,000 bytes.
			if (arrBinary.Length > ChunkSize)
			{
				String strTransID = UploadLargeFile(arrBinary, new CallInfo("Upload large image " + strFullPath));
				arrBinary = new Byte[] { };
				arrParams["TransportID"] = strTransID;
			}

			Byte[] arrResponse = PostGetResponse(arrBinary, arrParams, new CallInfo("Upload image " + strFullPath));

			// Parsed with the cached data manager, not with the dataSource argument. A missing
			// object is an error, so only a successful upload reaches the callback.
			ImageOriginal obj = CreateObject<ImageOriginal>(arrResponse);
			if (obj == null)
				throw new Exception($"Nepodařilo se uložit obrázek '{strFullPath}' na serveru. Délka souboru: {arrBinaryIn.Length} B");
			#region ActionNotifyImageOriginalCreated
			ActionNotifyImageOriginalCreated?.Invoke(obj);
			#endregion // ActionNotifyImageOriginalCreated
			return obj;
		}
		#endregion
		#endregion // ImageOriginal ProcessAddImage
		#region AddImageVersion
		#region ImageVersion ProcessAddImageVersion(string strPath, Size size, IDataManager dataSource)
		/// <summary>
		/// The image at strPath is loaded, converted to JPEG when SuitableForWeb is false, and
		/// passed through ResizeUpTo with the data manager's MaxImageSize. It is then sent in one
		/// request, without chunking, together with the requested width and height. RequestCount
		/// grows here and grows again if the fallback calls ProcessAddImage.
		/// </summary>
		public ImageVersion ProcessAddImageVersion(String strPath, Size size, IDataManager dataSource)
		{
			RequestCount++;
			Size sizMax = dataSource.Nastaveni.MaxImageSize;
			Byte[] arrData;
			using (var img = BitmapShell.CreateFromFile(strPath))
			{
				if (!img.SuitableForWeb)
				{
					using (var jpeg = img.ConvertToJPEG(-1))
					{
						jpeg.ResizeUpTo(sizMax, false);
						arrData = jpeg.SaveToArray();
					}
				}
				else
				{
					img.ResizeUpTo(sizMax, false);
					arrData = img.SaveToArray();
				}
			}
			// Only the upload and the parsing are guarded; a failure to load or resize the local
			// image propagates. If the request fails, the same path string is fetched with
			// HttpClient.DownloadBytes and uploaded as a new original. A version of the requested
			// size is then found or created from it. A null or empty download gives null, and
			// errors inside this fallback are not caught.
			try
			{
				Byte[] arrResponse = PostGetResponse("AddImageVersion"
													 , arrData
													 , "ImagePath", strPath
													 , "ImageWidth", size.Width.ToString()
													 , "ImageHeight", size.Height.ToString()
													 , new CallInfo("Add image version")
					);
				return this.CreateObject<ImageVersion>(arrResponse);
			}
			catch (Exception ex)
			{
				// try uploading an original image
				String strRealPath = strPath;
				Byte[] arrBinaryData = HttpClient.DownloadBytes(strRealPath);
				if (arrBinaryData != null && arrBinaryData.Length > 0)
				{
					var imageOriginal = this.ProcessAddImage(strRealPath, arrBinaryData, dataSource);
					return imageOriginal.FindOrCreateVersion_FitInner_OnKlient(size);
				}
				return null;
			}
		}
		#endregion // ImageVersion ProcessAddImageVersion(string strPath, Size size, IDataManager dataSource)
		#endregion // AddImageVersion
		#endregion // Image
		#region pseudo file
		#region byte[] ProcessLoadFileData(String strIdent, int nID)
		/// <summary>
		/// Returns the stored bytes of the pseudo file identified by Ident and ID as received,
		/// without parsing.
		/// </summary>
		public byte[] ProcessLoadFileData(String strIdent, Int32 nID)
		{
			Byte[] result = PostGetResponse("LoadFileData",
				"FileID", nID.ToString(), "Ident", strIdent,
				new CallInfo($"Load file data {strIdent} {nID}"));

			return result;
		}
		#endregion
		#region DateTime GetLastFileWriteTime(string strIdent, int nID)
		/// <summary>
		/// The reply is read with BinaryFormatter, limited by DateTimeOnlyBinder. A payload that
		/// names another type throws SerializationException. One that deserializes to something
		/// other than a DateTime yields default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public DateTime GetLastFileWriteTime(String strIdent, Int32 nID)
		{
			Byte[] arrResponse = PostGetResponse("LastFileWriteTime", "FileID", nID.ToString(), "Ident", strIdent,
				new CallInfo($"Get last file write time {strIdent} {nID}"));
			using (MemoryStream stm = new MemoryStream(arrResponse))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new DateTimeOnlyBinder();
				Object result = bf.Deserialize(stm);
				if (result is DateTime retVal1)
					return retVal1;
				return default(DateTime);
			}
		}
		/// <summary>
		/// Maps the DateTime full type name to typeof(DateTime) regardless of the assembly name,
		/// and throws SerializationException for every other name.
		/// </summary>
		private sealed class DateTimeOnlyBinder : SerializationBinder
		{
			public override Type BindToType(String assemblyName, String typeName)
			{
				if (typeName == typeof(DateTime).FullName)
					return typeof(DateTime);
				throw new SerializationException("Nepovolený typ: " + typeName);
			}
		}
		#endregion
		#region ProcessSaveFileData ... void ProcessSaveFileData(String strIdent, int nID, byte[] arrBinary)
		/// <summary>
		/// Follows the same chunking rule as ProcessAddImage: above ChunkSize, the data goes
		/// through UploadLargeFile and SaveFileData carries an empty body with TransportID. The
		/// reply is ignored and RequestCount is not changed.
		/// </summary>
		public void ProcessSaveFileData(String strIdent, Int32 nID, Byte[] arrBinary)
		{
			SafeDictionary<String, String> arrParams = new SafeDictionary<String, string>();
			arrParams["fun"] = "SaveFileData";
			arrParams["FileID"] = nID.ToString();
			arrParams["Ident"] = strIdent;
			if (arrBinary.Length > ChunkSize)
			{
		    	String strTransID = UploadLargeFile(arrBinary, new CallInfo("Upload large file '" + strIdent + "'"));
				arrBinary = new Byte[] { };
				arrParams["TransportID"] = strTransID;
			}
			PostGetResponse(arrBinary, arrParams, new CallInfo("Upload file data '" + strIdent + "'"));
		}
		#endregion
		#region RemoveFileData
		/// <summary>
		/// Counted as a modifying request; the reply is ignored.
		/// </summary>
		public void ProcessRemoveFileData(String strIdent, Int32 nID)
		{
			RequestCount++;
			PostGetResponse("RemoveFileData", "FileID", nID.ToString(), "Ident", strIdent,
				new CallInfo($"Remove file data {strIdent} {nID}"));
		}
		#endregion
		#endregion
		#region CSS
		#region string[] ProcessCssList()
		/// <summary>
		/// The reply lists one CSS name per line, and SplitToLinesTrim trims each line.
		/// </summary>
		public String[] ProcessCssList()
		{
			String strResult = PostGetResponse("CssList", new CallInfo("CSS list")).ToUTF8();
			return strResult.SplitToLinesTrim().ToArray();
		}
		#endregion
		#region string ProcessCssLoad(string strCssName)
		public String ProcessCssLoad(String strCssName)
		{
			Byte[] arrBinary = PostGetResponse("CssLoad", "CssFileName", strCssName, new CallInfo("Load CSS by name '" + strCssName + "'"));
			return arrBinary.ToUTF8();
		}
		#endregion
		#region string ProcessCssSave(string strCssName, string strData)
		/// <summary>
		/// The CSS text is sent as the UTF-8 request body with the file name as a parameter. The
		/// server's reply is returned as text.
		/// </summary>
		public String ProcessCssSave(String strCssName, String strData)
		{
			Byte[] arrContent = strData.FromUTF8();
			Byte[] arrBinary = PostGetResponse("CssSave", arrContent, "CssFileName", strCssName, new CallInfo("Save CSS '" + strCssName + "'"));
			return arrBinary.ToUTF8();
		}
		#endregion
		#endregion
		#endregion
		#region Update
		#region KlientVersion
		/// <summary>
		/// KlientVersion and KlientVersion40 return their own literals rather than these constants,
		/// so a version change must be made in both places. KlientVersion goes out as
		/// 'KlientVersion' with every instance request that expects a reply and is compared with
		/// the server's latest version. KlientVersion40 is compared by NeedsKlientVersionUpdate40.
		/// </summary>
		private const Decimal decKlientVersion = 2.58M;
		private const Decimal decKlientVersion40 = 4.29M;
		/// <summary>
		/// Pokud se zmìní chování tohoto klienta vùèi serveru, musí být tato verze upravena a vydána nová verze programu, 
		/// jinak hrozí chyby a selhání. Aplikace se podle toho pøizpùsobí.
		/// </summary>
		public static decimal KlientVersion => 2.58M;
		/// <summary>
		/// Pokud se zmìní chování tohoto klienta vùèi serveru, musí být tato verze upravena a vydána nová verze programu, 
		/// jinak hrozí chyby a selhání. Aplikace se podle toho pøizpùsobí.
		/// </summary>
		public static decimal KlientVersion40 => 4.29M;
		#endregion
		#region Update Process
		#region PUBLIC
		/// <summary>
		/// Vrací, zda je pro klienta třeba aktualizovat na nejnovější verzi.
		/// </summary>
		/// <param name="strWeb"></param>
		/// <returns></returns>
		public static Boolean NeedsKlientVersionUpdate(String strWeb)
		{
			Decimal decLastClientVersion;
			try
			{
				// True only when the server reports a higher version than KlientVersion. Any
				// failure, including network errors and unreadable replies, counts as no update
				// needed. Example: a server value of 2.60 against 2.58 gives true, and 2.58 gives
				// false.
				decLastClientVersion = GetLastKlientVersion(strWeb);
				if (KlientVersion >= decLastClientVersion)
					return false;
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// An address recognized by IsItOldServer never needs an update; otherwise the server's
		/// LastKlientVersion40 is compared with KlientVersion40. Exceptions are written to the
		/// debug output and treated as no update needed.
		/// </summary>
		public static Boolean NeedsKlientVersionUpdate40(string strWeb = "http://www.hosting.example")
		{
			Decimal decLastClientVersion;
			try
			{
				if (Shopconnect.IsItOldServer(strWeb))
					return false;
				decLastClientVersion = GetLastKlientVersion40(strWeb);
				if (KlientVersion40 >= decLastClientVersion)
					return false;
			}
			catch (Exception exc)
			{
				Debug.WriteLine(exc);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Resolves the domain of the address and returns true only when the IP address text starts
		/// with the fixed prefix in the code. An unresolved name or any exception gives false.
		/// </summary>
		private static Boolean IsItOldServer(string strWeb)
		{
			try
			{
				String strServerDomain = Path.GetDomain(strWeb);
				IPAddress ipAdd = FentaNex.Net.Dns.DnsManager.GetIPAddress(strServerDomain);
				if (ipAdd == null)
					return false;
				String addr = ipAdd.ToString();
				if (addr.StartsWith("203.0.113."))
					return true;
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Zjistí ze serveru, zda je potřeba komunikovat skrz https.
		/// </summary>
		/// <param name="strWeb"></param>
		/// <returns></returns>
		public static Boolean AjaxNeedHttps(String strWeb)
		{
			// An old server gets false without any network call. Otherwise need-https.aspx is
			// downloaded and its text compared after ToUpperSafe. Only exactly 'TRUE' or 'FALSE'
			// is accepted; any other text, including added whitespace, throws ExceptionMessage.
			if (IsItOldServer(strWeb))
				return false;
			strWeb = Path.UpdateProtocolHttp(strWeb);
			String strUrl = Path.JoinPaths(strWeb, "/need-https.aspx");
			var client = new WebClient();
			var strResult = client.DownloadString(strUrl);
			switch (strResult.ToUpperSafe())
			{
				case "TRUE":
					return true;
				case "FALSE":
					return false;
				default:
					throw new ExceptionMessage("Neidentifikovatelný web: " + strUrl);
			}
		}
		#endregion // PUBLIC
		#region INTERNAL
		#region decimal AjaxGetLastKlientVersion40(string strWeb)
		/// <summary>
		/// Posts a JSON body to universal.api naming the function GetLastKlientVersion40, with
		/// empty function parameters and 'Klient' as URL. It then reads LastKlientVersion40 from
		/// the ReturnValue object of the JSON reply.
		/// </summary>
		public static decimal AjaxGetLastKlientVersion40(String strWeb)
		{
			String strUrl = Path.JoinPaths(strWeb, "/universal.api");
			JSDict dicParams = new JSDict()
			{
				["FunctionName"] = "GetLastKlientVersion40",
				["FunctionParams"] = new JSDict(),
				["URL"] = "Klient"
			};
			String strJSON = dicParams.JSON;
			var client = new WebClient();
			var strResult = client.UploadString(strUrl, strJSON);
			var dicResult = JSDict.CreateFromJSONString(strResult);
			var dicReturn = dicResult.GetDictChecked("ReturnValue");
			var decClientVersion = dicReturn.GetDecimalChecked("LastKlientVersion40", "Vntřní chyba - LastKlientVersion");
			return decClientVersion;
		}
		#endregion
		public static Decimal GetLastKlientVersion40(String strWeb)
		{
			return AjaxGetLastKlientVersion40(strWeb);
		}
		/// <summary>
		/// Shopconnect version query: a form request with only fun, ver and comp, sent without
		/// credentials. An empty reply, or text that GetDecimal cannot read, throws
		/// ExceptionMessage. HTTP errors go through ProcessWebException, so a 403 surfaces as
		/// UnauthorizedAccessException.
		/// </summary>
		public static Decimal GetLastKlientVersion(String strWeb)
		{
			using (Session sn = new Session())
			{
				SafeDictionary<String, string> arrDictParams = new SafeDictionary<String, string>();
				arrDictParams["fun"] = "GetLastKlientVersion";
				arrDictParams["ver"] = strVersion;
				arrDictParams["comp"] = "none";
				String strUrl = Path.JoinPaths(strWeb, "shopconnect.aspx");
				HttpWebResponse objResponse = null;
				try
				{
					Byte[] arrData = HttpClient.DownloadBytes(strUrl, arrDictParams);
					if (arrData.Length == 0)
						throw new ExceptionMessage("Nelze zkontrolovat číslo verze.");
					String strVersionData = Encoding.UTF8.GetString(arrData);
					try
					{
						Decimal decLastVersion = ME.Ut.Obj.GetDecimal(strVersionData);
						return decLastVersion;
					}
					catch (Exception)
					{
						throw new ExceptionMessage("Nelze zkontrolovat číslo verze.");
					}
				}
				catch (WebException exc)
				{
					throw ProcessWebException(exc);
				}
				finally
				{
					if (objResponse != null)
					{
						objResponse.Close();
						objResponse = null;
					}
				}
			}
		}
		#region UploadLargeFile
		/// <summary>
		/// Starts a transfer to obtain its ID, then sends the data in order, in slices of at most
		/// ChunkSize bytes tagged with start position and length. The returned ID is what the
		/// caller's final request refers to. The same CallInfo is reused for every call, so in the
		/// end it describes the last chunk.
		/// </summary>
		String UploadLargeFile(Byte[] arrBinary, CallInfo info)
		{
			String strTransID = ExtraLoadStart(arrBinary, info);
			Int64 nPos = 0;
			while (nPos < arrBinary.Length)
			{
				Int64 nRemainingLength = arrBinary.Length - nPos;
				Int64 nCurrentLength = Math.Min(ChunkSize, nRemainingLength);
				ExtraLoadUploadChunk(arrBinary, strTransID, nPos, nCurrentLength, info);
				nPos += nCurrentLength;
			}
			return strTransID;
		}
		#region ExtraLoadStart
		/// <summary>
		/// Announces the total length and returns the server's reply text as the transport ID.
		/// </summary>
		String ExtraLoadStart(Byte[] arrBinary, CallInfo info)
		{
			return PostGetResponse("ExtraLoadStart"
											, "FileLength", arrBinary.Length.ToString()
											, info).ToUTF8();
		}
		#endregion
		#region ExtraLoadUploadChunk
		/// <summary>
		/// Copies the slice from nPosition of length nLength into its own array, which becomes the
		/// request body. The request goes through the instance sender, so credentials and client
		/// version are included.
		/// </summary>
		void ExtraLoadUploadChunk(Byte[] arrBinary, string strTransID, Int64 nPosition, Int64 nLength, CallInfo info)
		{
			Byte[] arrChunk = new Byte[nLength];
			for (Int64 i = 0; i < nLength; i++)
				arrChunk[i] = arrBinary[nPosition + i];
			SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "ExtraLoadUploadChunk";
			arrParams["TransportID"] = strTransID;
			arrParams["Position"] = nPosition.ToString();
			arrParams["Length"] = nLength.ToString();
			this.PostGetResponse(arrChunk, arrParams, info);
		}
		#endregion
		#endregion
		/// <summary>
		/// Reads the whole local file into memory and uploads it with the credentials passed in.
		/// </summary>
		public static void UploadFile(String strLocalSourcePath, String strWeb, String strTargetRelativeURL, String strName, String strPass)
		{
			Byte[] arrData = File.ReadAllBytes(strLocalSourcePath);
			UploadFile(arrData, strWeb, strTargetRelativeURL, strName, strPass);
		}
		/// <summary>
		/// Uses HttpClient.UploadBytes, which returns nothing to read, and sets ver and comp itself
		/// because it bypasses the shared sender. It sends no KlientVersion and no 'stack'.
		/// </summary>
		public void UploadFile(Byte[] arrData, String strTargetRelativeURL)
		{
			RequestCount++;
			SafeDictionary<String, string> arrParams = new SafeDictionary<string, string>();
			arrParams["fun"] = "UploadFile";
			arrParams["ver"] = strVersion;
			arrParams["comp"] = "none";
			arrParams["RelativeURL"] = strTargetRelativeURL;

			AddCredentials(arrParams);
			HttpClient.UploadBytes(URL, arrData, EMimeType.FormUrlEncoded, arrParams);
		}
		/// <summary>
		/// Static form for callers without a connection: credentials are written as given, and the
		/// endpoint is built from strWeb.
		/// </summary>
		public static void UploadFile(Byte[] arrData, String strWeb, String strTargetRelativeURL, String strName, String strPass)
		{
			using (Session sn = new Session())
			{
				SafeDictionary<String, String> arrParams = new SafeDictionary<string, string>();
				arrParams["fun"] = "UploadFile";
				arrParams["ver"] = strVersion;
				arrParams["comp"] = "none";
				arrParams["RelativeURL"] = strTargetRelativeURL;

				arrParams["AccountName"] = strName;
				arrParams["Pass"] = strPass;
				String strURL = Path.JoinPaths(strWeb, "shopconnect.aspx");
				HttpClient.UploadBytes(strURL, arrData, EMimeType.FormUrlEncoded, arrParams);
			}
		}
		#endregion
		#endregion
		#endregion
		#region UpdateKlientVersion
		/// <summary>
		/// Looks up the latest version first, so a failure there stops before any download. The
		/// installer is then saved in a FentaNex folder under the temporary directory and started
		/// with Web, NewVersionNo and OldVersionNo arguments, and the current process is killed.
		/// The ExceptionCloseApplication is reached only if control returns from Kill.
		/// </summary>
		public static void ProcessKlientVersionUpdate(String strWeb)
		{
			Decimal decLastVersion = GetLastKlientVersion(strWeb);
			String strUrlUpdate = "https://client.vendor.example/install/MarketKlientSetup.exe";
			Byte[] arrData = HttpClient.DownloadBytes(strUrlUpdate);
			String strTempPath = Path.GetTempFileName();
			String strDir1 = Path.GetDirectoryName(strTempPath);
			String strTempDir = Path.JoinPaths(strDir1, "/FentaNex/MarketKlientSetup.exe");
			String strArgs = "Web=" + strWeb + " NewVersionNo="
							 + decLastVersion + " OldVersionNo=" + KlientVersion;
			File.WriteAllBytes(strTempDir, arrData, 2000);
			Process.Start(strTempDir, strArgs);
			Process.GetCurrentProcess().Kill();
			throw new ExceptionCloseApplication();
		}
		/// <summary>
		/// Shows one of two information messages, depending on whether NeedsKlientVersionUpdate40
		/// reports a newer version, and reinstalls in both cases. The installer comes from the host
		/// in the ME_UPDATE_SERVER environment variable or from the built-in default. It is saved
		/// under the temporary directory and started with the quoted path of the running
		/// executable, then the current process is killed.
		/// </summary>
		public static void ProcessKlientVersionUpdate40(String strWeb = "http://www.hosting.example")
		{
			if (NeedsKlientVersionUpdate40(strWeb))
				ME.Ut.Message.Info("Byla vydána nová verze programu Market Klient. Stiskněte OK pro spuštění instalace.");
			else
				ME.Ut.Message.Info("Bude přeinstalován program Market Klient. Stiskněte OK pro spuštění instalace.");
			String strUrlUpdate = (Environment.GetEnvironmentVariable("ME_UPDATE_SERVER") ?? "https://client.hosting.example") + "/install/MarketKlientSTP.exe";
			Byte[] arrData = HttpClient.DownloadBytes(strUrlUpdate);
			String strTempPath = Path.GetTempFileName();
			String strDir1 = Path.GetDirectoryName(strTempPath);
			String strTempDir = Path.JoinPaths(strDir1, "/FentaNex/MarketKlientSTP.exe");
			String strArgs = "\"" + System.Windows.Forms.Application.ExecutablePath + "\"";
			File.WriteAllBytes(strTempDir, arrData, 2000);
			Process.Start(strTempDir, strArgs);
			Process.GetCurrentProcess().Kill();
			throw new ExceptionCloseApplication();
		}
		#region ProcessKlientVersionUpdate40 - old
		/// <summary>
		/// Downloads a zip archive, extracts it into an 'update' folder beside the executable and
		/// deletes the archive. It then writes batch.bat beside the executable, starts it hidden
		/// with the quoted executable path, and kills the current process.
		/// </summary>
		public static void ProcessKlientVersionUpdate40_old()
		{
			String strUrlUpdate = "https://client.hosting.example/install/Klient40.zip";
			Byte[] arrData = HttpClient.DownloadBytes(strUrlUpdate);
			String strFullPath = System.Windows.Forms.Application.ExecutablePath;
			String strOldDir = Path.GetDirectoryName(strFullPath);
			String strExeName = Path.GetFileNameWithoutExtension(strFullPath);
			String strUpdateDir = Path.JoinPaths(strOldDir, "/update");
			String strOutputZipPath = Path.JoinPaths(strUpdateDir, strExeName + ".zip");
			File.WriteAllBytes(strOutputZipPath, arrData, 2000);
			ME.Compression.Zip.DecompressAll(strOutputZipPath, strUpdateDir);
			File.Delete(strOutputZipPath, 1000);
			String strBatchPath = Path.JoinPaths(strOldDir, "batch.bat");
			Shopconnect.CreateBatch(strBatchPath);
			String strBatchParams = string.Format("\"{0}\" ", strFullPath);
			ProcessStartInfo psi = new ProcessStartInfo(strBatchPath, strBatchParams);
			psi.WindowStyle = ProcessWindowStyle.Hidden;
			Process process = Process.Start(psi);
			Process.GetCurrentProcess().Kill();
			throw new ExceptionCloseApplication();
		}

		public static void CreateBatch(String strPath)
		{
			// The batch keeps moving every file from 'update' into the current folder, repeating
			// while any .exe remains in 'update', that is until the moves succeed. It then runs
			// %1, the executable path passed as its first argument. Both 'update' and '.' resolve
			// against the working directory the batch runs in.
			String strContent =
				"echo off\r\n" +
				":1\r\n" +
				"MOVE /Y \"update\\*.*\" . > nul 2>&1\r\n" +
				"IF EXIST \"update\\*.exe\" (\r\n" +
				"goto :1\r\n" +
				")\r\n" +
				"%1\r\n";
			File.WriteAllText(strPath, strContent);
		}
		#endregion

		/// <summary>
		/// Runs the installer update only when NeedsKlientVersionUpdate reports a newer version.
		/// Since that check treats failures as no update, an unreachable server leaves the client
		/// as it is.
		/// </summary>
		public static void CheckUpdateKlientVersion__(String strWeb)
		{
			if (NeedsKlientVersionUpdate(strWeb))
				ProcessKlientVersionUpdate(strWeb);
		}
		#endregion
	}
}
