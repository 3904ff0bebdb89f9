/*
 * Implements a JSON remote procedure call over HTTP. The client wraps a function name, a parameter
 * dictionary and credentials in a RemoteCallRequest, posts it as UTF-8 JSON to ApiURL and parses
 * the reply into a RemoteCallResponse. On the server, RemoteCallServer rebuilds the request from
 * the body, has IRemoteCallServerFunctions check the credentials and run the function, and writes
 * back either the return value or a RemoteCallException. Each message class reads and writes its
 * own fixed dictionary keys, so both sides must agree on them.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Web;

namespace FentaNex.Cms.Api
{
	public class RemoteCallClient
	{
		public Uri ApiURL { get; }

		public RemoteCallClient(Uri apiURL)
		{
			this.ApiURL = apiURL;
		}

		/// <summary>
		/// Returns the server's ReturnValue dictionary. When the reply carries an exception, it is
		/// thrown here instead, so a server-side failure reaches the caller as a
		/// RemoteCallException with the remote type name and stack trace.
		/// </summary>
		public JSDict CallServer(string functionName, JSDict functionParams, RemoteCallCredentials credentials)
		{
			var oRequest = new RemoteCallRequest()
			{
				FunctionName = functionName,
				FunctionParams = functionParams,
				Credentials = credentials
			};

			var strJSON = oRequest.SaveToJSDict().JSON;

			var responseJSON = RawCallToServer(strJSON);

			var responseJSDict = JSDict.CreateFromJSONString(responseJSON);
			var response = RemoteCallResponse.CreateFromJSDict(responseJSDict);
			if (response.Exception != null) throw response.Exception;

			return response.ReturnValue;
		}

		private string RawCallToServer(string strJSON)
		{
			// Both directions use UTF-8, matching the decoding in RemoteCallServer.ProcessRequest.
			// UploadData sends the bytes as a POST body.
			var bytes = System.Text.Encoding.UTF8.GetBytes(strJSON);
			var webClient = new System.Net.WebClient();
			byte[] response = webClient.UploadData(this.ApiURL, bytes);
			return System.Text.Encoding.UTF8.GetString(response);
		}
	}

	public class RemoteCallCredentials
	{
		private const string ACCOUNT_NAME = "AccountName";
		private const string PASSWORD = "Password";

		public string AccountName { get; set; }
		public string Password { get; set; }

		public RemoteCallCredentials()
		{

		}

		public RemoteCallCredentials(JSDict dict)
		{
			// Reads the same keys that SaveToJSDict writes, so credentials survive the trip
			// through JSON.
			this.AccountName = dict.GetStringChecked(ACCOUNT_NAME);
			this.Password = dict.GetStringChecked(PASSWORD);
		}


		public JSDict SaveToJSDict()
		{
			var oDict = new JSDict();

			oDict[ACCOUNT_NAME] = this.AccountName;
			oDict[PASSWORD] = this.Password;

			return oDict;
		}
	}

	/// <summary>
	/// Carries a failure across the wire. The remote stack trace goes in StackTraceEx because the
	/// base StackTrace only describes where this instance was thrown locally.
	/// </summary>
	public class RemoteCallException : Exception
	{
		private const string MESSAGE = "Message";
		private const string ORIGINAL_EXCEPTION_TYPE_NAME = "OriginalExceptionTypeName";
		private const string STACK_TRACE_EX = "StackTraceEx";

		public string OriginalExceptionTypeName { get; }
		public string StackTraceEx { get; }

		public static RemoteCallException CreateFromJSDict(JSDict dict)
		{
			var strMessage = dict.GetStringChecked(MESSAGE);
			var strOriginalExceptionTypeName = dict.GetStringChecked(ORIGINAL_EXCEPTION_TYPE_NAME);
			var strStackTraceEx = dict.GetStringChecked(STACK_TRACE_EX);
			return new RemoteCallException(strMessage, strOriginalExceptionTypeName, strStackTraceEx);
		}

		public RemoteCallException(string strMessage, string strOriginalExceptionTypeName, string strStackTrace) : base(strMessage)
		{
			this.OriginalExceptionTypeName = strOriginalExceptionTypeName;
			this.StackTraceEx = strStackTrace;
		}

		public JSDict SaveToJSDict()
		{
			var oDict = new JSDict();
			oDict[MESSAGE] = this.Message;
			oDict[ORIGINAL_EXCEPTION_TYPE_NAME] = this.OriginalExceptionTypeName;
			oDict[STACK_TRACE_EX] = this.StackTraceEx;
			return oDict;
		}
	}

	public class RemoteCallRequest
	{
		private const string FUNCTION_NAME = "FunctionName";
		private const string FUNCTION_PARAMS = "FunctionParams";
		private const string CREDENTIALS = "Credentials";

		public string FunctionName { get; set; }
		public JSDict FunctionParams { get; set; }
		public RemoteCallCredentials Credentials { get; set; }

		public static RemoteCallRequest CreateFromData(string strJSON)
		{
			return new RemoteCallRequest(JSDict.CreateFromJSONString(strJSON));
		}

		public static RemoteCallRequest CreateFromData(JSDict dict)
		{
			return new RemoteCallRequest(dict);
		}

		public RemoteCallRequest()
		{

		}

		/// <summary>
		/// Reads the keys that SaveToJSDict writes. The credentials arrive as a nested dictionary
		/// and are turned into RemoteCallCredentials.
		/// </summary>
		public RemoteCallRequest(JSDict dict)
		{
			this.FunctionName = dict.GetStringChecked(FUNCTION_NAME);
			this.FunctionParams = dict.GetDictChecked(FUNCTION_PARAMS);

			var oCredentialsDict = dict.GetDictChecked(CREDENTIALS);
			this.Credentials = new RemoteCallCredentials(oCredentialsDict);
		}

		public JSDict SaveToJSDict()
		{
			var oDict = new JSDict();
			oDict[FUNCTION_NAME] = this.FunctionName;
			oDict[FUNCTION_PARAMS] = this.FunctionParams;
			// Credentials must be set before saving, because their SaveToJSDict is called without
			// a null check.
			oDict[CREDENTIALS] = this.Credentials.SaveToJSDict();
			return oDict;
		}
	}

	public class RemoteCallResponse
	{
		private const string RETURN_VALUE = "ReturnValue";
		private const string EXCEPTION = "Exception";

		public JSDict ReturnValue { get; set; }
		public RemoteCallException Exception { get; set; }

		public static RemoteCallResponse CreateFromReturnValue(JSDict dictReturnValue)
		{
			return new RemoteCallResponse() { ReturnValue = dictReturnValue };
		}

		public static RemoteCallResponse CreateFromException(RemoteCallException exception)
		{
			return new RemoteCallResponse() { Exception = exception };
		}

		public static RemoteCallResponse CreateFromJSDict(JSDict dict)
		{
			return new RemoteCallResponse(dict);
		}


		private RemoteCallResponse()
		{

		}

		private RemoteCallResponse(JSDict dict)
		{
			// Uses GetDict rather than the checked readers, because a response holds only one of
			// the two parts. A missing exception dictionary means the call succeeded.
			this.ReturnValue = dict.GetDict(RETURN_VALUE);
			var oExceptionDict = dict.GetDict(EXCEPTION);
			this.Exception = oExceptionDict != null ? RemoteCallException.CreateFromJSDict(oExceptionDict) : null;
		}

		public JSDict SaveToJSDict()
		{
			var oDict = new JSDict();
			oDict[RETURN_VALUE] = this.ReturnValue;
			oDict[EXCEPTION] = this.Exception?.SaveToJSDict();
			return oDict;
		}

		public void WriteToHttpResponse(System.Web.HttpResponse response)
		{
			var oJSDict = this.SaveToJSDict();
			var strJSON = oJSDict.JSON;
			response.WriteJSON( strJSON );
		}
	}

	public class RemoteCallServer
	{
		public RemoteCallServer(IRemoteCallServerFunctions serverFunctions)
		{
			this.ServerFunctions = serverFunctions;
		}

		IRemoteCallServerFunctions ServerFunctions { get; }

		/// <summary>
		/// An exception from any step, such as CheckCredentials, ends the call before CallFunction
		/// runs and is written as an exception response. The client therefore always gets a JSON
		/// body it can parse.
		/// </summary>
		public void ProcessRequest(System.Web.HttpContext context)
		{
			try
			{
				var requestData = context.Request.InputStream.ToArray();
				var strRequestJSON = System.Text.Encoding.UTF8.GetString(requestData);
				var requestJSDict = JSDict.CreateFromJSONString(strRequestJSON);
				var requestObj = new RemoteCallRequest(requestJSDict);

				this.ServerFunctions.CheckCredentials(requestObj.Credentials);

				var apiResponse = this.ServerFunctions.CallFunction(
					strFunctionName: requestObj.FunctionName,
					dictFunctionParams: requestObj.FunctionParams
				);

				MakeResponseFromReturnValue(apiResponse, context.Response);
			}
			catch (RemoteCallException rcEx)
			{
				// A RemoteCallException is sent as it is, keeping its recorded type name and stack
				// trace.
				MakeResponseFromException(rcEx, context.Response);
			}
			catch (Exception e)
			{
				// Other exceptions are wrapped with their full type name and stack trace, so the
				// client sees what actually failed.
				var rcEx = new RemoteCallException(e.Message, e.GetType().FullName, e.StackTrace);
				MakeResponseFromException(rcEx, context.Response);
			}
		}

		private void MakeResponseFromReturnValue(CmsApiResponse apiResponse, System.Web.HttpResponse httpResponse)
		{
			// The function's CmsApiResponse becomes the ReturnValue dictionary, and Exception
			// stays null.
			var jsReturnValue = apiResponse.SaveToJSDict();
			var oResponse = RemoteCallResponse.CreateFromReturnValue(jsReturnValue);
			oResponse.WriteToHttpResponse(httpResponse);
		}

		private void MakeResponseFromException(RemoteCallException ex, System.Web.HttpResponse httpResponse)
		{
			var oResponse = RemoteCallResponse.CreateFromException(ex);
			oResponse.WriteToHttpResponse(httpResponse);
		}

	}
}
