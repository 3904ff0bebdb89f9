/*
 * Wraps the ASP.NET request and response in compression streams. The request body is decompressed
 * according to its Content-Encoding header, and the response is compressed with gzip, or else
 * deflate, based on the client's Accept-Encoding entries.
 */
using System.Linq;
using System.Text;
using System.Web;
using System.IO.Compression;

namespace FentaNex.Web
{
	public static class HttpContext_Extension
	{
		public static void CreateIOFilters(this HttpContext context)
		{
			HttpRequest_Extension.CreateRequestFilter(context.Request);
			context.CreateResponseFilter();
		}

		public static void CreateResponseFilter(this HttpContext context)
		{
			string[] arrAccepts = context.Request.AcceptEncodings();

			// Entries are compared whole, so a token carrying a quality value such as "gzip;q=1"
			// does not count as gzip here.
			if(arrAccepts.Any(a => a =="gzip"))
			{
				context.Response.Filter = new GZipStream(context.Response.Filter, CompressionMode.Compress);
				context.Response.AppendHeader("Content-Encoding", "gzip");
			}
			else if(arrAccepts.Any(a => a == "deflate"))
			{
				context.Response.Filter = new DeflateStream(context.Response.Filter, CompressionMode.Compress);
				context.Response.AppendHeader("Content-Encoding", "deflate");
			}
		}
	}

}
