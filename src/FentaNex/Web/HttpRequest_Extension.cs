/*
 * Extension helpers over ASP.NET HttpRequest. They build a log text of the URL, client and headers
 * with credential headers masked. They decompress the request body according to Content-Encoding,
 * installing at most one decompressor of each kind. Other helpers compare a computed ETag with
 * If-None-Match, read typed query-string values, split Accept-Encoding into the entries used by
 * the response filter, and build virtual paths. Parameter lookups search the form, then the query
 * string, then cookies.
 */
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Web;


namespace FentaNex.Web
{
	public static class HttpRequest_Extension
	{
		/// <summary>
		/// Lze jen v  Application_BeginRequest
		/// </summary>
		public static string ComposeHeadersForLog(this HttpRequest request)
		{
			TextBuilder tb = new TextBuilder();

			tb.AppendLine("\t** Data **");
			tb.AppendLine("\t\tUrl = \"" + request.Url.AbsoluteUri + "\"");
			tb.AppendLine("\t\tUser Host Address= \"" + request.UserHostAddress + "\"");
			tb.AppendLine("\t\tUser Host Name= \"" + request.UserHostName + "\"");

			tb.AppendLine("\t** Headers **");
			foreach(string strKey in request.Headers.AllKeys)
			{
				string strValue = request.Headers[strKey];
				// Authorization, Proxy-Authorization and Cookie values are replaced by *** so
				// credentials are not written to the log, while the header name is still listed.
				if(IsSensitiveHeader(strKey))
					strValue = "***";

				string strHeader = "\t\t\"" + strKey + "\" = \"" + strValue + "\"";
				tb.AppendLine(strHeader);
			}

			return tb.ToString();
		}

		private static bool IsSensitiveHeader(string strKey)
		{
			// Case is ignored, so a header sent as "cookie" or "AUTHORIZATION" is masked too.
			return string.Equals(strKey, "Authorization", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(strKey, "Proxy-Authorization", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(strKey, "Cookie", StringComparison.OrdinalIgnoreCase);
		}

		public static void CreateRequestFilter(this HttpRequest req)
		{
			string strEncoding = ContentEncodingCompression(req);

			// Only the exact values gzip and deflate install a filter. A missing header, any other
			// value, or a combined value such as "gzip, deflate" leaves the body unchanged.
			switch(strEncoding)
			{
				case "gzip": AddFilterGZip(req); break;
				case "deflate": AddFilterDeflate(req); break;
			}
		}

		public static string ReadAllInputString(this HttpRequest request)
		{
			// The whole body is decoded as UTF-8, whatever charset the request declares.
			byte[] arData = request.InputStream.ToArray();
			return System.Text.Encoding.UTF8.GetString(arData);
		}

		public static bool DoesRequestedETagMatchFromFilex(this HttpRequest request, string strLocalPath, KešPolicy kešPolicy)
		{
			// A null policy counts as ETags enabled, because null ?? true gives true. Only an
			// explicit UseHeaderETag of false returns early.
			if(false == (kešPolicy?.UseHeaderETag ?? true))
				return false;

			string strProvidedETag = HttpResponse_Extension.GetETagFromFile(strLocalPath);
			// This is plain string equality. An absent header yields null, so the result is false
			// unless the computed tag is null as well. A header listing several tags is not split.
			return (strProvidedETag == request.IfNoneMatch());
		}

		public static bool DoesRequestedETagMatchx(this HttpRequest request, byte[] arrData, KešPolicy cachePolicy)
		{
			if(false == (cachePolicy?.UseHeaderETag ?? true))
				return false;

			string strProvidedETag = HttpResponse_Extension.GetETagFromData(arrData);
			return (strProvidedETag == request.IfNoneMatch());
		}

		public static bool IsHttps(this HttpRequest request)
		{
			// Uri.Scheme is lower-case, so the comparison with "https" needs no case folding.
			return request.Url.Scheme == "https";
		}

		public static string Referrer(this HttpRequest request)
		{
			return request.UrlReferrer?.AbsoluteUri;
		}

		public static string QueryStringOrError(this HttpRequest request, string strKey, string strErrorMessage = null)
		{
			string strValue = request.QueryString[strKey];

			// When IsEmpty holds for the value, an ExceptionMessage is thrown. Without a caller
			// message, a default text naming the key is used.
			if(strValue.IsEmpty())
			{
				if(strErrorMessage == null)
					strErrorMessage = $"Není definován povinný parametr '{strKey}'";

				throw new ExceptionMessage(strErrorMessage);
			}

			return strValue;
		}

		/// <summary>
		/// Falls back to nDefault both when the key is absent and when the value does not parse,
		/// e.g. "abc" or "1.5" give nDefault.
		/// </summary>
		public static int Query_Int(this HttpRequest request, string strKey, int nDefault) => request.Query_IntX(strKey) ?? nDefault;

		public static int? Query_IntX(this HttpRequest request, string strKey)
		{
			string str = request.QueryString[strKey];
			if(str == null)
				return null;

			// NumberStyles.Integer allows surrounding whitespace and a leading sign but no
			// thousands separators. So " 12 " gives 12, "1,000" gives null, and values outside the
			// int range give null.
			bool bParsed = int.TryParse(str, System.Globalization.NumberStyles.Integer, Culture.enUS, out int nValue);
			if(bParsed)
				return nValue;

			return null;
		}

		public static string Query_NonemptyStringOrDefault(this HttpRequest request, string strKey, string strDefault)
		{
			string str = request.QueryString[strKey];
			return str.IsNotEmpty() ? str : strDefault;
		}

		public static string IfModifiedSince(this HttpRequest request) { return request.Headers["If-Modified-Since"]; }
		public static string AcceptEncoding(this HttpRequest request) { return request.Headers["Accept-Encoding"]; }
		public static string IfNoneMatch(this HttpRequest request) { return request.Headers["If-None-Match"]; }

		public static bool AcceptGZip(this HttpRequest request)
		{
			string strAccept = request.AcceptEncoding();
			// This is a substring test: gzip counts as accepted when the header contains "gzip"
			// but not the text "gzip;q=0".
			return strAccept.ContainsSafe("gzip") && (false == strAccept.ContainsSafe("gzip;q=0"));
		}

		/// <summary>
		/// Unlike AcceptGZip, no quality value is checked here.
		/// </summary>
		public static bool AcceptDeflate(this HttpRequest request) { return request.AcceptEncoding().ContainsSafe("deflate"); }

		public static string HostDomain(this HttpRequest request)
		{
			return request.Url.Host;
		}

		public static string WebTitlePageURL(this HttpRequest request, bool bIsHttpsRequired)
		{
			Uri uri = request.Url;

			string strScheme = bIsHttpsRequired ? "https" : uri.Scheme;
			return strScheme + "://" + uri.Host;
		}

		/// <summary>
		/// Only the presence of the debug key matters, so even "debug=" with an empty value turns
		/// it on.
		/// </summary>
		public static bool IsKlientEditMode(this HttpRequest request) => null != request.QueryString["debug"];

		/// <remarks>e.g. /index.htm?a=b, ~/index.htm?a=b</remarks>
		public static string VirtualPathDecoded(this HttpRequest request)
		{
			// UrlDecode resolves percent escapes and also turns + into a space.
			return HttpUtility.UrlDecode(request.VirtualPath());
		}
		public static string VirtualPath(this HttpRequest request)
		{
			// AbsolutePath is still percent-encoded and has no query. The root maps to
			// ~/default.aspx, and any other path gets a ~ prefix, e.g. /shop/a.aspx becomes
			// ~/shop/a.aspx.
			string strVirtualPath = request.Url.AbsolutePath;
			if((strVirtualPath.IsEmpty()) || (strVirtualPath == "/"))
				return "~/default.aspx";

			return "~" + strVirtualPath;
		}

		public static string[] ParamKeys(this HttpRequest req)
		{
			var mn = new Mnozina<string>();
			// Reading Form can raise a request validation error. In that case form keys are
			// skipped and the query and cookie keys are still collected.
			try
			{
				mn.AddRange(req.Form.AllKeys);
			}
			catch(HttpRequestValidationException) {}

			mn.AddRange(req.QueryString.AllKeys);
			// Repeated cookie names are removed before adding.
			mn.AddRange(req.Cookies.AllKeys.Distinct());

			// Null and empty keys are dropped; a query string "?x" yields a null key, for example.
			mn.Remove(null);
			mn.Remove("");
			return mn.ToArray();
		}

		/// <summary>
		/// Vrátí hodnotu features. Hodnota může být null.
		/// </summary>
		public static string ParamFirst(this HttpRequest req, string strName)
		{
			// Only null falls through to the next source, so an empty form value still stops the
			// search before the query string and cookies.
			string str = req.Form[strName];
			if(str != null)
				return str;

			//QueryString vychází z GET, ale  nechytne odeslaný null
			str = req.QueryString[strName];
			if(str != null)
				return str;

			HttpCookie Cookie = req.Cookies[strName];
			if(Cookie == null)
				return null;

			str = Cookie.Value;
			return str;
		}



		public static string ContentEncodingCompression(this HttpRequest req) { return req.Headers["Content-Encoding"]; }

		public static string[] AcceptEncodings(this HttpRequest request)
		{
			string strValue = request.AcceptEncoding();

			// A blank header gives an empty array; otherwise the value is split on commas.
			if(strValue.IsEmptyTrim())
				return new string[] { };

			return strValue.SplitAndTrim(',');
		}

		public static void AddFilterGZip(this HttpRequest request)
		{
			// Guards against wrapping the body in a second decompressor of the same type; a filter
			// of another kind is wrapped as usual.
			if(request.Filter is GZipStream)
				throw new Exception("Duplicitní použití GZipStream");

			// The new stream wraps the current filter, so input reads pass through gzip decoding.
			request.Filter = new GZipStream(request.Filter, CompressionMode.Decompress);
		}
		public static void AddFilterDeflate(this HttpRequest request)
		{
			if(request.Filter is DeflateStream)
				throw new Exception("Duplicitní použití DeflateStream");

			request.Filter = new DeflateStream(request.Filter, CompressionMode.Decompress);
		}

		/// <summary>
		/// <para>Když se aplikace spouští na MSDN Debug serveru, tak obskočí (zrejme pouziva System.Web.Hosting.DefaultHost : System.Web.Hosting.ISmallWebServerHost)
		/// ApplicationStart, BeginRequest, EndRequest, ale v Application_Error() se HttpContext ztrácí, a nelze pak zjistit Request.Url, Response atd</para>
		/// </summary>
		public static bool UsesMsvcWebServer(this HttpRequest request)
		{
			// Only plain http on a localhost port matches; https or any other host returns false.
			return request.Url.AbsoluteUri.StartsWith("http://localhost:");
		}
	}

}
