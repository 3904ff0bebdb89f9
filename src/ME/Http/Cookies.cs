// src/ME.Http/Cookie.cs
namespace ME.Http {
    using System;
    using FentaNex.IO;
    /// <summary>
    /// Holds one cookie as parsed by CookieCollection.Add, which always fills Path and Domain
    /// before storing it, so the matching methods below see non-null values for cookies that arrive
    /// that way.
    /// </summary>
    public class Cookie {
        private string strName = null;
        private string strValue = null;
        /// <summary>
        /// Stays at DateTime.MinValue for cookies built by CookieCollection, which reads the
        /// expires attribute but does not store it.
        /// </summary>
        private DateTime dtExpires = DateTime.MinValue;
        private string strDomain = null;
        private string strPath = null;
        private bool bSecure = false;
        private bool bHttpOnly = false;
        public string Name {
            get {
                return strName;
            }
            set {
                strName = value;
            }
        }
        public string Value {
            get {
                return strValue;
            }
            set {
                strValue = value;
            }
        }
        public DateTime Expires {
            get {
                return dtExpires;
            }
            set {
                dtExpires = value;
            }
        }
        public string Domain {
            get {
                return strDomain;
            }
            set {
                strDomain = value;
            }
        }
        public string Path {
            get {
                return strPath;
            }
            set {
                strPath = value;
            }
        }
        public bool Secure {
            get {
                return bSecure;
            }
            set {
                bSecure = value;
            }
        }
        public bool HttpOnly {
            get {
                return bHttpOnly;
            }
            set {
                bHttpOnly = value;
            }
        }
        /// <summary>
        /// Only name and value go into the request header; for example, Name "sid" and Value "42"
        /// give "sid=42;", and the attributes stay out.
        /// </summary>
        public string CookieString => Name + "=" + Value + ";";
        /// <summary>
        /// Takes the URL's part without parameters and asks FentaNex.IO.Path whether it lies within
        /// this cookie's Path.
        /// </summary>
        public bool PathMatchesURL(string strURL) {
            return FentaNex.IO.Path.IsPathInDir(FentaNex.IO.Path.GetURLRightPartWithoutParams(strURL), Path);
        }
        public bool DomainMatchesURL(string strURL) {
            string strHost = new Uri(strURL).Host;
            string strCookieDomain = Domain.TrimStart('.');
            return strHost.Equals(strCookieDomain, StringComparison.OrdinalIgnoreCase) || strHost.EndsWith("." + strCookieDomain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
// src/ME.Http/CookieCollection.cs
namespace ME.Http {
    using System;
    using System.Collections;
    using FentaNex.Sys;
    /// <summary>
    /// Stores cookies taken from Set-Cookie text and builds the Cookie header for a URL. Entries
    /// are keyed by cookie name in a SortedList, so a later cookie with the same name replaces the
    /// earlier one whatever its domain or path, and output comes in name order.
    /// </summary>
    public class CookieCollection {
        private SortedList ArrCookies { get; } = new SortedList();
        public CookieCollection() {
        }
        /// <summary>
        /// Splits header text into DictionaryEntry pairs of name and value. The value is null for a
        /// bare attribute such as Secure, and a lone "," entry marks where one cookie ends and the
        /// next begins in a combined header. Semicolons only separate and produce no entry.
        /// </summary>
        private ArrayList GetNameValues(string strText) {
            ArrayList arrNameValues = new ArrayList();
            int nPos = 0;
            int length = strText.Length;
            for (; ; ) {
                if (SkipWhiteChars(strText, ref nPos)) {
                    break;
                }
                int nEnd = nPos;
                while (nEnd < length && !IsNameTerminator(strText[nEnd])) {
                    nEnd++;
                }
                string strName = strText.Substring(nPos, nEnd - nPos);
                nPos = nEnd;
                if (strName != "") {
                    // A name at the very end of the text is a bare attribute, so it is added with
                    // a null value and parsing stops.
                    if (SkipWhiteChars(strText, ref nPos)) {
                        arrNameValues.Add(new DictionaryEntry(strName, null));
                        break;
                    }
                    string strValue;
                    if (nPos < length && strText[nPos] == '=') {
                        nPos++;
                        // An '=' followed only by whitespace up to the end of the text is
                        // malformed and throws.
                        if (SkipWhiteChars(strText, ref nPos)) {
                            throw new ExceptionMessage("Cookie má chybný formát: " + strText);
                        }
                        // The scan for a terminator starts one character into the value. For
                        // expires it starts five characters in, past the comma of a weekday such
                        // as "Wed, ", so that comma stays in the value instead of splitting the
                        // cookie.
                        nEnd = nPos + 1;
                        if (strName.ToLower() == "expires") {
                            nEnd += 4;
                        }
                        // Clamped so that a short value near the end of the text cannot push nEnd
                        // past the length.
                        nEnd = Math.Min(nEnd, length);
                        while (nEnd < length && !IsValueTerminator(strText[nEnd])) {
                            nEnd++;
                        }
                        // Whitespace inside and after the value, up to the terminator, stays part
                        // of the value.
                        strValue = strText.Substring(nPos, nEnd - nPos);
                        nPos = nEnd;
                    } else {
                        strValue = null;
                    }
                    arrNameValues.Add(new DictionaryEntry(strName, strValue));
                } else {
                    // An empty name means nPos sits on a separator. A ',' becomes the cookie
                    // separator entry, a ';' is skipped, and anything else, such as a stray '=',
                    // throws.
                    switch (strText[nPos++]) {
                        case ',':
                            arrNameValues.Add(new DictionaryEntry(",", null));
                            break;
                        case ';':
                            break;
                        default:
                            throw new ExceptionMessage("Cookie má chybný formát: " + strText);
                    }
                }
            }
            return arrNameValues;
        }
        /// <summary>
        /// Returns true once the end of the text is reached, which callers use to stop parsing or
        /// to detect a missing value.
        /// </summary>
        private bool SkipWhiteChars(string strText, ref int nPos) {
            while (nPos < strText.Length && char.IsWhiteSpace(strText[nPos])) {
                nPos++;
            }
            return nPos >= strText.Length;
        }
        private bool IsNameTerminator(char c) {
            if (char.IsWhiteSpace(c)) {
                return true;
            }
            switch (c) {
                case '=':
                case ',':
                case ';':
                    return true;
                default:
                    return false;
            }
        }
        private bool IsValueTerminator(char c) {
            switch (c) {
                case ',':
                case ';':
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Parses one Set-Cookie text received from strURL. Path defaults to the URL part cut after
        /// its last slash, so "a/b.html" gives "a/", and Domain defaults to the URL's host; each
        /// default is used only when the header left that attribute out.
        /// </summary>
        public void Add(string strSetCookie, string strURL) {
            ArrayList arrNameValues = GetNameValues(strSetCookie);
            Cookie cookie = null;
            string strDefaultPath = FentaNex.IO.Path.GetURLRightPartWithoutParams(strURL);
            int nLastSlash = strDefaultPath.LastIndexOf('/');
            if (nLastSlash >= 0) {
                strDefaultPath = strDefaultPath.Substring(0, nLastSlash + 1);
            }
            string strDefaultDomain = new Uri(strURL).Host;
            foreach (DictionaryEntry item in arrNameValues) {
                string strName = item.Key as string;
                string strValue = item.Value as string;
                // The first entry, and each entry after a ',' separator, starts a new cookie.
                if (cookie == null) {
                    cookie = new Cookie();
                }
                // Attribute names match case-insensitively. Expires is recognised only so that it
                // is not taken as the cookie's name; its value is dropped.
                switch (strName.ToLower()) {
                    case "domain":
                        cookie.Domain = strValue;
                        break;
                    case "path":
                        cookie.Path = strValue;
                        break;
                    case "expires":
                        break;
                    case "secure":
                        cookie.Secure = true;
                        break;
                    case "httponly":
                        cookie.HttpOnly = true;
                        break;
                    // A separator finishes the current cookie: defaults are applied, the cookie is
                    // stored under its name, and the next entry begins a new one.
                    case ",":
                        if (cookie.Path == null) {
                            cookie.Path = strDefaultPath;
                        }
                        if (cookie.Domain == null) {
                            cookie.Domain = strDefaultDomain;
                        }
                        ArrCookies[cookie.Name] = cookie;
                        cookie = null;
                        break;
                    default:
                        // The first unrecognised entry gives the cookie its name and value; later
                        // unknown attributes are ignored.
                        if (cookie.Name == null) {
                            cookie.Name = strName;
                            cookie.Value = strValue;
                        }
                        break;
                }
            }
            // The last cookie has no separator after it, so it is finished here in the same way.
            if (cookie != null) {
                if (cookie.Path == null) {
                    cookie.Path = strDefaultPath;
                }
                if (cookie.Domain == null) {
                    cookie.Domain = strDefaultDomain;
                }
                ArrCookies[cookie.Name] = cookie;
            }
        }
        /// <summary>
        /// Returns the Cookie header value for strURL, or null when no stored cookie matches.
        /// </summary>
        public string GetCookieString(string strURL) {
            ArrayList arrMatching = new ArrayList();
            foreach (DictionaryEntry entry in ArrCookies) {
                Cookie cookie = entry.Value as Cookie;
                // A cookie is sent only when both path and domain match, and a Secure cookie is
                // sent only over HTTPS.
                if (cookie.PathMatchesURL(strURL) && cookie.DomainMatchesURL(strURL) && (!cookie.Secure || FentaNex.IO.Path.GetProtocolType(strURL) == FentaNex.IO.Path.ProtocolType.HTTPS)) {
                    arrMatching.Add(cookie);
                }
            }
            string strCookies = null;
            foreach (Cookie item in arrMatching) {
                // Pieces are joined with a space, giving "a=1; b=2; " before the trailing space is
                // trimmed to "a=1; b=2;".
                strCookies = strCookies + item.CookieString + " ";
            }
            if (strCookies != null) {
                strCookies = strCookies.TrimEnd(default(char[]));
            }
            return strCookies;
        }
    }
}
