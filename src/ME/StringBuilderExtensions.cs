/*
 * Appends HTML attributes and JavaScript object-literal fragments to a StringBuilder and returns
 * the same builder so calls can chain. Each JSDictObject-style call writes "name: value," so
 * successive calls build the body of an object literal. Arrays are rendered on one line, or one
 * item per line once their estimated length passes a threshold.
 */
using FentaNex.FileFormat.Html;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace ME
{
	public static class StringBuilderExtensions
	{
		public static StringBuilder HtmlAttrNonzero( this StringBuilder sb, string strName, int nVal )
		{
			// Zero writes no attribute at all.
			if( nVal != 0 ) sb.HtmlAttrNN( strName, nVal.ToString() );
			return sb;
		}

		public static StringBuilder HtmlAttrSimple( this StringBuilder sb, string strName, bool? bxVal )
		{
			// A true value writes a boolean-style attribute whose value repeats its name; false or
			// null writes nothing.
			if( bxVal.HasValue && bxVal.Value ) sb.HtmlAttrNN( strName, strName );
			return sb;
		}

		public static StringBuilder HtmlAttrSimple( this StringBuilder sb, string strName, bool bVal )
		{
			if( bVal ) sb.HtmlAttrNN( strName, strName );
			return sb;
		}

		public static StringBuilder Line( this StringBuilder sb )
		{
			return sb.AppendLine();
		}

		public static StringBuilder Line( this StringBuilder sb, bool bDoLF )
		{
			if( bDoLF ) Line( sb );
			return sb;
		}

		/// <summary>
		/// Writes the value as an escaped JavaScript string literal. A null value must go through JSDictObjectNN instead.
		/// </summary>
		public static StringBuilder JSDictObject( this StringBuilder sb, string strName, string strValue )
		{
			// For name "a" and value x"y this appends a: "x\"y",
			return sb.Append( strName ).Append( ": " ).JSString( strValue ).Append( "," );
		}

		public static StringBuilder JSDictObjectRaw( this StringBuilder sb, string strName, string strValue )
		{
			return sb.Append( strName ).Append( ": " ).Append( strValue ).Append( "," );
		}

		public static StringBuilder JSDictArrayNE( this StringBuilder sb, string strName, IEnumerable<string> arrValuesSrc, int nMaxLengthThreshold = 80 )
		{
			if( arrValuesSrc == null ) throw new ArgumentNullException();
			string[] arrValues = arrValuesSrc.ToArray();
			// An empty sequence writes no entry at all, while a null sequence throws; the source
			// is enumerated once through ToArray.
			if( arrValues.Length == 0 ) return sb;
			else return JSDictArray( sb, strName, arrValues, nMaxLengthThreshold );
		}

		public static StringBuilder JSDictArray( this StringBuilder sb, string strName, IEnumerable<string> arrValues, int nMaxLengthThreshold = 80 )
		{
			string strArr = MakeArrayTexts( arrValues, nMaxLengthThreshold );
			return sb.JSDictObjectRaw( strName, strArr );
		}

		private static string MakeArrayTexts( this IEnumerable<string> arrTexts, int nMaxLengthThreshold )
		{
			return arrTexts.Select( a => a.AddQuotes() ).MakeArrayRaw( nMaxLengthThreshold );
		}

		private static string MakeArrayRaw( this IEnumerable<string> arrValues, int nMaxLengthThreshold )
		{
			// Each item counts as its length plus 3. Two items of lengths 3 and 4 give 13, under
			// the default 80, so the array stays on one line.
			int nSumLength = arrValues.Select( a => a.Length + 3 ).Sum();
			bool bEachItemToSeparateLine = nSumLength > nMaxLengthThreshold;
			StringBuilder sb = new StringBuilder();
			// Each item is followed by a comma, the last one included, and a newline only in
			// multi-line mode.
			sb.Append( "[" ).Line( bEachItemToSeparateLine );
			foreach( string strText in arrValues )
				sb.Append( strText ).Append( "," ).Line( bEachItemToSeparateLine );
			sb.Append( "]" );
			return sb.ToString();
		}

		public static StringBuilder JSDictObjectNN( this StringBuilder sb, string strName, string strValue )
		{
			if( strValue != null ) return JSDictObject( sb, strName, strValue );
			else return sb;
		}

		public static StringBuilder JSDictObject( this StringBuilder sb, string strName, decimal decValue )
		{
			string text = decValue.ToStringEN();
			return sb.Append( strName ).Append( ": " ).Append( text ).Append( "," );
		}

		public static StringBuilder JSDictObject( this StringBuilder sb, string strName, int nValue )
		{
			return sb.Append( strName ).Append( ": " ).Append( nValue ).Append( "," );
		}

		public static StringBuilder JSDictObject( this StringBuilder sb, string strName, bool bValue )
		{
			return sb.Append( strName ).Append( ": " ).Append( bValue.ToLowerCase() ).Append( "," );
		}

		public static StringBuilder JSString( this StringBuilder sb, string strText )
		{
			sb.Append( "\"" );

			// Quotes, the backslash, CR, LF, tab, backspace and form feed are escaped; every other
			// character, including other control characters, is copied unchanged.
			foreach( char ch in strText )
			{
				switch( ch )
				{
					case '"':
						sb.Append( "\\\"" );
						break;
					case '\'':
						sb.Append( "\\'" );
						break;
					case '\r':
						sb.Append( "\\r" );
						break;
					case '\n':
						sb.Append( "\\n" );
						break;
					case '\t':
						sb.Append( "\\t" );
						break;
					case '\\':
						sb.Append( "\\\\" );
						break;
					case '\b':
						sb.Append( "\\b" );
						break;
					case '\f':
						sb.Append( "\\f" );
						break;
					default:
						sb.Append( ch );
						break;
				}
			}

			sb.Append( "\"" );
			return sb;
		}

		public static StringBuilder AppendHtmlTextCRLFtoBR( this StringBuilder sb, string strText )
		{
			// Encoding runs before CRLFtoBR, so the markup it inserts is not itself encoded.
			string str = HttpUtility.HtmlEncode( strText ).CRLFtoBR();
			return sb.Append( str );
		}

		public static StringBuilder HtmlAttrAlways( this StringBuilder sb, string strName, object objValue )
		{
			// A separating space is added unless IsWhiteSpace accepts the current last character.
			if( !sb.LastChar().IsWhiteSpace() ) sb.Append( " " );
			sb.Append( strName );
			sb.Append( "=\"" );
			sb.Append( HttpUtility.HtmlEncode( objValue ) );
			sb.Append( "\"" );
			return sb;
		}

		public static char LastChar( this StringBuilder sb )
		{
			// An empty builder reports '\0' instead of indexing out of range.
			if( sb.Length == 0 ) return '\0';
			return sb[sb.Length - 1];
		}

		public static StringBuilder HtmlAttrAlways( this StringBuilder sb, string strName, string strValue )
		{
			if( !sb.LastChar().IsWhiteSpace() ) sb.Append( " " );
			sb.Append( strName );
			sb.Append( "=\"" );
			// A null value still writes the attribute, with an empty value.
			if( strValue != null ) sb.Append( strValue.HtmlEncode() );
			sb.Append( "\"" );
			return sb;
		}
	}
}
