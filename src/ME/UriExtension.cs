/*
 * Uri helpers: loading HTML or text from a Uri, rebuilding a Uri from its scheme, authority, path
 * and query, resolving relative references, taking the directory part, and moving the file a Uri's
 * LocalPath names.
 */
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using ME.Html;
using System;
using System.Linq;
using System.Net;
using System.Text;
using HDocumentType = FentaNex.FileFormat.Html.Dom.DocumentType;

namespace ME
{
	public static class UriExtension
	{
		public static HDocument LoadHtmlDocument( this Uri uri )
		{
			return HDocument.CreateFromUri( uri, HDocumentType.HTML, null );
		}

		public static string LoadString( this Uri uri, int nTimeout = 60 ) // Timout je v s
		{
			WebRequest req = WebRequest.Create( uri );
			// Seconds are scaled to the milliseconds WebRequest.Timeout expects, so the default 60
			// becomes 60000.
			req.Timeout = nTimeout * 1000;
			using( WebResponse resp = req.GetResponse() )
				return resp.GetResponseString();
		}

		public static Uri SchemeAndAuthority( this Uri uri )
		{
			return Join( uri.Scheme, uri.Authority, null, null );
		}

		public static Uri ChangeLocalPath( this Uri uri, string strLocalPath )
		{
			return Join( uri.Scheme, uri.Authority, strLocalPath, uri.Query );
		}

		private static Uri Join( string strScheme, string strAuthority, string strLocalPath, string strQuery )
		{
			StringBuilder sb = new StringBuilder();

			if( strScheme.IsNotEmpty() ) sb.Append( strScheme ).Append( @"://" );
			sb.Append( strAuthority );
			// The path is appended right after the authority, so it must begin with '/'.
			if( strLocalPath.IsNotEmpty() ) sb.Append( strLocalPath );
			if( strQuery.IsNotEmpty() ) sb.Append( strQuery );

			return new Uri( sb.ToString() );
		}

		public static Uri Join( this Uri uri, string strRelative )
		{
			// An empty reference returns the original Uri, and one starting with a listed scheme
			// prefix is parsed on its own; anything else is combined with AbsoluteUri through
			// Path.JoinPaths.
			if( strRelative.IsEmpty() ) return uri;
			else if( IsRooted( strRelative ) ) return new Uri( strRelative );
			else
			{
				string strNew = Path.JoinPaths( uri.AbsoluteUri, strRelative );
				return new Uri( strNew );
			}
		}

		private static bool IsRooted( string strPath )
		{
			if( strPath.IsEmpty() ) return false;
			if( !strPath.StartsWith( "http:" ) && !strPath.StartsWith( "https:" ) && !strPath.StartsWith( "ftp:" ) && !strPath.StartsWith( "ftps:" ) && !strPath.StartsWith( "https:" ) && !strPath.StartsWith( "file:" ) ) return false;
			return true;
		}

		public static Uri AbsoluteUriDir( this Uri uri )
		{
			string str = uri.AbsoluteUri;
			int nA = str.LastIndexOf( '/' );
			int nB = str.LastIndexOf( '\\' );
			int nLast = Math.Max( nA, nB );
			if( nLast < 0 ) return uri;
			if( nLast + 1 >= str.Length ) return uri;
			string str2 = str.Substring( 0, nLast + 1 );
			return new Uri( str2 );
		}

		public static void MoveTo( this Uri uriSource, Uri uriTarget, bool bRewiteExisting = false )
		{
			// The optional delete and the directory creation both run before the move, all on
			// local paths.
			if( bRewiteExisting ) File.Delete( uriTarget.LocalPath, 1000 );
			Directory.CreateDirForFile( uriTarget.LocalPath );
			File.Move( uriSource.LocalPath, uriTarget.LocalPath );
		}
	}
}
