/*
 * Carries the results of a TransactionRequest back from server to client. On the server, RunLocal
 * creates a response and passes it to each request it runs, and SaveToBytes writes it as JSON. On
 * the client, the byte constructor reads that JSON and rethrows any server failure. It then hands
 * each Response to the request at the same list position.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using System;
using System.Collections.Generic;

namespace FentaNex.Data.RemoteSql
{
  //=====================================================================
  /// <summary>
  /// Reakce na dlouhy transakini poadavek
  /// </summary>
  public class TransactionResponse
  {
    /// <summary>
    /// These JSON keys are read by LoadFromJSDict and written by SaveToJSDict, so both sides must
    /// agree on them.
    /// </summary>
    public const string RESPONSES = "Responses";
    public const string EXCEPTION_THROWN = "ExceptionThrown";
    public const string EXCEPTION_MESSAGE = "ExceptionMessage";
    //-----------------------
    public bool ExceptionThrown;
    public string ExceptionMessage;
    public SafeDictionary<RowMemoryIdent, int> AutoIdentities { get; } =
      new SafeDictionary<RowMemoryIdent, int>();
    //------------
    public TransactionRequest TransactionRequest { get; }
    public List<Response> Responses { get; private set; } = new List<Response>();

    //=============================
    /// <param name="transactionRequest">Pvodni poadavek - 
    /// vzniklou odpov ukldm do ne</param>
    public TransactionResponse(TransactionRequest transactionRequest)
    {
      TransactionRequest = transactionRequest;
    }

    //=============================
    /// <summary>
    /// Vyvoln v klientu
    /// </summary>
    public TransactionResponse(JSDict dict,
      TransactionRequest transactionRequest) : this(transactionRequest)
    {
      // Vyplnn podle JSON s vsledkem z serveru
      LoadFromJSDict(dict);
    }

    //=====================================================================
    public TransactionResponse(byte[] arrBytes, TransactionRequest transactionRequest)
      : this(JSDict.CreateFromJSONBytes(arrBytes), transactionRequest)
    {
      // A server-side failure is raised on the client as an ExceptionMessage exception carrying
      // the server's message, before any count check.
      if (ExceptionThrown)
        throw new ExceptionMessage(ExceptionMessage);

      // Kontrola ze pvodn poadavek m stejnou velikost jako odpov
      int nRequestsCount = transactionRequest.Requests.Count;
      // The pairing below is by position, so the counts must match: 3 requests need exactly 3
      // responses, or ArgumentException is thrown.
      if (nRequestsCount != Responses.Count)
        throw new ArgumentException();

      // Proste stejn poadavek peout do response
      for (int nRequestsIndex = 0; nRequestsIndex < nRequestsCount;
        nRequestsIndex++)
        transactionRequest.Requests[nRequestsIndex].SetResponse(
          Responses[nRequestsIndex]);
    }

    //=====================================================================
    public byte[] SaveToBytes()
    {
      JSDict dict = SaveToJSDict();
      return dict.ToBytes();
    }

    //=========================================================================
    private void LoadFromJSDict(JSDict dict)
    {
      // Responses are parsed first, and parsing them needs TransactionRequest, which the chained
      // constructor has already set.
      JSArray jsArray = dict.GetArrayChecked(RESPONSES);
      JSArrayToResponses(jsArray);
      //--------------
      ExceptionThrown = dict.GetBoolOrDefault(EXCEPTION_THROWN);
      ExceptionMessage = dict.GetString(EXCEPTION_MESSAGE);
    }

    //=========================================================================
    private JSDict SaveToJSDict()
    {
      JSDict jsDict = new JSDict
      {
        [RESPONSES] = ResponsesToJSArray(),
        [EXCEPTION_THROWN] = ExceptionThrown,
        [EXCEPTION_MESSAGE] = ExceptionMessage
      };

      return jsDict;
    }

    //======================================================================
    private void JSArrayToResponses(JSArray jsArray)
    {
      // Pokus se vyprzdnit
      //----------------------
      Responses.Clear();
      //----------------------
      foreach (object jsItem in jsArray)
      {
        // Each item must be a JSDict. Its request ID finds the matching request, which is passed
        // to Response.CreateFromJSDict, and an ID with no matching request makes GetRequestByID
        // throw.
        if (jsItem is JSDict itemDict)
        {
          // Na tohle je layout - soupatku requestu a response
          int nRequestID = Response.GetRequestID(itemDict);
          Request pairedRequest = TransactionRequest.GetRequestByID(
            nRequestID);

          Response response = Response.CreateFromJSDict(itemDict,
            pairedRequest);
          // Responses keep the JSON order, which the byte constructor then matches to Requests by
          // index.
          Responses.Add(response);
        }
        else
          throw new ArgumentException();
      }
    }

    //======================================================================
    private JSArray ResponsesToJSArray()
    {
      JSArray result = new JSArray();
      // Writes the responses in list order, the same order the client later pairs by index.
      foreach (Response response in Responses)
      {
        JSDict jsDict = response.SaveToJSDict();
        result.Add(jsDict);
      }

      return result;
    }
  }
}
