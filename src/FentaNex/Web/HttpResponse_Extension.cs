/*
 * Extension methods on ASP.NET HttpResponse that send a body with HTTP caching, conditional 304
 * replies and gzip encoding, plus helpers that write typed text bodies and error replies. The
 * high-level writers first check whether the client's copy is current, by ETag match or by
 * If-Modified-Since against a last-write time; if it is, they set status 304 and write nothing.
 * Otherwise they set Expires and max-age, Last-Modified or ETag, and the content type, install
 * compression, and then write the bytes. A KešPolicy switches the ETag and If-Modified-Since steps
 * on or off. Redirection is signalled by throwing ExceptionForcedRedirection.
 */
using System;
using System.Diagnostics;
using System.IO.Compression;
using System.Text;
using System.Web;
using System.Web.Hosting;
using FentaNex.Sys;
using FentaNex.IO;

namespace FentaNex.Web
{
	public static class HttpResponse_Extension
	{
		#region HIGH-LEVEL
		public static void WriteDataToResponse(this HttpResponse response, HttpRequest request, byte[] arrData, EFileCompressionState eCompressionState, string strContentType, KešPolicy cachePolicy = null)
		{
			// The default policy turns ETag and If-Modified-Since off for text/html and on for
			// every other type; SetETagFromData below dereferences the policy, so it must not stay
			// null.
			if(cachePolicy == null)
				cachePolicy = KešPolicy.CreateDefaultPolicy(strContentType);

			// A matching ETag gives 304 with no body and none of the headers set in the else
			// branch.
			if(request.DoesRequestedETagMatchx(arrData, cachePolicy))
			{
				response.StatusCode = 304;
			}
			else
			{
				// Order matters: the caching headers and the compression filter are set before
				// BinaryWrite, so the body goes out with them and through the gzip stream.
				response.SetMaxAgeExpirationSmart(request, 365);
				response.SetETagFromData(arrData, cachePolicy);
				response.ContentType = strContentType;
				response.CompressOutput(request, eCompressionState);
				response.BinaryWrite(arrData);
			}
		}


		public static void WriteLocalFileToResponse(this HttpResponse response, HttpRequest request, string strLocalPath, string strMimeType, EFileCompressionState eCompressionState, KešPolicy cachePolicy = null)
		{
			// A null last-write time is treated as a missing file and throws ExceptionNotFound
			// before any header is touched; a blank MIME type then throws ArgumentNullException.
			DateTime? dtxLastWriteTime = File.GetLastWriteTime(strLocalPath);
			if(dtxLastWriteTime == null) 
				throw new ExceptionNotFound("Not found: " + strLocalPath, strLocalPath);
			if(strMimeType.IsEmptyTrim())
				throw new ArgumentNullException();

			// True means status 304 was set, so no body is sent.
			if(response.SetCachingHeaders(request, strMimeType, dtxLastWriteTime, cachePolicy))
				return;

			// A pre-gzipped file sent to a client without gzip support is inflated in memory and
			// written plainly, with no Content-Encoding header, because CompressOutput throws for
			// this combination.
			if(eCompressionState == EFileCompressionState.GZip && !request.AcceptGZip())
			{
				// Musíme gzip-ovaný stream nejdříve dekomprimovat
				byte[] arrGZipedContent = File.ReadAllBytes(strLocalPath);
				byte[] arrContent = arrGZipedContent.DecompressGZip();
				response.BinaryWrite(arrContent);
			}
			else
			{
				// Pokud stajama poslat bez komprese, nebo s kompresí a klient akceptuje GZip
				try
				{
					// For Uncompressed with a client that accepts gzip, this wraps the output in a
					// GZipStream; for GZip the file bytes are already compressed and only the
					// header is added.
					response.CompressOutput(request, eCompressionState);
					response.TransmitFile(strLocalPath);

					if(GlobalStopwatch.USE_DEBUG_WINDOW_OUTPUT)
						Debug.WriteLine($"TRANSMIT FILE: {strLocalPath} \t[{Math.Round(GlobalStopwatch.ElapsedMS, 3)}]");
				}
				catch(Exception)
				{
					// Clearing drops the buffered content output, such as a partly written body,
					// before the exception propagates.
					response.Clear();
					throw;
				}
			}
		}

		public static bool SetCachingHeaders(this HttpResponse response, HttpRequest request, string strMimeType, DateTime? dtxLastWriteTime, KešPolicy cachePolicy = null)
		{
			if(cachePolicy == null)
			{
				// The flag is true for every type except text/html, so HTML gets neither ETag nor
				// If-Modified-Since handling; the resulting policy is the same as
				// KešPolicy.CreateDefaultPolicy.
				bool bTextHtml = strMimeType != "text/html";
				cachePolicy = new KešPolicy()
				{
					UseHeaderETag = bTextHtml,
					UseHeaderIfModifiedSince = bTextHtml,
					UseLocalFileCache = true
				};
			}

			// The content type is set even when a 304 follows.
			response.ContentType = strMimeType;
			if(response.SetResponse304IfNotModidied(request, dtxLastWriteTime, cachePolicy))
				return true;

			// Expires and max-age are set only when the query string asks for them; see
			// ComputeDays.
			response.SetMaxAgeExpirationSmart(request, 365);
			response.SetLastModified(dtxLastWriteTime, cachePolicy);
			return false;
		}
		#endregion

		#region SET 304
		public static bool SetResponse304IfNotModidied(this HttpResponse response, HttpRequest request, string strLocalPath, KešPolicy cachePolicy)
		{
			DateTime? dtxLastWriteTime = File.GetLastWriteTime(strLocalPath);
			return SetResponse304IfNotModidied(response, request, dtxLastWriteTime, cachePolicy);
		}

		public static bool SetResponse304IfNotModidied(this HttpResponse response, HttpRequest request, DateTime? dtxLastWriteTime, KešPolicy cachePolicy)
		{
			// A null policy counts as enabled; a policy with UseHeaderIfModifiedSince off never
			// yields 304 here.
			if(!(cachePolicy?.UseHeaderIfModifiedSince ?? true))
				return false;

			// Nastavení na 304, pokud nejpozději přislané verze souboru nejsou novější než soubory na serveru
			string strIfModifiedSince = request.IfModifiedSince();
			if(strIfModifiedSince == null) return false;

			DateTime dtClientLastModified;
			if(!DateTime.TryParse(strIfModifiedSince, out dtClientLastModified)) return false;

			// The one-second allowance covers HTTP dates that carry whole seconds while file times
			// keep fractions. For example, a file written at 10:00:00.600 and a header of 10:00:00
			// give 10:00:01, which is not earlier than 10:00:00.600, so the reply is 304. A
			// missing last-write time never yields 304.
			if(dtxLastWriteTime == null || dtClientLastModified.AddSeconds(1.0) < dtxLastWriteTime.Value) 
				return false;

			response.StatusCode = 304; 
			return true;
		}

		/// <summary>
		/// Same test as the policy overload, without the policy check; the file's last-write time
		/// is read only after the header has parsed.
		/// </summary>
		public static bool SetResponse304IfNotModidied(this HttpResponse response, HttpRequest request, string strLocalPath)
		{
			// Nastavení na 304, pokud nejpozději přislané verze souboru nejsou novější než soubory na serveru
			string strIfModifiedSince = request.IfModifiedSince();
			if(strIfModifiedSince == null) return false;

			DateTime dtClientLastModified;
			if(!DateTime.TryParse(strIfModifiedSince, out dtClientLastModified)) return false;

			DateTime? dtxLocalLastModified = File.GetLastWriteTime(strLocalPath);
			if(dtxLocalLastModified == null || dtClientLastModified.AddSeconds(1.0) < dtxLocalLastModified.Value) 
				return false;

			response.StatusCode = 304; 
			return true;
		}

		public static bool SetResponse304IfNotModidied(this HttpResponse response, HttpRequest request, DateTime? dtxLastWrite)
		{
			// Nastavení na 304, pokud nejpozději přislané verze souboru nejsou novější než soubory na serveru
			string strIfModifiedSince = request.IfModifiedSince();
			if(strIfModifiedSince == null) return false;

			DateTime dtClientLastModified;
			if(!DateTime.TryParse(strIfModifiedSince, out dtClientLastModified)) return false;

			if(dtxLastWrite == null || dtClientLastModified.AddSeconds(1.0) < dtxLastWrite.Value) 
				return false;

			response.StatusCode = 304; 
			return true;
		}
		#endregion

		#region MAX AGE / EXPIRES
		public static void SetMaxAgeExpirationSmart(this HttpResponse response, HttpRequest request, int nMaxDays)
		{
			// Null means no Expires or max-age header is set at all.
			int? nDays = ComputeDays(request, nMaxDays);
			if(nDays == null) return;

			response.SetExpiresDays(nDays.Value);
			response.SetMaxAgeDays(nDays.Value);
		}

		private static int? ComputeDays(HttpRequest request, int nMaxDays)
		{
			// A non-empty tmrk query value grants the full nMaxDays without reading Expires.
			if(request.QueryString["tmrk"].IsNotEmptyTrim()) return nMaxDays;

			// Pokud je parametr Expires
			string strExpires = request.QueryString["Expires"];
			if(strExpires.IsEmpty()) return null;

			int nDays;
			if(!int.TryParse(strExpires, out nDays)) return null;

			// Expires must parse as a positive integer and is capped at nMaxDays. With nMaxDays
			// 365, Expires=30 gives 30, Expires=400 gives 365, and Expires=0, -5 or abc gives
			// null.
			if(nDays <= 0) return null;

			if(nDays > nMaxDays) nDays = nMaxDays;

			return nDays;
		}

		public static void SetExpiresDays(this HttpResponse response, int nDays)
		{
			// Counts from the server's local time, whereas max-age is relative to the response.
			DateTime dtExpires = DateTime.Now.AddDays(nDays);
			response.Cache.SetExpires(dtExpires);
		}

		public static void SetMaxAgeDays(this HttpResponse response, int nDays)
		{
			TimeSpan tsMaxAge = new TimeSpan(nDays, 0, 0, 0);
			response.Cache.SetMaxAge(tsMaxAge);
		}
		#endregion MAX_AGE

		#region CACHING
		public static void SetCacheability(this HttpResponse response, HttpCacheability cacheability)
		{
			response.Cache.SetCacheability(cacheability);
		}
		#endregion CACHING

		#region LAST MODIFIED
		#region LastWrite
		public static void SetLastModified(this HttpResponse response, string strLocalPath, KešPolicy cachePolicy)
		{
			// Last-Modified is sent only under the same switch that allows 304 replies; a null
			// policy counts as enabled.
			if(cachePolicy?.UseHeaderIfModifiedSince ?? true)
				SetLastModified(response, strLocalPath);
		}
		public static void SetLastModified(this HttpResponse response, DateTime? dtxLastWrite, KešPolicy cachePolicy)
		{
			if(cachePolicy?.UseHeaderIfModifiedSince ?? true)
				SetLastModified(response, dtxLastWrite);
		}

		public static void SetLastModified(this HttpResponse response, string strLocalPath)
		{
			DateTime? dtxLastWrite = File.GetLastWriteTime(strLocalPath);
			SetLastModified(response, dtxLastWrite);
		}

		public static void SetLastModified(this HttpResponse response, DateTime? dtxLastWrite)
		{
			if(dtxLastWrite != null)
				response.Cache.SetLastModified(dtxLastWrite.Value);
		}
		#endregion
		#endregion LAST MODIFIED

		#region ETAG
		public static void SetETagFromData(this HttpResponse response, byte[] arrData, KešPolicy cachePolicy)
		{
			// cachePolicy must not be null here.
			if(cachePolicy.UseHeaderETag)
			{
				string strETag = GetETagFromData(arrData);
				response.Cache.SetETag(strETag);
			}
		}

		public static void SetETagFromFile(this HttpResponse response, string strLocalPath, KešPolicy cachePolicy)
		{
			// A null policy counts as enabled, and the whole file is hashed.
			if(cachePolicy?.UseHeaderETag ?? true)
				SetETagFromFile(response, strLocalPath);
		}

		public static void SetETagFromFile(this HttpResponse response, string strFile)
		{
			string strETag = GetETagFromFile(strFile);
			response.Cache.SetETag(strETag);
		}

		public static string GetETagFromFile(string strLocalPath)
		{
			byte[] arrHash = File.ComputeMD5Hash(strLocalPath);
			return FinalizeHash(arrHash);
		}

		public static string GetETagFromData(byte[] arrData)
		{
			byte[] arrHash = arrData.ComputeMD5Hash();
			return FinalizeHash(arrHash);
		}

		private static string FinalizeHash(byte[] arrHash)
		{
			string strHash = Convert.ToBase64String(arrHash);
			// MD5 gives 16 bytes, which Base64 encodes as 24 characters ending in "==". Removing
			// the padding leaves 22, and the added quotes bring the ETag back to 24 characters.
			strHash = strHash.Replace("==", "");
			return "\"" + strHash + "\""; // Pokud tam chybí "", Safari nenačítá stránku
		}
		#endregion ETAG

		#region COMPRESSION
		public static void CompressOutput(this HttpResponse response, HttpRequest request, EFileCompressionState eCompressionState)
		{
			// When the client accepts gzip, the header and, if needed, the filter are installed.
			// When it does not, uncompressed data passes untouched and pre-gzipped data throws.
			if(request.AcceptGZip())
			{
				SetCompressingFilterIfNecessary(response, eCompressionState);
			}
			else if(eCompressionState == EFileCompressionState.GZip)
				throw new Exception("Nelze poslat gzip-ovaný stream do response neakceptující gzip");
		}

		private static void SetCompressingFilterIfNecessary(HttpResponse response, EFileCompressionState eCompressionState)
		{
			// The header is appended before the switch, so it is present for both handled states.
			response.AppendHeader("Content-Encoding", "gzip");
			switch(eCompressionState)
			{
				case EFileCompressionState.GZip:
				// Pokud je již streamem komprimován, nepoužíváme GZipStream
				break;

				case EFileCompressionState.Uncompressed:
				// Wrapping the current filter makes every later write pass through gzip
				// compression on its way out.
				response.Filter = new GZipStream(response.Filter, CompressionMode.Compress);
				break;

				default:
				throw new NotImplementedException();
			}
		}
		#endregion COMPRESSION

		#region IIS FORCED REDIRECTIONS
		public static void RedirectSafe(this HttpResponse response, string strURL)
		{
			// No redirect happens here; control leaves by exception, which carries the target URL
			// and a non-permanent flag.
			throw new ExceptionForcedRedirection(strURL);
		}
		public static void RedirectPermanentSafe(this HttpResponse response, string strURL)
		{
			// Same as RedirectSafe, with PermanentRedirection set to true.
			throw new ExceptionForcedRedirection(strURL, bPermanentRedirection:true);
		}
		#endregion IIS FORCED REDIRECTIONS

		#region RESPONSE WRITING

		public static void WriteAccessDenied(this HttpResponse response)
		{
			response.ContentType = "text/plain";
			response.Write("Access denied - přístup zamítnut");
			// The status is set after the text, which works only while the output has not yet been
			// flushed.
			response.StatusCode = 401;
		}

		public static void WriteNotFoundToResponse(this HttpResponse response, string strMessage = null)
		{
			if(strMessage == null)
				strMessage = $"File not found";

			response.ContentType = "text/plain";
			response.Write(strMessage);
			response.StatusCode = 404;
		}

		public static void WriteText(this HttpResponse response, string strText, int? statusCode)
		{
			response.ContentType = "text/plain";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strText);
			if(statusCode != null)
				response.StatusCode = statusCode.Value;
		}

		public static void WriteHtmlRaw(this HttpResponse response, string strText)
		{
			response.ContentType = "text/html";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strText);
		}

		public static void WriteXml(this HttpResponse response, byte[] arrXML, Encoding enc)
		{
			response.ContentType = "text/xml; charset=windows-1250";
			response.ContentEncoding = enc;
			response.BinaryWrite(arrXML);
		}

		public static void WriteXml(this HttpResponse response, string strXML)
		{
			response.ContentType = "text/xml";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strXML);
		}

		public static void WriteJavascript(this HttpResponse response, string strJavascript)
		{
			response.ContentType = "application/x-javascript";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strJavascript);
		}

		public static void WriteJavascript(this HttpResponse response, HttpRequest request, byte[] arrData, DateTime? dtxLastWriteTime)
		{
			// Type, encoding and charset are set before the cache check, so a 304 reply carries
			// them too.
			response.ContentType = "application/x-javascript";
			response.ContentEncoding = Encoding.UTF8;
			response.Charset = "utf-8";
			// On a 304 the BinaryWrite below is skipped, so no body is written with that
			// status.
			if(response.SetCachingHeaders(request, "application/x-javascript", dtxLastWriteTime))
				return;
			response.BinaryWrite(arrData);
		}

		public static void WriteCSS(this HttpResponse response, string strCSS)
		{
			response.ContentType = "text/css";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strCSS);
		}

		public static void WriteCSS(this HttpResponse response, HttpRequest request, byte[] arrData, DateTime? dtxLastWriteTime)
		{
			response.ContentType = "text/css";
			response.ContentEncoding = Encoding.UTF8;
			response.Charset = "utf-8";
			// No policy is passed, so the defaults apply: for text/css, If-Modified-Since and
			// Last-Modified handling are on, and a true result means 304 with no body.
			if(response.SetCachingHeaders(request, "text/css", dtxLastWriteTime))
				return;
			response.BinaryWrite(arrData);
		}

		public static void WriteJSON(this HttpResponse response, string strJSON)
		{
			response.ContentType = "application/json";
			response.ContentEncoding = Encoding.UTF8;
			response.Write(strJSON);
		}

		public static void WriteJSON(this HttpResponse response, byte[] arrJSON)
		{
			response.ContentType = "application/json";
			response.ContentEncoding = Encoding.UTF8;
			response.Charset = "utf-8";
			// The bytes are written as given; the encoding and charset only label them and are not
			// applied to them.
			response.BinaryWrite(arrJSON);
		}
		#endregion RESPONSE WRITING

		#region FILTERING
		public static void AddFilterGZipIfRequestAllows(this HttpResponse response, HttpRequest request)
		{
			if(request.AcceptGZip())
				response.AddFilterGZip();
		}

		public static void AddFilterGZip(this HttpResponse response)
		{
			// Only an outermost GZipStream is detected; the check stops the output from being
			// compressed twice.
			if(response.Filter is GZipStream)
				throw new Exception("Duplicitní použití GZipStream");

			response.Filter = new GZipStream(response.Filter, CompressionMode.Compress);
			response.AppendHeaderGZip();
		}

		public static void AppendHeaderGZip(this HttpResponse response)
		{
			response.AppendHeader("Content-Encoding", "gzip");
		}

		public static void AddFilterDeflate(this HttpResponse response)
		{
			if(response.Filter is DeflateStream)
				throw new Exception("Duplicitní použití DeflateStream");

			response.Filter = new DeflateStream(response.Filter, CompressionMode.Compress);
			response.AppendHeader("Content-Encoding", "deflate");
		}


		#endregion FILTERING
	}

	/// <summary>
	/// Carries a redirection target up the call stack; it has no message.
	/// </summary>
	public class ExceptionForcedRedirection : Exception
  {
		public string TargetURL { get; }
		public bool PermanentRedirection { get; }

		public ExceptionForcedRedirection(string strTargetURL, bool bPermanentRedirection = false)
		{
			TargetURL = strTargetURL;
			PermanentRedirection = bPermanentRedirection;
		}
	}
}
