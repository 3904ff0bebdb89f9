/*
 * Three caching switches, all off when constructed: an MD5 ETag, If-Modified-Since 304 replies and
 * a local file cache. CreateDefaultPolicy turns all three on but leaves the first two off for
 * text/html.
 */
namespace FentaNex.Web
{
	public class KešPolicy
	{
		public bool UseLocalFileCache { get; set; } = false;
		
		/// <summary>
		/// Používat ETag z MD5 checksum.
		/// </summary>
		public bool UseHeaderETag { get; set; } = false;

		/// <summary>
		/// Produkuje 304
		/// </summary>
		public bool UseHeaderIfModifiedSince { get; set; } = false;

		public static KešPolicy CreateDefaultPolicy(string strMimeType)
		{
			bool bTextHtml = strMimeType != "text/html";
			KešPolicy oPolicy = new KešPolicy()
			{
				UseHeaderETag = bTextHtml,
				UseHeaderIfModifiedSince = bTextHtml,
				UseLocalFileCache = true
			};
			return oPolicy;
		}
	}
}
