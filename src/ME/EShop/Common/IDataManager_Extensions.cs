/*
 * Adds an IDataManager extension method that makes a url absolute against
 * Status.WebURL_WithProtocol, using Path.MakeWebAbsolutePath; a null url gives null.
 */
using FentaNex.IO;
using ME.EShop.DataEx;
using System.Data.SqlClient;

namespace ME.EShop.Common
{
	public static class IDataManager_Extensions
	{
		public static string CreateAbsoluteUrlWithProtocol(this IDataManager dataSource, string url)
		{
			if (url == null) return null;
			return Path.MakeWebAbsolutePath(dataSource.Status.WebURL_WithProtocol, url);
		}
	}
}
