/*
 * Downloads a URL and turns the body into a parsed ME.Html.Doc. Download reads all bytes inside
 * the response's using block, because GetHTMLDocument still needs the response's headers and URI.
 * GetHTMLInString decodes only HTML or XML content types with the reported charset, and the chosen
 * code page and the response URI are stored on the document.
 */
using System;

namespace FentaNex.Net
{
    public class HttpClient_HtmlDoc
    {
        public static ME.Html.Doc Download(string strURL, int? nTimeoutSeconds = null)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.TimeoutSeconds = nTimeoutSeconds;
            using (HttpClientResponse response = httpClient.GetResponse(strURL))
            {
                byte[] arrBytes = response.GetResponseStream_Bytes();

			    return GetHTMLDocument(response, arrBytes);
            }
        }

		private static ME.Html.Doc GetHTMLDocument(HttpClientResponse response, byte[] arrBytes)
		{
			int nUsedCodePage;
			string strHTMLInString = GetHTMLInString(response, arrBytes, out nUsedCodePage);

			ME.Html.Doc doc = new ME.Html.Doc();
			doc.LoadFromString(strHTMLInString);
			doc.URL = response.ResponseUri.AbsoluteUri;
			doc.UsedCodePage = nUsedCodePage;

			return doc;
		}

		private static string GetHTMLInString(HttpClientResponse response, byte[] arrBytes, out int nUsedCodePage)
		{
			nUsedCodePage = 0;

			string strContentType = response.ContentType;
			string strCharset = response.ContentEncoding;
			// Substring checks also accept values with parameters, e.g. "text/html;
			// charset=utf-8"; any other or missing type gives null text and code page 0.
			if (strContentType == null ||
				(strContentType != "text/html" && strContentType != "text/xml"
				&& strContentType.IndexOf("text/html") < 0 && strContentType.IndexOf("text/xml") < 0 && strContentType.IndexOf("application/xml") < 0))
				return null;

			return ME.Html.HtmlDecoder.GetHTMLInString(arrBytes, strCharset, out nUsedCodePage);
		}
    }
}
