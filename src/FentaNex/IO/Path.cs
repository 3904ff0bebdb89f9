/*
 * Provides static helpers for file paths and URLs: thin wrappers over System.IO.Path, plus
 * string-based parsing of protocol prefixes, domains, query parameters, relative segments and
 * percent escapes. Most URL methods are built from a few primitives. GetProtocolType and GetString
 * map between prefixes and ProtocolType, RemoveURLPrefix strips one leading scheme, GetDomain
 * isolates the host part, GetURLWithoutParams cuts at '?', and GetPathComponents splits a path
 * into its parts. Higher-level methods such as CompleteURL, MakeWebAbsolutePath and
 * GetRelativePathFromTo chain these primitives and finish with ResolveRelativePaths, which folds
 * "/./" and "/../". The only shared data is the read-only Protocols array; every method works only
 * on its arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Collections.Generic;

namespace FentaNex.IO
{
    /// <summary>
    /// Podobné jako System.IO.Path. Také umí UrlDecode.
    /// </summary>
    public static class Path
    {
		/// <summary>
		/// Returns the directory part of the URI's AbsolutePath with any '?' part removed. minux is
		/// the length of a recognised protocol prefix, so that a slash inside that prefix is not
		/// taken as the end of the directory. Example: "/a/b.txt" has no prefix and its last slash
		/// is at 3, so the result is "/a".
		/// </summary>
		public static string GetDirectoryName( System.Uri uri  )
		{
			int minux = 0 ;
			string srl = GetURLWithoutParams( uri.AbsolutePath )  ;
			var prot = GetProtocolType( srl ) ;
			if ( prot != ProtocolType.Unknown )
			{
				minux = GetString( prot ).Length  ;
			}
			int slash = srl.LastIndexOfAny( new char[] { '/', '\\' } )  ;
			// When the last slash lies at or before the prefix end, the text is returned whole.
			// For example, "/x" has its only slash at 0 <= 0, so it comes back unchanged.
			if ( slash <= minux ) return srl ;
			return srl.Substring( 0, slash ) ;
		}
        /// <summary>
        /// Delegates to System.IO.Path, unlike the Uri overload above, which parses the text
        /// itself.
        /// </summary>
        public static string GetDirectoryName(string strPath)
        {
            return System.IO.Path.GetDirectoryName(strPath);
        }

        /// <summary>
        /// Wraps a path in a CSS url(...) token. Characters that would end or break an unquoted url
        /// value (parentheses, comma and both quote kinds) are escaped with a backslash. Example:
        /// "a (1).png" becomes "url(a \(1\).png)"; the space is not escaped.
        /// </summary>
        public static string MakeCssUrl(string strURL)
        {
            // This must run before the escaping steps, otherwise the backslashes those steps
            // insert would be turned into slashes.
            strURL = strURL.Replace("\\", "/");
            //  https://www.w3.org/TR/CSS21/syndata.html#uri
            strURL = strURL.Replace("(", "\\(");
            strURL = strURL.Replace(")", "\\)");
            strURL = strURL.Replace(",", "\\,");
            strURL = strURL.Replace("'", "\\'");
            strURL = strURL.Replace("\"", "\\\"");

            return "url(" + strURL + ")";
        }

        public static string GetFileName(string strPath)
        {
            return System.IO.Path.GetFileName(strPath);
        }

        public static string GetExtension(string strPath)
        {
            return System.IO.Path.GetExtension(strPath);
        }

        public static string GetFileNameWithoutExtension(string strPath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(strPath);
        }

        public static char DirectorySeparatorChar { get { return System.IO.Path.DirectorySeparatorChar; } }
        public static char AltDirectorySeparatorChar { get { return System.IO.Path.AltDirectorySeparatorChar; } }

        /// <summary>
        /// Decodes percent escapes as ISO-8859-2, turns backslashes into slashes and folds "/./"
        /// and "/../" through ResolveRelativePaths; null passes through.
        /// </summary>
        public static string PurifyWebPath(string strURL)
        {
            if (strURL == null) return null;
            strURL = DecodeWebPath(strURL);
            strURL = strURL.Replace("\\", "/");
            strURL = ResolveRelativePaths(strURL);
            return strURL;
        }

        /// <summary>
        /// Reduces a URL-like reference, a file: URL or a CSS url(...) token to a bare path.
        /// Decoding and quote trimming run first, so that url('a.png') reaches the url( branch with
        /// its quotes still inside, and the recursive call then trims them.
        /// </summary>
        public static string PurifyPath(string strURL)
        {
            if (strURL == null) return null;
            strURL = DecodeWebPath(strURL);
            strURL = strURL.TrimQuotes();
            strURL = strURL.Replace("\\", "/");
            string srlLower = strURL.ToLower();
            if (srlLower.StartsWith("file:///"))
            {
                strURL = strURL.Substring(8);
            }
            else if (srlLower.StartsWith("file:"))
            {
                strURL = strURL.Substring(5);
                if (strURL.Length > 3 && strURL[0] == '/' && strURL[1] == '/' && strURL[2] != '/')
                {
                    if (Char.IsLetter(strURL[2]) && strURL[3] == ':') strURL = strURL.Substring(2);
                }
                else
                {
                    while (strURL.Length > 0 && strURL[0] == '/') strURL = strURL.Substring(1);
                }
            }
            else if (srlLower.IndexOf("http://") == 0)
            {
                strURL = strURL.Substring(7);
                while (strURL.Length > 0 && strURL[0] == '/') strURL = strURL.Substring(1);
            }
            else if (srlLower.IndexOf("https://") == 0)
            {
                strURL = strURL.Substring(8);
                while (strURL.Length > 0 && strURL[0] == '/') strURL = strURL.Substring(1);
            }
            else if (srlLower.IndexOf("url(") == 0 && srlLower[srlLower.Length - 1] == ')')
            {
                // Takes the text between "url(" and the final ')', e.g. "url(a.png)" gives
                // "a.png", and cleans it again recursively.
                strURL = strURL.Substring(4, srlLower.Length - 5);
                strURL = PurifyPath(strURL);
            }
            else if (srlLower.IndexOf("url(") == 0 && srlLower.IndexOf(')') > 0)
            {
                int iEnd = srlLower.IndexOf(')');
                strURL = strURL.Substring(4, iEnd - 4);
                strURL = PurifyPath(strURL);
            }

            int iPos;
            // Collapses "/../" together with the segment before it. Example: in "a/b/../c", iPos
            // is 3 and iBack stops at the slash at 1, so Remove(2, 5) drops "b/../" and gives
            // "a/c". If no slash precedes, iBack becomes -1 and the removal starts at 0. A "/../"
            // at index 0 is kept because only iPos > 0 qualifies.
            while ((iPos = strURL.IndexOf("/../")) > 0)
            {
                int iBack = iPos - 1;
                while (iBack >= 0 && strURL[iBack] != '/') iBack--;
                strURL = strURL.Remove(iBack + 1, iPos - iBack + 3);
            }
            return strURL;
        }

        public static char[] GetInvalidPathChars()
        {
            return System.IO.Path.GetInvalidPathChars();
        }

        /// <summary>
        /// Throws ArgumentException that names the first character found in GetInvalidPathChars;
        /// null is accepted silently.
        /// </summary>
        public static void CheckFilePathChars(string strPath)
        {
            if (strPath == null) return;
            int iPos = strPath.IndexOfAny(GetInvalidPathChars());
            if (iPos >= 0) throw new ArgumentException("Název souboru \"" + strPath + "\" obsahuje neplatný znak '" + strPath[iPos] + "'");
        }

		/// <summary>
		/// Rebuilds the query from GetURLParams, so repeated names keep only their first value.
		/// Values come back decoded and are written without re-encoding, unlike MergePathAndParams.
		/// Pairs follow the dictionary's enumeration order. A '?' with no name=value pairs leaves
		/// "base?".
		/// </summary>
		public static string NormalizeURLParams( string strURL )
		{
			int iPos = strURL.IndexOf( '?' ) ;
			if ( iPos < 0 ) return strURL ;
			SafeDictionary<string,string> dict ;
			GetURLParams( strURL, out dict ) ;
			string strOrigin = strURL.Substring( 0, iPos ) ;
			strURL = strOrigin + "?" ;
			bool bFirst = true ;
			foreach ( var pair in dict )
			{
				string key = pair.Key ;
				string val = pair.Value ;
				if (bFirst) bFirst = false ;
				else strURL += "&" ;
				strURL = strURL + key + "=" + val ;
			}
			return strURL ;
		}

        public static string Combine(string strPath1, string strPath2)
        {
            return System.IO.Path.Combine(strPath1, strPath2);
        }

        /// <summary>
        /// Folds the components left to right through JoinPaths. Zero components give null and one
        /// is returned unchanged. Example, with '\\' as DirectorySeparatorChar and '/' as the
        /// alternate: ("a","b/","c") gives "a/b/", then "a/b/c".
        /// </summary>
        public static string JoinPathsAll(params string[] arrComponents)
        {
            switch (arrComponents.Length)
            {
                case 0: return null;
                case 1: return arrComponents[0];
            }
            string strPath = JoinPaths(arrComponents[0], arrComponents[1]);
            for (int i = 2; i < arrComponents.Length; i++) strPath = JoinPaths(strPath, arrComponents[i]);
            return strPath;
        }

        /// <summary>
        /// Joins two parts with a single separator at the seam. An empty side returns the other
        /// side unchanged.
        /// </summary>
        public static string JoinPaths(string strDir, string strPath)
        {
            char sep = System.IO.Path.DirectorySeparatorChar;
            char altSep = System.IO.Path.AltDirectorySeparatorChar;
            if (strDir.IsEmpty()) return strPath;
            if (strPath.IsEmpty()) return strDir;

            // Separators are counted before the seam is trimmed, and the more frequent kind wins,
            // with ties going to DirectorySeparatorChar. This keeps a URL joined with '/' even on
            // a '\\' platform.
            int cntSep = strDir.CountChars(sep) + strPath.CountChars(sep);
            int cntAltSep = strDir.CountChars(altSep) + strPath.CountChars(altSep);

            char ch = strDir[strDir.Length - 1];
            if (ch == sep || ch == altSep) strDir = strDir.Substring(0, strDir.Length - 1);
            ch = strPath[0];
            if (ch == sep || ch == altSep) strPath = strPath.Substring(1);

            char useSep = (cntSep >= cntAltSep) ? sep : altSep;
            // A second part that starts with '?' is a query, so it attaches directly, e.g.
            // ("page", "?a=1") gives "page?a=1".
            if (strPath.StartsWith("?")) return strDir + strPath;
            return strDir + useSep + strPath;
        }

        /// <summary>
        /// Pokud nemá http:// nebo https:// tak ho doplní
        /// </summary>
        /// <param name="strURLIn"></param>
        /// <returns></returns>

        public static string EnforceProtocolHttp_s(string strURLIn, bool bUseHttps)
        {
            string strURL = StripProtocolType(strURLIn);
            if (bUseHttps) return "https://" + strURL;
            return "http://" + strURL;
        }

        #region protocol
        private static readonly string[] Protocols = new string[] { "http://", "https://", "file:", "ftp://", "mailto:" };
        /// <summary>
        /// Javascript has text in GetString, but GetProtocolType never returns it.
        /// </summary>
        public enum ProtocolType
        {
            Unknown = 0,
            HTTP = 1,
            FTP = 2,
            FILE = 3,
            MAILTO = 4,
            HTTPS = 5,
            Javascript = 6,
        }

        public static string GetDomain1Rad(string strURL)
        {
            string Domain2 = GetDomain2Rad(strURL);
            if (Domain2 == null) return null;
            int iDot = Domain2.LastIndexOf('.');
            if (iDot < 0) return null;
            return Domain2.Substring(iDot + 1);
        }

        public static string GetDomain2Rad(string strURL)
        {
            if (string.IsNullOrWhiteSpace(strURL)) throw new ArgumentException("Hodnota strURL nemůže být null ani prázdný znak.", "strURL");
            string strDomain = GetDomain(strURL);
            int cntDots = strDomain.CountChars('.');
            if (cntDots == 3 && IsItIPAddress(strDomain)) return strDomain;
            if (cntDots > 1)
            {
                int iDot = strDomain.LastIndexOf('.');
                iDot = strDomain.LastIndexOf('.', iDot - 1, iDot - 1);
                strDomain = strDomain.Substring(iDot + 1);
            }
            return strDomain;
        }

        public static bool IsItIPAddress(string strURL)
        {
            if (strURL.CountChars('.') != 3) return false;
            string[] arrParts = strURL.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string srlPart in arrParts)
            {
                if (!srlPart.IsPureNumber()) return false;
                int nPart = int.Parse(srlPart);
                if (nPart < 0 || nPart > 255) return false;
            }
            return true;
        }

        public static bool JsouNaStejneDomene2R(string strURLCurr, string strURLMatch)
        {
            if (strURLCurr == null || strURLMatch == null) return false;
            strURLMatch = NormalizeURL(strURLMatch);
            string strDomainMatch = GetDomain2Rad(strURLMatch);
            strURLCurr = NormalizeURL(strURLCurr);
            string strDomainCurr = GetDomain2Rad(strURLCurr);
            return strDomainCurr == strDomainMatch;
        }

        /// <summary>
        /// Escapes spaces and '#' and turns backslashes into slashes before the domain is taken.
        /// </summary>
        private static string NormalizeURL(string strURL)
        {
            strURL = strURL.Replace(" ", "%20");
            strURL = strURL.Replace("#", "%23");
            strURL = strURL.Replace("\\", "/");
            return strURL;
        }

        public static string RemoveURLPrefix(string strURL)
        {
            if (strURL == null) return null;
            string srlLower = strURL.ToLower();
            if (srlLower.StartsWith("http://")) {
                strURL = strURL.Substring(7);
            }
            if (srlLower.StartsWith("https://"))
            {
                strURL = strURL.Substring(8);
            }
            else if (srlLower.StartsWith("file:///")) {
                strURL = strURL.Substring(8);
            }
            else if (srlLower.StartsWith("file://")) {
                strURL = strURL.Substring(7);
            }
            else if (srlLower.StartsWith("ftp://")) {
                strURL = strURL.Substring(6);
            }
            return strURL;
        }


        /// <summary>
        /// Rooted inputs are returned as they are, except a lone "/", which is joined to the base.
        /// Example: ("c:/web", "/") gives "c:/web/", because JoinPaths trims the slash and then
        /// joins with the empty remainder.
        /// </summary>
        public static string MakeAbsolutePath(string strBaseDir, string strPathOrName)
        {
            if (IsPathRooted(strPathOrName) && strPathOrName != "/") return strPathOrName;
            return JoinPaths(strBaseDir, strPathOrName);
        }

        /// <summary>
        /// Treats the path as rooted when System.IO considers it rooted or when it begins with the
        /// http:, https: or file: scheme text as found by IndexOfNoCase at position 0.
        /// </summary>
        public static bool IsPathRooted(string strURL)
        {
            if (System.IO.Path.IsPathRooted(strURL)) return true;
            if (FentaNex.Sys.String_Extensions.IndexOfNoCase(strURL, "http:") == 0) return true;
            if (FentaNex.Sys.String_Extensions.IndexOfNoCase(strURL, "https:") == 0) return true;
            if (FentaNex.Sys.String_Extensions.IndexOfNoCase(strURL, "file:") == 0) return true;
            return false;                       // relativní cesta
        }

        /// <summary>
        /// Only one leading slash counts, so a scheme-relative "//host/x" and empty input both give
        /// false.
        /// </summary>
        public static bool IsWebRelativePath(string strURL)
        {
            if (FentaNex.Sys.String_Extensions.IsEmpty(strURL)) return false;
            if (strURL.StartsWith("/") && !strURL.StartsWith("//")) return true;    // pouze jedno lomítko - cesta relativní vůči rootu ...
            return false;
        }

        /// <summary>
        /// Vrací:  /cesta na serveru/file.aa
        /// Z adresy typu:  http://server/cesta na serveru/file.aa
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        public static string GetURLRightPartWithoutParams(string strURL)
        {
            string strPath = GetURLRightPart(strURL);
            strPath = GetURLWithoutParams(strPath);
            return strPath;
        }


        /// <summary>
        /// Vrací:  /cesta na serveru/file.aa
        /// Z adresy typu:   http://server/cesta na serveru/file.aa
        ///          nebo:   file:c:/tmp
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        public static string GetURLRightPart(string strURL)
        {
            strURL = RemoveURLPrefix( strURL );
            string strPath = GetURLBezDomeny(strURL);
            if (strPath != null && !strPath.StartsWith("/") && !strPath.StartsWith("\\")) strPath = "/" + strPath;
            return strPath;
        }

        /// <summary>
        /// Vrací:  cesta%20na%20serveru/file.aa
        /// Z adresy typu:  http://server/cesta%20na%20serveru/file.aa
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        public static string GetURLBezDomeny(string strURL)
        {
            // Strips one leading slash or backslash from what follows the domain, keeping any
            // query.
            strURL = GetURLBezDomenyPresne(strURL);
            if (strURL.StartsWith("/") || strURL.StartsWith("\\")) strURL = strURL.Substring(1);
            return strURL;
        }

		/// <summary>
		/// For localhost URLs whose path begins with the fixed segment in the literal, drops the
		/// first nine characters. That count is the literal's length less its trailing slash, so
		/// the result still starts with '/'.
		/// </summary>
		public static string GetURLBezDomenyPresneEx( string strURL )
		{
			string srl = GetURLBezDomenyPresne( strURL ) ;
			if ( strURL.Contains( "localhost:" ) && srl.StartsWith( "/eshop.cz/" ) ) srl = srl.Substring( 9 ) ;
			return srl ;
		}

        /// <summary>
        /// Získá ty části URL co následují za doménou
        /// </summary>
        /// <param name="strURL">např.:  http://server/def/pok/file.aa</param>
        /// <returns>vrací např:  "/def/pok/file.aa"</returns>
        public static string GetURLBezDomenyPresne(string strURL)
        {
            #region rozliš před a za doménou
            string strDomain = GetDomain(strURL);
            if (strDomain == null || strDomain == "") return strURL;

            int iDomain = strURL.IndexOf(strDomain);
            strURL = strURL.Substring(iDomain + strDomain.Length);  // místa %20 apod. nedekóduji
            #endregion
            return strURL;
        }

        /// <summary>
        /// HttpUtility.UrlDecode reads %XX bytes as ISO-8859-2 characters and turns '+' into a
        /// space.
        /// </summary>
        public static string DecodeWebPath(string strURL)
        {
            Encoding enc = Encoding.GetEncoding("iso-8859-2");
            strURL = HttpUtility.UrlDecode(strURL, enc);
            return strURL;
        }

        public static string SetProtocol(string strURL, ProtocolType type)
        {
            strURL = RemoveURLPrefix(strURL);
            string srlProtocol = GetString(type);
            return srlProtocol + strURL;
        }

        /// <summary>
        /// Replaces five HTML entities first, then decodes percent escapes one escape at a time as
        /// ISO-8859-2 single bytes, so a multi-byte UTF-8 sequence decodes into one character per
        /// byte.
        /// </summary>
        public static string ReplaceUrlEscapes(string strURL)
        {
            if (strURL.IsEmpty() ) return strURL;
            Encoding enc = Encoding.GetEncoding("iso-8859-2");
            
            strURL = strURL.Replace("&nbsp;", " ");
            strURL = strURL.Replace("&amp;", "&");
            strURL = strURL.Replace("&lt;", "<");
            strURL = strURL.Replace("&gt;", ">");
            strURL = strURL.Replace("&quot;", "\"");
            
            // Each round decodes the first escape alone; all copies of it are then replaced at once.
            int iFrom = 0;
            while (true)
            {
                // The check n + 2 < Length still admits an escape at the very end, e.g. "a%20"
                // with n = 1. Example: "a%20b%20c" decodes "%20" once and replaces both copies,
                // giving "a b c".
                int n = strURL.IndexOf('%', iFrom);
                if (n >= 0 && n + 2 < strURL.Length)
                {
                    // A '%' not followed by two hex digits is kept as text and the search goes on after it.
                    if (!Uri.IsHexDigit(strURL[n + 1]) || !Uri.IsHexDigit(strURL[n + 2])) { iFrom = n + 1; continue; }
                    string srlFromHTML = strURL.Substring(n, 3);
                    string srlOneChar = HttpUtility.UrlDecode(srlFromHTML, enc);
                    strURL = strURL.Replace(srlFromHTML, srlOneChar);
                }
                else break;
            }
            return strURL;
        }


        /// <summary>
        /// A URL without '?' is read from its first '&amp;', so a bare "a=1&amp;b=2" fragment
        /// yields only b. A name with no '=' is skipped. The first value of a
        /// repeated name wins.
        /// </summary>
        public static void GetURLParams(string strURL, out SafeDictionary<string,string> arrParams)
        {
            // Null input yields an empty dictionary, so callers can enumerate the result without
            // checking.
            if (strURL == null)
            {
                arrParams = new SafeDictionary<string, string>();
                return;
            }
            arrParams = new SafeDictionary<string, string>();
            int n = strURL.IndexOf('?');
            if (n < 0)
            {
                n = strURL.IndexOf('&');
                if (n < 0) return;
            }
            n++;
            while (n < strURL.Length)
            {
                int nEqual = strURL.IndexOf('=', n);
                if (nEqual < 0) return;
                int nAmp = strURL.IndexOf('&', n);
                // A name without '=' is detected because an '&' comes before the next '='.
                // Example: in "p?a=1&&b=2", the pair a=1 is read, the empty piece between the
                // ampersands is skipped, and b=2 is read next.
                if (nAmp >= 0 && nAmp < nEqual) { n = nAmp + 1; continue; }
                int nValueEnd = strURL.IndexOf('&', nEqual);
                if (nValueEnd < 0) nValueEnd = strURL.Length;
                string strName = strURL.Substring(n, nEqual - n);
                string strValue = strURL.Substring(nEqual + 1, nValueEnd - nEqual - 1);

                strName = HttpUtility.UrlDecode( strName );
                strValue = HttpUtility.UrlDecode( strValue );

                // Names and values are stored decoded with HttpUtility.UrlDecode, UTF-8 by
                // default.
                if (!arrParams.ContainsKey(strName)) arrParams[strName] = strValue;
                n = nValueEnd + 1;
            }
        }

        /// <summary>
        /// Null gives null and no '?' gives "". Otherwise the text after the first '?' is returned,
        /// including any '#' part.
        /// </summary>
        public static string GetURLParamsOnly(string strURL)
        {
            if (strURL == null) return null;
            int n = strURL.IndexOf('?');
            if (n < 0) return "";
            return strURL.Substring(n + 1);
        }

        /// <summary>
        /// Konvertuje na "http://www...."
        /// </summary>
        /// <param name="strDomain"></param>
        /// <returns></returns>
        public static string GetURLWithHttpAndWww(string strDomain)
        {
            if (strDomain == null) return null;
            strDomain = RemoveURLPrefix(strDomain);
            strDomain = GetFullDomain(strDomain);
            return AddHTTPtoURL(strDomain);
        }


		public static string EnsureHttps( string strURL )
		{
			if ( strURL.StartsWith( "/" ) ) return strURL ;	// relativní url přechází protokoly, jsou asi koncová, stačí jim lomítko
			strURL = RemoveURLPrefix( strURL ) ;
			strURL = "https://" + strURL ;
			return strURL ;
		}
		#endregion

		#region cesta soubory

		/// <summary>
		/// Cuts strDir.Length characters off strPath after IsPathInDir agrees, then one separator.
		/// Example: ("c:\\a\\b\\c.txt", "c:\\a") gives "b\\c.txt". A path outside the folder throws
		/// ExceptionMessage.
		/// </summary>
		public static string GetRemainingPath( string strPath, string strDir )
		{
			if ( !IsPathInDir( strPath, strDir ) ) throw new ExceptionMessage( "Cesta \"" + strPath + "\" není součástí složky \"" + strDir + "\"" ) ;
			string srlRest = strPath.Substring( strDir.Length ) ;
			if ( srlRest.StartsWith( "\\" ) || srlRest.StartsWith( "/" ) ) srlRest = srlRest.Substring( 1 ) ;
			return srlRest ;
		}

		/// <summary>
		/// Compares whole components, ignoring case, so "c:/ab/x" is not inside "c:/a" even though
		/// the text shares the prefix.
		/// </summary>
		public static bool IsPathInDir( string strPath, string strDir )
		{
			string[] srcComponents = GetPathComponents( strPath ) ;
			string[] dirComponents = GetPathComponents( strDir ) ;

			if ( srcComponents.Length < dirComponents.Length ) return false ;
			for ( int i = 0 ; i < dirComponents.Length ; i++ )
			{
				string src = srcComponents[ i ] ;
				string tgt = dirComponents[ i ] ;
				if ( !src.EqualsNoCase( tgt ) ) return false ;
			}
			return true ;
		}

		/// <summary>
		/// http, https and ftp count as remote; file, mailto and unknown prefixes give false.
		/// </summary>
		public static bool IsRemoteURL(string strURL)
        {
            var protType = GetProtocolType(strURL);
            switch (protType)
            {
                case ProtocolType.HTTP:
                case ProtocolType.HTTPS:
                case ProtocolType.FTP: return true;
            }
            return false;                       // relativní cesta
        }

        /// <summary>
        /// The parts before '?' must match exactly and case-sensitively. Parameters are compared as
        /// name sets with values, so "a?x=1&amp;y=2" equals "a?y=2&amp;x=1". A repeated name
        /// contributes only its first value.
        /// </summary>
        public static bool CompareURLLoose( string strA, string strB )
        {
            string strURLA = GetURLWithoutParams( strA ) ;
            string strURLB = GetURLWithoutParams( strB ) ;
            if ( strURLA != strURLB ) return false ;

            SafeDictionary<string, string> dicA = GetURLParams( strA ) ;
            SafeDictionary<string, string> dicB = GetURLParams( strB ) ;
            if ( dicA.Count != dicB.Count ) return false ;

            foreach ( var pair in dicA )
            {
                string key = pair.Key ;
                string valA = pair.Value ;
                string valB = dicB[ key ] ;
                if ( valA != valB ) return false ;
            }
            return true ;
        }

		public static bool PathsAreIdentical( string strA, string strB )
		{
			// neřeší encoding, pouze %20, slashe, endslash
			if ( strA == strB ) return true ;
			// Only a lowercase "file:" start is stripped. Then the lengths must match, characters
			// compare ignoring case, and '/' and '\\' are interchangeable. Example: "C:\\A\\b"
			// matches "c:/a/B", but a trailing slash on one side changes the length and gives
			// false.
			if ( strA == null || strB == null ) return false ;
			if ( strA.StartsWith( "file:" ) ) strA = RemoveURLPrefix( strA ) ;
			if ( strB.StartsWith( "file:" ) ) strB = RemoveURLPrefix( strB ) ;

			if ( strA.Length != strB.Length ) return false ;
			int max = strA.Length ;
			for ( int pos = 0 ; pos < max ; pos++ )
			{
				char chA = strA[ pos ] ;
				char chB = strB[ pos ] ;

				if ( char.ToLower( chA ) == char.ToLower( chB ) ) continue ;
				if ( IsSlash( chA ) && IsSlash( chB ) ) continue ;
				return false ;
			}
			return true ;
		}

		private static bool IsSlash( char c )
		{
			switch ( c )
			{
				case '/' : case '\\' : return true ;
			}
			return false ;
		}
		#endregion

		#region cesta
        public static string StripProtocolType(string strURL)
        {
            if (strURL == null) return null;
            foreach (string srlOne in Protocols) {
                if (strURL.StartsWith(srlOne)) return strURL.Substring(srlOne.Length);
            }
            return strURL;
        }

        /// <summary>
        /// A scheme is added only when none of the five prefixes known to GetProtocolType is
        /// present.
        /// </summary>
        public static string EnsureProtocol(string strURL, bool bHttps)
        {
            ProtocolType prot = GetProtocolType(strURL);
            if (prot == ProtocolType.Unknown)
            {
                strURL = (bHttps) ? "https://" + strURL : "http://" + strURL;
            }
            return strURL;
        }

		// www failed to open - pokud je na začátku url v|https:// je|(nejlépe zrušit)
		public static string PreparaSlashSlashBeginForHttp_s(string url)
		{
			if ( string.IsNullOrWhiteSpace( url ) ) return url ;

			if (url.StartsWith("https://"))
			{
				url = url.Substring(6);
                return url;
			}
			else if (url.StartsWith("http://"))
            {
                url = url.Substring(5);
                return url;
            }
            else return url;
		}

		public static bool HasProtocol(string strURL )
		{
			return ( GetProtocolType( strURL ) != ProtocolType.Unknown ) ;
		}

		public static string GetPureDomain( string strURL )
		{
			string srlDomain = GetDomain( strURL ) ;
			if ( srlDomain.StartsWith( "www." ) && GetDomainRad( srlDomain ) > 2 ) srlDomain = srlDomain.Substring( 4 ) ;
			return srlDomain.ToLower() ;
		}
		#endregion

		/// <summary>
		/// Delegates to System.IO.Path.
		/// </summary>
		public static string GetTempPath()
        {
            return System.IO.Path.GetTempPath();
        }
        public static string GetTempFileName()
        {
            return System.IO.Path.GetTempFileName();
        }

        /// <summary>
        /// Uses the default UTF-8 decoding of HttpUtility, unlike DecodeWebPath, which uses
        /// ISO-8859-2.
        /// </summary>
        public static string UrlDecode(string strPath )
        {
            return System.Web.HttpUtility.UrlDecode(strPath );
        }


        public static string MakeWebAbsolutePath(string strBaseDir, string strPathOrName)
        {
            // běžná cesta = "/c/a.aa"
            // zkrácená cesta pod file by neměla nastat   "//c/a.aa"
            if (!(strPathOrName.Length < 2 ) ) {
                if (strPathOrName[0].IsSomeSlash() && !strPathOrName[1].IsSomeSlash())
                {
                    strPathOrName = strPathOrName.Substring(1);    // předchozí lomítko je v URL
                    string srlRoot = GetURLRoot(strBaseDir) ?? "";
                    if (srlRoot.EndsWith("/") || srlRoot.EndsWith("\\")) return srlRoot + strPathOrName;
                    return srlRoot + "/" + strPathOrName;
                }
            }
            string strAbsolutePath = MakeAbsolutePath(strBaseDir, strPathOrName);
            return ResolveRelativePaths(strAbsolutePath);
        }

        /// <summary>
        /// Převede URL na jméno souboru - nahradí v něm zakázané znaky
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string ConvertToURLName(string strName)
        {
            // ConvertToValidURL always returns a text starting with '/', and the replace below
            // turns that slash into a leading '-'.
            if (strName == null) return strName;

            strName = ConvertToValidURL(strName) ;
            strName = strName.Replace('\\', '-');
            strName = strName.Replace('/', '-');

            return strName;
        }
        /// <summary>
        /// Předpokládá, že na vstupu je URL - řetězec bez protokolu (i bez lomítka na začátku)
        /// </summary>
        /// <param name="strUrlIn"></param>
        /// <returns></returns>
        public static string ConvertToValidURL(string strUrlIn)
        {
            string strUrl = strUrlIn;
            // Decodes with UTF-8 only when a '%' is present.
            if (strUrl.Contains('%')) strUrl = UrlDecode( strUrlIn ) ;
            strUrl = strUrl.ToLower().RemoveDiacritics();
            strUrl = strUrl.Trim();

            strUrl = strUrl.Replace(' ', '-');      // mezera má škaredé %20 a je lepší místo ní dávat:  -
            strUrl = strUrl.Replace('\t', '-');
            strUrl = strUrl.Replace('\n', '-');
            strUrl = strUrl.Replace('\r', '-');

            strUrl = strUrl.RemoveNonAlphaNumericChars();
            strUrl = strUrl.ToLowerSafe();
            // Repeats until the length stops shrinking, because one Replace pass does not fully
            // collapse runs. Example: "a---b" becomes "a--b" on the first pass and "a-b" on the
            // next.
            for (; ; ) {
                int n = strUrl.Length;
                strUrl = strUrl.Replace("--", "-");   // nahrazuje "---" i "----"
                if (strUrl.Length == n) break;
            }
            // Removes all trailing dots one at a time.
            for (; strUrl.EndsWith(".");)
            {
                strUrl = strUrl.TrimEndChars(1);
            }
            strUrl = strUrl.Replace('\\', '/');
            // Only one leading '-' is removed, before the single leading '/' is ensured.
            if (strUrl.FirstChar() == '-') strUrl = strUrl.Substring(1);
            if (!strUrl.StartsWith("/")) strUrl = "/" + strUrl;

            return strUrl;
        }

		public static string GetFullDomain( string strDomain )
		{
			if ( GetDomainRad( strDomain ) == 2 ) return "www." + strDomain ;
			return strDomain ;
		}

        public static string NormalizeAbsoluteWebPathPure(string strPath)
        {
            // Null becomes "/", and backslashes become slashes, before one leading slash is
            // ensured.
            if (strPath == null) strPath = "/";
            strPath = strPath.Replace('\\', '/');
            if (!strPath.StartsWith("/")) strPath = "/" + strPath;
            return strPath;
        }

        public static string AddURLParam(string strURL, string strParamName, string strParamValue)
        {
            // Parameters are parsed decoded and the new pair is added; MergePathAndParams then
            // re-encodes all values.
            string srlClean = GetURLWithoutParams(strURL);
            SafeDictionary<string, string> arrParams = GetURLParams(strURL);
            arrParams.Add(strParamName, strParamValue);

            return MergePathAndParams(srlClean, arrParams);
        }

        public static string RemoveURLParam(string strURL, string strParam)
        {
            string srlClean = GetURLWithoutParams(strURL);
            SafeDictionary<string, string> arrParams = GetURLParams(strURL);

            // Rebuilds the URL from the remaining pairs, so repeated names collapse to their first
            // value and values come back re-encoded.
            arrParams.Remove(strParam);

            return MergePathAndParams(srlClean, arrParams);
        }

        public static string MergePathAndParams(string strURL, SafeDictionary<string, string> arrParams)
        {
            // Keys are appended as stored, while values go through HttpUtility.UrlEncode, so a
            // space becomes '+'. An empty dictionary returns the path with no '?'.
            StringBuilder strb = new StringBuilder();

            strb.Append(strURL);
            bool bFirst = true;
            foreach (var item in arrParams)
            {
                if (bFirst)
                {
                    bFirst = false;
                    strb.Append('?');
                }
                else strb.Append('&');
                strb.Append(item.Key);
                strb.Append('=');
                string srlValue = HttpUtility.UrlEncode(item.Value);
                strb.Append(srlValue);
            }
            return strb.ToString();
        }

        public static string RemoveProtocolAndQueryParams(string strURL)
        {
            strURL = RemoveURLPrefix(strURL);
            return RemoveQueryParams(strURL);
        }

        public static string RemoveQueryParams(string strURL)
        {
            // Empty input is returned unchanged.
            if (strURL.IsEmpty()) return strURL;
            int nQuestionMark = strURL.IndexOf('?');
            // A '?' at index 0 is not removed, because only nQuestionMark > 0 cuts.
            if (nQuestionMark > 0) strURL = strURL.Substring(0, nQuestionMark);
            return strURL;
        }

        public static string GetRelativePathFromTo(string strSrc, string strTgt)
        {
            // When one side is file: and the other has no scheme, both are stripped so that their
            // components can line up.
            ProtocolType protSrc = GetProtocolType(strSrc);
            ProtocolType protTgt = GetProtocolType(strTgt);

            if (protSrc != protTgt)
            {
                if (protSrc == ProtocolType.FILE && protTgt == ProtocolType.Unknown ||
                    protSrc == ProtocolType.Unknown && protTgt == ProtocolType.FILE)
                {
                    strSrc = RemoveURLPrefix(strSrc);
                    strTgt = RemoveURLPrefix(strTgt);
                }
            }
            string[] srcComponents = GetPathComponents(strSrc);
            string[] dstComponents = GetPathComponents(strTgt);

            // Two identical HTTP URLs of exactly two components yield "/".
            if (protSrc == protTgt && protSrc == ProtocolType.HTTP && strSrc == strTgt &&
                srcComponents.Length == 2 && dstComponents.Length == 2)
            {
                return "/";
            }

            // The last target component is excluded from the common-prefix search, so it is always
            // emitted. Comparison is case-sensitive.
            int minItems = Math.Min(srcComponents.Length, dstComponents.Length - 1);

            int n = 0;
            for (; n < minItems; n++)
            {
                if (srcComponents[n] != dstComponents[n])
                {
                    break;
                }
            }
            string sReturn = "";

            // The last source component is treated as the current document and is not climbed.
            // Example: source [r, a, b, x.html] and target [r, a, c, y.html] give n = 2, up = 1,
            // and the result "../c/y.html".
            int up = srcComponents.Length - n - 1;
            for (int i = 0; i < up; i++)
            {
                sReturn += "../";
            }
            for (int i = n; i < dstComponents.Length; i++)
            {
                if (i > n) sReturn += "/";
                sReturn += dstComponents[i];
            }
            return sReturn;
        }


        /// <summary>
        /// Normalises both separator kinds to DirectorySeparatorChar and strips one trailing
        /// backslash. The path is then split recursively with GetDirectoryName and GetFileName, and
        /// the root stays one component. Empty input yields an empty array.
        /// </summary>
        public static string[] GetPathComponents(string strPath)
        {
            strPath = strPath.Replace('/', System.IO.Path.DirectorySeparatorChar);
            strPath = strPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            if (strPath.EndsWith("\\")) strPath = strPath.Substring(0, strPath.Length - 1);
            if (strPath.IsEmpty()) return new string[0];
            string strPath2 = System.IO.Path.GetDirectoryName(strPath);
            string strFileName = System.IO.Path.GetFileName(strPath);
            if (strPath2.IsNotEmpty() && strFileName.IsNotEmpty())
            {
                List<string> sl = new List<string>(GetPathComponents(strPath2)){strFileName};
                return sl.ToArray();
            }
            List<string> _sl = new List<string>(){strPath};
            return _sl.ToArray();
        }

        #region domain 
        public static int GetDomainRad(string strDomain)
        {
            string Domain2 = GetDomain(strDomain);
            return Domain2.CountChars('.') + 1;
        }

        public static string GetDomain(string strURL)
        {
            if (strURL == null) return null;
            if (strURL.StartsWith("/")) return null;            // je to url bez nazv_serveru
            strURL = strURL.Trim();
            if (strURL.IsEmpty()) return "";
            strURL = GetURLWithoutParams(strURL);

            try
            {
                strURL = RemoveURLPrefix(strURL);
            }
            catch (Exception) {
                return "";
            }

            int iLeft = strURL.IndexOfAny(new char[] { '/', '\\' });
            if (iLeft > 0) strURL = strURL.Substring(0, iLeft);
            // A host part with neither a dot nor a colon gives "", e.g. "localhost/x", while
            // "localhost:8080/x" keeps "localhost:8080".
            if (strURL.CountChars('.') == 0 && strURL.CountChars(':') == 0) return "";       // je to url bez nazv/cislo_serveru
            return strURL;
        }
		#endregion

		#region protocol
		public static ProtocolType GetProtocolType(string strURL)
        {
            if (strURL == null) return ProtocolType.Unknown;
            // Lowercases the text, so the prefix test ignores case. "file:" matches with or
            // without slashes.
            strURL = strURL.ToLower() ;
            if (strURL.StartsWith("http://")) {
                return ProtocolType.HTTP;
            }
            else if (strURL.StartsWith("https://"))
            {
                return ProtocolType.HTTPS;
            }
            else if (strURL.StartsWith("file:")) {
                return ProtocolType.FILE;
            }
            else if (strURL.StartsWith("ftp://")) {
                return ProtocolType.FTP;
            }
            else if (strURL.StartsWith("mailto:"))
            {
                return ProtocolType.MAILTO;
            }
            return ProtocolType.Unknown;
        }


		#endregion
		/// <summary>
		/// Returns the fragment including '#', or "" if there is none. Example: "a?b#c" gives "#c",
		/// and GetPathWithoutSharpEnd gives "a?b".
		/// </summary>
		public static string GetSharpEnd(string strURL)
        {
            int nSharp = strURL.IndexOf('#');
            return (nSharp >= 0) ? strURL.Substring(nSharp) : "";
        }

        public static string GetPathWithoutSharpEnd(string strURL)
        {
            int nSharp = strURL.IndexOf('#');
            return (nSharp >= 0) ? strURL.Substring(0, nSharp) : strURL;
        }


        /// <summary>
        /// Reads through the out overload of GetURLParams, so the value is decoded and the first
        /// occurrence of the name wins.
        /// </summary>
        public static string GetURLParam( string strURL, string strParamName )
        {
            SafeDictionary<string,string> arrParams ;
            GetURLParams( strURL, out arrParams ) ;
            return arrParams[ strParamName ] ;
        }

        public static SafeDictionary<string,string> GetURLParams( string strURL )
        {
            // Parses exactly as the out overload of GetURLParams does, and returns the dictionary
            // instead.
            if ( strURL == null ) return new SafeDictionary<string, string>(  ) ;
            SafeDictionary<string, string> arrParams = new SafeDictionary<string, string>();
            int pos = strURL.IndexOf('?');
            if (pos < 0)
            {
                pos = strURL.IndexOf('&');
                if (pos < 0) return arrParams;
            }
            pos++;
            while (pos < strURL.Length)
            {
                int posEqual = strURL.IndexOf('=', pos);
                if (posEqual < 0) return arrParams;
                int posAmp = strURL.IndexOf('&', pos);
                if (posAmp >= 0 && posAmp < posEqual) { pos = posAmp + 1; continue; }
                int posValueEnd = strURL.IndexOf('&', posEqual);
                if (posValueEnd < 0) posValueEnd = strURL.Length;
                string strName = strURL.Substring(pos, posEqual - pos);
                string strValue = strURL.Substring(posEqual + 1, posValueEnd - posEqual - 1);

                strName = HttpUtility.UrlDecode( strName );
                strValue = HttpUtility.UrlDecode( strValue );

                if (!arrParams.ContainsKey(strName)) arrParams[strName] = strValue;
                pos = posValueEnd + 1;
            }
            return arrParams;
        }

        public static string GetURLWithoutParams(string strURL)
        {
            if (strURL == null) return null;
            // Cuts at the first '?'; a '#' fragment without a '?' stays in place.
            int iParam = strURL.IndexOf('?');
            return (iParam >= 0) ? strURL.Substring(0, iParam) : strURL;
        }


        /// <summary>
        /// Doplní URL o adresářovou cestu (pokud nebude absolutní)
        /// </summary>
        /// <param name="strOrigURL"></param>
        /// <param name="strBase"></param>
        /// <returns></returns>
        public static string CompleteURL(string strOrigURL, string strBase, ProtocolType prefType)
        {
            // A known scheme or a drive-letter path is returned as it is, because nothing needs
            // completing.
            var protType = GetProtocolType(strOrigURL);
            if (protType != ProtocolType.Unknown) return strOrigURL;                 // protokol musí být ve jménu souboru
            
            if (IsItFileBase(strOrigURL)) return strOrigURL;                                // cesta na c: nic necpu

            #region cpu chynějící informace v bázi
            protType = GetProtocolType(strBase);
            // A file: or drive-letter base is joined as a file path, with no URL resolving.
            if (protType == ProtocolType.FILE || IsItFileBase(strBase))
            {
                return MakeAbsolutePath(strBase, strOrigURL);
            }
            strOrigURL = strOrigURL.Trim();

            if (strOrigURL.StartsWith("/"))
            {
                string strDom = GetDomain(strBase);
                int iDom = strBase.IndexOf(strDom);
                if (iDom < 0) throw new Exception("Vnitřní chyba - CompleteURL");
                iDom += strDom.Length;
                strBase = strBase.Substring(0, iDom);
            }
            #endregion
            string strReturn = JoinPaths(strBase, strOrigURL);
            strReturn = strReturn.Replace('\\', '/');
            strReturn = ResolveRelativePaths(strReturn);

            // prefType is prepended only when the joined result still has no recognised scheme.
            if (GetProtocolType(strReturn) != ProtocolType.Unknown) return strReturn;
            return GetString(prefType) + strReturn;
        }


        /// <summary>
        /// Normalises slashes, removes "/./" and folds "/../" without cutting into the scheme and
        /// host. If GetURLRoot gives null, the root is "", and if it throws, the whole URL counts
        /// as root.
        /// </summary>
        public static string ResolveRelativePaths(string strURL)
        {
            strURL = strURL.Replace('\\', '/');

            // nemůže smazat doménu s portem
            string strURLRoot;
            try
            {
                strURLRoot = GetURLRoot(strURL) ?? "";
            }
            catch (Exception) {
                strURLRoot = strURL;
            }

            // Repeats because one Replace pass misses overlapping matches. Example: "a/././b"
            // first becomes "a/./b" and then "a/b".
            for (; ; strURL = strURL.Replace("/./", "/"))
            {
                if (strURL.IndexOf("/./") < 0) break;
            }

            for (; ; )
            {
                const int cntDotDotSlash = 3;   // "../".Length 
                int iPos = strURL.IndexOf("/../");
                if (iPos > 0)
                {
                    int iBack = iPos - 1;
                    if (iPos > strURLRoot.Length)
                    {
                        for (; iBack >= 0 && strURL[iBack] != '/'; ) iBack--;
                    }
                    else {
                        iBack++;
                    }
                    strURL = strURL.Remove(iBack + 1, iPos - iBack + cntDotDotSlash);
                    
                }
                else break;
            }

            return strURL;
        }

        public static string GetURLRoot(string strURL)
        {
            string srlDomain = GetDomain(strURL);
            if (srlDomain == null) return null;

            int iIndex;
            
            if (strURL.Contains("//localhost:"))
            {
                string srlLocalAdr = srlDomain + "/eshop.cz";
                if (strURL.Contains(srlLocalAdr)) srlDomain = srlLocalAdr;
            }
            iIndex = strURL.IndexOf(srlDomain) + srlDomain.Length;
            return strURL.Substring(0, iIndex);
        }


        /// <summary>
        /// Unknown maps to "". The MAILTO text starts with the "mailto:" that GetProtocolType
        /// tests, so prefixed URLs are still detected. "javascript:" is not recognised by
        /// GetProtocolType.
        /// </summary>
        public static string GetString(ProtocolType type)
        {
            switch (type)
            {
                case ProtocolType.FILE: return "file:";
                case ProtocolType.HTTP: return "http://";
                case ProtocolType.HTTPS: return "https://";
                case ProtocolType.FTP: return "ftp://";
                case ProtocolType.MAILTO: return "mailto://";
                case ProtocolType.Javascript: return "javascript:";
            }
            return "";
        }

        public static bool IsItFileBase(string strPath)
        {
            // True for a letter followed by ':', e.g. "c:" or "C:/x". Char.IsLetter accepts any
            // Unicode letter.
            if (strPath.Length >= 2 && Char.IsLetter(strPath[0]) && strPath[1] == ':') return true;
            return false;
        }

        #region add http
        public static string AddHTTPStoURL(string strURL)
        {
            UpdateProtocolHttps(ref strURL);
            return strURL;
        }

		public static string AddHTTPtoURL( string strURL )
		{
			return UpdateProtocolHttp( strURL ) ;
		}

        public static void UpdateProtocolHttps(ref string strURL)
        {
            ProtocolType protType = GetProtocolType(strURL);
            switch (protType)
            {
                case ProtocolType.HTTPS: break;
                case ProtocolType.HTTP: strURL = "https://" + strURL.Substring("http://".Length); break;
                case ProtocolType.Unknown: strURL = "https://" + strURL; break;
                default:
                    protType = GetProtocolType(strURL);
                    if (protType != ProtocolType.HTTPS) throw new Exception("Nesprávný (non-http) protokol: " + strURL);
                    break;
            }
        }
        public static string UpdateProtocolHttp(string strURL)
        {
            ProtocolType protType = GetProtocolType(strURL);
            if (protType == ProtocolType.Unknown) strURL = "http://" + strURL;
            protType = GetProtocolType(strURL);
            if (protType != ProtocolType.HTTPS && protType != ProtocolType.HTTP) throw new Exception("Nesprávný (non-http) protokol: " + strURL);
            return strURL;
        }

		public static string CorrectLongFilePath( string strPath )
		{
			const string spec = @"\\?\";
			// Paths of 247 characters or more get the Windows extended-length prefix "\\?\"; empty
			// and already-prefixed paths are returned unchanged.
			if ( strPath.IsEmpty() || strPath.Length < 247 || strPath.StartsWith( spec ) ) return strPath ;
			return spec + strPath ;
		}
		#endregion

	}
}
