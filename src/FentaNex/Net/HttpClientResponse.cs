/*
 * Wraps an HttpWebResponse so that its body can be read once, either as the raw stream, as bytes
 * decompressed according to the Content-Encoding header, or as text. Text reading calls the byte
 * reader, then decodes with an Encoding built from the response's character set, falling back to
 * UTF-8 when that is empty. Disposing releases the underlying response.
 */
using FentaNex.IO;
using FentaNex.Sys;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;



namespace FentaNex.Net
{
	public class HttpClientResponse : IDisposable
	{
		private readonly HttpWebResponse Response;
		private bool bHasBeenDisposed;
		/// <summary>
		/// Set by GetResponseStream, so a second call to GetResponseStream, GetResponseStream_Bytes
		/// or GetResponseStream_Text throws.
		/// </summary>
		private bool bStreamLoaded;
		
		private FentaNex.Sys.CachedProperty<Encoding> _Encoding;
		
		public HttpClientResponse(HttpWebResponse httpWebResponse)
		{
			Response = httpWebResponse;
		}
		
		public Stream GetResponseStream()
		{
			if (bStreamLoaded) throw new Exception("Pokus o duplicitní získání streamu");
			Stream stream = Response.GetResponseStream();
			bStreamLoaded = true;
			return stream;
		}
		
		public byte[] GetResponseStream_Bytes()
		{
			using (Stream stream = GetResponseStream())
			{
				// Matching is exact and case-sensitive: "GZIP", "br" or a list of several codings
				// all fall to the default and come back undecompressed.
				switch (Response.ContentEncoding)
				{
					case "gzip":
						using (GZipStream gZipStream = new GZipStream(stream, CompressionMode.Decompress))
						{
							return gZipStream.ToArray();
						}
					case "deflate":
						using (DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Decompress))
						{
							return deflateStream.ToArray();
						}
					default:
						return stream.ToArray();
				}
			}
		}
		
		public string GetResponseStream_Text()
		{
			byte[] bytes = GetResponseStream_Bytes();
			return Encoding.GetString(bytes);
		}
		
		public Encoding Encoding => _Encoding.GetValue(GetEncoding);
		
		public string ContentType => Response.ContentType;
		
		public string ContentEncoding => Response.ContentEncoding;
		
		public Uri ResponseUri => Response.ResponseUri;
		
		private Encoding GetEncoding()
		{
			string characterSet = Response.CharacterSet;
			if (characterSet.IsEmptyTrim()) characterSet = "utf-8"; //The default is UTF-8 (https://en.wikipedia.org/wiki/JSON)
			// Encoding.GetEncoding throws ArgumentException when the server sends a charset name
			// it does not recognise.
			return Encoding.GetEncoding(characterSet);
		}
		
		#region IDisposable Support
		protected virtual void Dispose(bool disposing)
		{
			if (!bHasBeenDisposed)
			{
				if (disposing)
				{
					Response.Dispose();
				}
				// Set even when disposing is false, so a later Dispose(true) will not dispose
				// Response.
				bHasBeenDisposed = true;
			}
		}
		
		// Tento kód je přidán pro implementaci vzoru Dispose.
		public void Dispose()
		{
			// Neměňte tento kód. Vyčistěte kód metody Dispose(bool disposing) uvedený výše.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
