/*
 * Builds a batch of SQL requests on a client, carries it to a server as JSON bytes, and runs it
 * there inside one database transaction. The client factory stores the credentials and the logger
 * type name. The server factory rebuilds the same fields and the request list from bytes, so
 * SaveToJSDict and LoadFromJSDict must use the same keys. The Select, Insert, Update and Delete
 * helpers build requests that receive this instance. RunLocal runs the requests in list order
 * under TryTransaction and returns a TransactionResponse, recording a failure instead of throwing
 * it.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FentaNex.Collections.Generic;

namespace FentaNex.Data.RemoteSql// nävrh strany klienta
{
  //=====================================================================
  /// <summary>
  ///  Stran klienta, poadavek na dluhou dvku s databz
  /// </summary>
  public class TransactionRequest
  {
    /// <summary>
    /// These JSON keys are shared by SaveToJSDict and LoadFromJSDict, so renaming one breaks
    /// reading bytes written under the other name.
    /// </summary>
    private const string LIST_REQUEST = "List_Request";
    private const string ROLLBACK_TEST_MODE = "RollbackTestMode";
    private const string USER_NAME = "UserName";
    private const string PASSWORD = "Password";
    private const string REMOTE_LOGGER_CLASS_NAME = "RemoteLoggerClassName";
    //-----------------------
    public bool RollbackTestMode { get; set; } = false;
    /// <summary>
    /// Mode is set only by the two constructors, and LoadFromJSDict refuses to run unless it is
    /// Server.
    /// </summary>
    private readonly EMode Mode;
    public string UserName { get; private set; }
    public string Password { get; private set; }
    /// <summary>
    /// Holds the full type name of the client logger, which is sent in the JSON; the server
    /// constructor builds a logger from it through RemoteLoggerClassFactory. It is null when no
    /// logger was given.
    /// </summary>
    public string SQLLoggerTypeName;
    public SQLLogger SQLLogger;
    /// <summary>
    /// True when nothing has been added, or when the loaded request list was empty.
    /// </summary>
    public bool IsEmpty => Requests.Count == 0;
    public List<Request> Requests { get; private set; } = new List<Request>();
    // Tvorba z klienta: Npovda
    public static TransactionRequest CreateForClientSide(string strUserName,
      string strPassword, SQLLogger sqlLogger) =>
      new TransactionRequest(strUserName, strPassword, sqlLogger);
    // Vytvoen na serveru
    public static TransactionRequest CreateForServerSide(byte[] arrBytes) =>
      new TransactionRequest(arrBytes);

    //=====================================================================
    /// <summary>
    /// Konstruktor pro klientskou variantu
    /// </summary>
    private TransactionRequest(string strUserName, string strPassword,
      SQLLogger sqlLogger)
    {
      Mode = EMode.Client;
      UserName = strUserName;
      Password = strPassword;
      // Only the type name is kept; the client constructor does not assign the logger instance to
      // SQLLogger.
      SQLLoggerTypeName = sqlLogger?.GetType().FullName;
    }

    //=====================================================================
    /// <summary>
    /// Konstruktor pro serverovou variantu
    /// </summary>
    private TransactionRequest(byte[] arrBytes)
    {
      // Mode must be Server before LoadFromJSDict runs, because that method calls
      // CheckIsServerSide and would otherwise throw.
      Mode = EMode.Server;
      JSDict dict = JSDict.CreateFromJSONBytes(arrBytes);
      LoadFromJSDict(dict);
      //----------------------
      if (SQLLoggerTypeName.IsNotEmpty())
        SQLLogger = new RemoteLoggerClassFactory().Create(SQLLoggerTypeName);
    }

    //=====================================================================
    private int LastGeneratedID { get; set; }
    //=====================================================================
    /// <summary>
    /// Tvori a vraci unikatni IDs
    /// </summary>
    public int CreateUniqueID()
    {
      // A per-instance counter starting at 0, so the first call returns 1 and the next returns 2.
      // It is not saved in the JSON, so a rebuilt server instance starts over.
      int nResult = LastGeneratedID + 1;
      LastGeneratedID = nResult;
      return nResult;
    }

    //=====================================================================
    /// <summary>
    /// Zde se to zaha vkldat a mazat. Vzniklou odpov ulo do response
    /// </summary>
    private void RunRequests(SQLConnection sqlConnection,
      TransactionResponse transactionResponse)
    {
      // Runs the requests in list order, sharing one connection and one response object.
      foreach (Request request in Requests)
        request.Run(sqlConnection, transactionResponse);
    }
    //=====================================================================
    /// <summary>
    /// Provede poadavky na vzdlenm serveru
    /// </summary>
    public void RunRemote(RemoteConnectorClient remoteConnector)
    {
      // Delegates entirely to the connector, which receives this whole request.
      remoteConnector.RunRemote(this);
    }
    //=====================================================================
    /// <summary>
    /// Provede poadavek lokln na serveru
    /// </summary>
    public TransactionResponse RunLocal(SQLConnection sqlConnection)
    {
      // The response is created before the transaction so that it can report a failure even when
      // TryTransaction throws.
      TransactionResponse transactionResponse = new TransactionResponse(
        this);
      //------------------------
      try
      {
        sqlConnection.TryTransaction(() => RunRequests(sqlConnection,
          transactionResponse), IsolationLevel.Unspecified, RollbackTestMode);
      }
      catch (Exception ex)
      {
        // A failure already recorded in the response is kept; otherwise this exception's message
        // is stored. Either way the method returns the response normally.
        if (!transactionResponse.ExceptionThrown)
        {
          transactionResponse.ExceptionThrown = true;
          transactionResponse.ExceptionMessage = ex.Message;
        }
      }
      //--------------------
      return transactionResponse;
    }

    //=====================================================================
    private void LoadFromJSDict(JSDict dict)
    {
      // Kontrola ze jse sem na serverove strane
      CheckIsServerSide();
      //================================
      UserName = dict.GetString(USER_NAME);
      Password = dict.GetString(PASSWORD);
      SQLLoggerTypeName = dict.GetString(REMOTE_LOGGER_CLASS_NAME);
      //================================
      JSArray jsArray = dict.GetArrayChecked(LIST_REQUEST);
      Requests = JSArrayToListRequest(jsArray);
      //================================
      RollbackTestMode = dict.GetBoolOrDefault(ROLLBACK_TEST_MODE);
    }

    //=====================================================================
    public byte[] SaveToBytes()
    {
      // Writes the same fields LoadFromJSDict reads, password included, as bytes that
      // CreateForServerSide reads back.
      JSDict dict = SaveToJSDict();
      return dict.ToBytes();
    }
    //=====================================================================
    private JSDict SaveToJSDict()
    {
      JSDict jsDict = new JSDict
      {
        [USER_NAME] = UserName,
        [PASSWORD] = Password,
        [LIST_REQUEST] = ListRequestToJSArray(),
        [ROLLBACK_TEST_MODE] = RollbackTestMode,
        [REMOTE_LOGGER_CLASS_NAME] = SQLLoggerTypeName
      };
      return jsDict;
    }
    //========================================================================
    private JSArray ListRequestToJSArray() => Requests.
      Select(a => a.SaveToJSDict()).
        ToJSArray();
    //========================================================================
    private List<Request> JSArrayToListRequest(JSArray jsArray)
    {
      List<Request> arrResult = new List<Request>();
      foreach (object jsItem in jsArray)
      {
        // Every item must be a JSDict or ArgumentException is thrown, and an empty array yields an
        // empty list.
        JSDict dict = jsItem as JSDict;
        if (dict == null)
          throw new ArgumentException();
        Request request = Request.CreateFromJSDict(dict);
        //-------------
        arrResult.Add(request);
      }
      //------------
      return arrResult;
    }
    #region Add
    /// <summary>
    /// There is no duplicate check, so the same request can be added twice.
    /// </summary>
    public void Add(Request request) => Requests.Add(request);
    //------------------------
    public RequestSelect SelectAll(string strTableName)
    {
      ConditionAll condition = new ConditionAll();
      return new RequestSelect(this, strTableName, condition);
    }
    //------------------------
    public RequestSelect SelectByID(string strTableName, int nID) => new RequestSelect(this, strTableName,
      new ConditionColnameEQValue("ID", nID));

    //------------------------
    public RequestSelect SelectWhere(string strTableName, Condition where) => new RequestSelect(this, strTableName,
      where);
    //------------------------
    public RequestSelect SelectWhere(string strTableName, string strColumnName,
      object value) => new RequestSelect(this, strTableName,
      new ConditionColnameEQValue(strColumnName, value));

    //------------------------
    public RequestInsert Insert(string strTableName, string strIdentityColumnName = "ID") =>
     new RequestInsert(this, strTableName, strIdentityColumnName);

    //------------------------
    public RequestUpdate Update(string strTableName, string strIdentityColumnName = "ID") =>
      new RequestUpdate(this, strTableName, strIdentityColumnName);

    //------------------------
    public RequestDelete DeleteAll(string strTableName)
    {
      // DeleteAll uses ConditionAll, while DeleteByID compares the fixed column name "ID"; both
      // pass this instance to the new request.
      ConditionAll condition = new ConditionAll();
      return new RequestDelete(this, strTableName, condition);
    }
    //------------------------
    public RequestDelete DeleteByID(string strTableName, int nID)
    {
      ConditionColnameEQValue condition = new ConditionColnameEQValue("ID", nID);
      return new RequestDelete(this, strTableName, condition);
    }
    //------------------------
    public RequestDelete DeleteWhere(string strTableName,
      Condition where) =>
      new RequestDelete(this, strTableName, where);
    #endregion
    //----------------------
    public Request GetRequestByID(int nRequestID) =>
      Requests.First(a => a.ID == nRequestID);
    //----------------------
    public void SetRequestsID()
    {
      // Numbers the requests 1, 2, 3 by list position, overwriting earlier IDs.
      // TransactionResponse matches responses to requests by these IDs through GetRequestByID,
      // whose First throws InvalidOperationException when no request has the ID.
      for (int i = 0; i < Requests.Count; i++)
        Requests[i].ID = i + 1;
    }
    //======================================================================
    // Strana klienta / serveru
    private enum EMode
    {
      Client, Server
    }

    // pokud jsem server
    private void CheckIsServerSide()
    {
      // Guards the server-only loading path, so a client instance that reaches it throws.
      if (Mode != EMode.Server)
        throw new Exception("Tuto funkci lze volat jen na straně serveru");
    }
  }
}
