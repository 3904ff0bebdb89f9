/*
 * Helpers over HttpWebRequest for sending a POST body and reading the reply; the string and XML
 * setters encode their text and hand the bytes to SetRequestDataEx.
 */
using System;
using System.IO;
using System.Net;
using FentaNex.Net;

namespace ME;

public static class HttpWebRequestExtensions
{
	public static HttpWebResponse GetHttpWebResponse(this HttpWebRequest request)
	{
		return (HttpWebResponse) request.GetResponse();
	}

	/// <summary>
	/// After redirects the response URI can differ from strURL; any failure, from a malformed URL
	/// to a network error, gives null.
	/// </summary>
	public static string GetResponseURI(string strURL)
	{
		try
		{
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(strURL);
			using (WebResponse response = request.GetResponse())
			{
				return response.ResponseUri.AbsoluteUri;
			}
		}
		catch (Exception)
		{
			return null;
		}
	}

	public static string GetResponseString(this HttpWebRequest request)
	{
		using (WebResponse response = request.GetResponse())
		{
			return WebResponseExtension.GetResponseString(response);
		}
	}

	/// <summary>
	/// Headers are set before GetRequestStream opens the body, and ContentLength is the byte count,
	/// not the character count, e.g. "é" in UTF-8 counts 2.
	/// </summary>
	public static void SetRequestDataEx(this HttpWebRequest request, byte[] arrData, string strContentType)
	{
		request.Method = "POST";
		request.ContentType = strContentType;
		request.ContentLength = arrData.Length;
		using (Stream requestStream = request.GetRequestStream())
		{
			requestStream.Write(arrData, 0, arrData.Length);
			requestStream.Close();
		}
	}

	public static void SetRequestString(this HttpWebRequest request, string strData, System.Text.Encoding enc, string strContentType)
	{
		byte[] arrData = enc.GetBytes(strData);
		request.SetRequestDataEx(arrData, strContentType);
	}

	public static void SetRequestXML(this HttpWebRequest request, string strData, System.Text.Encoding enc)
	{
		request.SetRequestString(strData, enc, "text/xml");
	}
}
