/*
 * Builds debug URLs for the configured web and shows them in an embedded browser. Page, article
 * and Url objects supply a relative URL and their data source. GetURLForAnyDebug_WithProtocol
 * makes that URL absolute against the web base, GetURLForDebug adds a default page and the debug
 * key, a unique dmnt value is appended, and a local-host rewrite runs last. ShowUrl and ShowURL
 * pass the result to Navigate.
 */
using FentaNex.IO;

using ME.Ut;

using System;
using System.Windows.Forms;

namespace ME.DataEx
{
    public class EShopCoreUtils
    {
        public static void ShowUrl(ME.EShop.DataEx.Url url, ME.WebBrowser.WebBrowserEx browser)
        {
            String strURL = GetURLForUrlDebug_WithProtocol(url);
            ShowURL(strURL, browser);
        }

        public static void ShowURL(String strURL, ME.WebBrowser.WebBrowserEx browser)
        {
            Navigate(strURL, browser);
        }

        public static void Navigate(String strURL, ME.WebBrowser.WebBrowserEx browser)
        {
            // Navigation is switched on before navigating. Any exception is written to debug
            // output and swallowed, so callers get no error.
            try
            {
                browser.AllowNavigation = true;
                browser.Navigate(strURL);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }

        public static String GetURLForDebug(String strURL, ME.EShop.Common.IDataManager dataSource)
        {
            // The blank page is returned untouched, so it gets neither a page name nor a debug
            // parameter.
            if (strURL == "about:blank") return strURL;

            // doplníme da default.aspx, pokud tam již tento soubor není, nebo není jako parametr
            String strURLRightPart = Path.GetURLRightPart(strURL);
            if (Text.IsEmpty(strURLRightPart)
             || strURLRightPart == "/")
                strURL = Path.JoinPaths(strURL, "default.aspx");

            // The key is fetched from the data source on every call.
            String strKey = dataSource.GetDebugKey();
            strURL = Path.AddURLParam(strURL, "debug", strKey);

            return strURL;
        }

        public static String GetURLForAnyDebug_WithProtocol(String strURL, ME.EShop.Common.IDataManager dataSource)
        {
            String strBaseURL;
            // A root-relative path is joined to the web base; any other value goes through
            // MakeWebAbsolutePath with the same base.
            if (strURL.StartsWith("/"))
                strBaseURL = Path.JoinPaths(dataSource.Status.WebURL_WithProtocol, strURL);
            else
                strBaseURL = Path.MakeWebAbsolutePath(dataSource.Status.WebURL_WithProtocol, strURL);

            String strDebugURLBase = GetURLForDebug(strBaseURL, dataSource);

            // přídáme klíč, aby se nam stránka nenačítala z cache
            // dmnt = Debug node Memcached Trick ;-)
            String strKey = Ut.Random.GenerateUniqueID();
            strDebugURLBase = Path.AddURLParam(strDebugURLBase, "dmnt", strKey);

            strDebugURLBase = AccomodateToLocalWebSmart(strDebugURLBase);
            return strDebugURLBase;
        }

        public static String GetURLForUrlDebug_WithProtocol(ME.EShop.DataEx.Url url)
        {
            return GetURLForAnyDebug_WithProtocol(url.URL, url?.DataSource);
        }

        public static String GetURLForPageDebug_WithProtocol(ME.EShop.DataEx.Page page)
        {
            return GetURLForAnyDebug_WithProtocol(page.UrlLang.URL, page.DataSource);
        }
        public static String GetURLForClanekDebug_WithProtocol(ME.EShop.DataEx.Clanek clanek)
        {
            return GetURLForAnyDebug_WithProtocol(clanek.UrlLang.URL, clanek.DataSource);
        }

        public String GetURLForPage_WithProtocol(ME.EShop.DataEx.Page page)
        {
            String strURL = Path.JoinPaths(page.DataSource.Status.WebURL_WithProtocol, page.UrlLang.URL);

            if (strURL.StartsWith("https://"))
                strURL = strURL.Replace("https://", "http://");

            return strURL;
        }

        public static String GetURLForWebDebug_WithProtocol(ME.EShop.Common.IDataManager dataSource)
        {
            // Unlike GetURLForAnyDebug_WithProtocol, this result does not pass through
            // AccomodateToLocalWebSmart.
            String strDebugURLBase = Path.JoinPaths(dataSource.Status.WebURL_WithProtocol, "default.aspx");
            strDebugURLBase = GetURLForDebug(strDebugURLBase, dataSource);

            // přídáme klíč, aby se nam stránka nenačítala z cache
            // dmnt = Debug node Memcached Trick ;-)
            String strKey = Ut.Random.GenerateUniqueID();
            strDebugURLBase = Path.AddURLParam(strDebugURLBase, "dmnt", strKey);

            return strDebugURLBase;
        }

        /// <summary>
        /// Only URLs that contain the local host marker are changed. The site folder is inserted
        /// after the marker unless the URL already contains that folder, so a second call leaves
        /// the URL unchanged.
        /// </summary>
        private static String AccomodateToLocalWebSmart(String strURL)
        {
            String strIAGMark = "://localhost:3768/";
            Int32 nPos = strURL.IndexOf(strIAGMark);
            if (nPos < 0) return strURL;

            if (strURL.Contains("/eshop.cz/")) return strURL;

            strURL = strURL.Replace(strIAGMark, "://localhost:3768/eshop.cz/");

            return strURL;
        }


    }
}
